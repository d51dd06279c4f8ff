/*
 * One equipped-hat slot, numbered by id and stored through HatsDataManager's current-hat keys.
 * Equipping takes HatMarket.SlotToDrop, removes that hat from any other menu slot so it is worn
 * only once, saves it here and re-enables the pet object. The static instance is the last slot
 * enabled, and taps on market hats equip there.
 */
using UnityEngine;
using UnityEngine.UI;

public class HatsEquipedSlot : MonoBehaviour
{
    public int id;
    public Image HatRenderer;
    public static HatsEquipedSlot instance;

    public GameObject crossToUnequip;
    public void OnEnable()
    {
        // Each enabled slot overwrites instance, so with several slots the last one enabled
        // receives taps.
        instance = this;
        DrawHat();
    }

    public void EquipHatID()
    {
        if (HatMarket.SlotToDrop != null)
        {
            for (int i = 0; i < HatMarket.instance.MenuSlots.Length; i++)
            {
                // Example: hat 7 in slot 1 equipped on slot 0 sets slot 1 to -1 and redraws it,
                // then stores 7 in slot 0.
                if (HatMarket.SlotToDrop.HatId == HatsDataManager.GetCurrentHat(i))
                {
                    HatsDataManager.SetCurrentHat(i, -1);
                    HatMarket.instance.MenuSlots[i].DrawHat();
                }
            }
            HatsDataManager.SetCurrentHat(id, HatMarket.SlotToDrop.HatId);
            DrawHat();
            // Toggling the pet re-runs its enable logic.
            PetBehaviour.instance.gameObject.SetActive(false);
            PetBehaviour.instance.gameObject.SetActive(true);
        }
    }
    public void Drop()
    {
        // Same steps as EquipHatID, for a drop.
        if (HatMarket.SlotToDrop != null)
        {
            for (int i = 0; i < HatMarket.instance.MenuSlots.Length; i++)
            {
                if (HatMarket.SlotToDrop.HatId == HatsDataManager.GetCurrentHat(i))
                {
                    HatsDataManager.SetCurrentHat(i, -1);
                    HatMarket.instance.MenuSlots[i].DrawHat();
                }
            }
            HatsDataManager.SetCurrentHat(id, HatMarket.SlotToDrop.HatId);
            DrawHat();
            PetBehaviour.instance.gameObject.SetActive(false);
            PetBehaviour.instance.gameObject.SetActive(true);
        }
    }

    public void DrawHat()
    {
        int hatID = HatsDataManager.GetCurrentHat(id);
        // Both -1 and -99 count as empty, and the unequip cross shows only when a hat is equipped.
        if (hatID < 0)
        {
            HatRenderer.enabled = false;
            crossToUnequip.SetActive(false);
        }
        else
        {
            HatRenderer.enabled = true;
            HatRenderer.sprite = HatsDataManager.GetSprite(hatID);
            crossToUnequip.SetActive(true);
        }
    }
}
