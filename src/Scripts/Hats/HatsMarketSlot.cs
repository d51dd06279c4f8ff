/*
 * One cell of the hat market grid for HatId. Unlocked hats can be dragged, which publishes the
 * cell as HatMarket.SlotToDrop and hands the sprite to the market's drag image. A release within
 * 0.2 seconds, or a tap, equips the hat on HatsEquipedSlot.instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HatsMarketSlot : MonoBehaviour
{
    public int HatId;
    public Image hatRenderer;
    public GameObject Lock;
    public Color LockedColor;
    public Color invisibleColor;
    /// <summary>
    /// Starts in the past, so an EndDrag without a StartDrag is not taken as a tap.
    /// </summary>
    private float startTime = -100f;

    public void DrawHat()
    {
        // Resets the tint on every draw, undoing the invisibleColor set by DisableHats.
        hatRenderer.sprite = HatsDataManager.GetSprite(HatId);

        if (HatsDataManager.isHatUnlocked(HatId))
        {
            Lock.SetActive(false);
            hatRenderer.color = Color.white;

            return;
        }

        Lock.SetActive(true);
        hatRenderer.color = LockedColor;
    }

    public void DisableHats()
    {
        hatRenderer.color = invisibleColor;
        Lock.SetActive(false);
        // Marks the cell as holding no hat.
        HatId = -99;
    }

    public void StartDrag()
    {
        // Cleared first, so a press on a locked cell leaves nothing picked.
        HatMarket.SlotToDrop = null;

        if (HatsDataManager.isHatUnlocked(HatId))
        {
            hatRenderer.enabled = false;
            HatMarket.instance.EnableDragObject(HatId);
            HatMarket.SlotToDrop = this;
            startTime = Time.time;
        }
    }

    public void EndDrag()
    {
        if (HatsDataManager.isHatUnlocked(HatId))
        {
            HatMarket.instance.DisbaleDragObject();
            hatRenderer.enabled = true;
            // A press and release within 0.2 seconds is treated as a tap and equips the hat.
            if (Time.time - startTime <= 0.2f)
            {
                HatsEquipedSlot.instance.EquipHatID();
            }
        }
    }

    public void OnTap()
    {
        if (HatsDataManager.isHatUnlocked(HatId))
        {
                HatMarket.SlotToDrop = this;
                HatsEquipedSlot.instance.EquipHatID();
            AudioManager.instance.PlaySound(eSoundClips.burbuja1);
        }
    }
}
