/*
 * One equipped-food slot, numbered by id, whose content is stored through
 * FoodDataManager.GetSlotFood and SetSlotFood, with a negative value meaning empty. Dropping or
 * setting food takes FoodMarket.SlotToDrop and first empties any other menu slot holding the same
 * food, so each food sits in at most one slot. The renderer's enabled flag doubles as the has-food
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodMenuSlot : MonoBehaviour
{
    public int id;

    public Image FoodRenderer;

    public void OnEnable()
    {
        //Draw menu
        DrawFood();
    }

    public bool HasFood()
    {
        return FoodRenderer.enabled;
    }

    public bool IsSameFood()
    {
        // Reads SlotToDrop without a null check, so a slot must be picked before this is called.
        if (FoodMarket.SlotToDrop.FoodId == FoodDataManager.GetSlotFood(id))
        {
            return true;
        }
        return false;
    }

    public void SetFood()
    {
        //if null returns
        if (FoodMarket.SlotToDrop == null)
            return;

        // Example: food 5 sitting in slot 0 and dropped on slot 2 empties and redraws slot 0, then
        // stores 5 in slot 2. The loop may also clear this slot, which is overwritten right after.
        for (int i = 0; i < FoodMarket.instance.MenuSlots.Length; i++)
        {
            if (FoodMarket.SlotToDrop.FoodId == FoodDataManager.GetSlotFood(i))
            {
                FoodDataManager.SetSlotFood(i, -1);
                FoodMarket.instance.MenuSlots[i].DrawFood();
            }
        }
        FoodDataManager.SetSlotFood(id, FoodMarket.SlotToDrop.FoodId);
        DrawFood();
    }

    public void Drop()
    {
        if (FoodMarket.SlotToDrop == null)
            return;

        // Same steps as SetFood.
        for (int i = 0; i < FoodMarket.instance.MenuSlots.Length; i++)
        {
            if (FoodMarket.SlotToDrop.FoodId == FoodDataManager.GetSlotFood(i))
            {

                FoodDataManager.SetSlotFood(i, -1);
                FoodMarket.instance.MenuSlots[i].DrawFood();
            }
        }
        FoodDataManager.SetSlotFood(id, FoodMarket.SlotToDrop.FoodId);
        DrawFood();
    }

    public void DrawFood()
    {
        int foodID = FoodDataManager.GetSlotFood(id);
        if (foodID < 0)
        {
            //Si no hay comida, apaga ele lemento comida.
            FoodRenderer.enabled = false;
        }
        else
        {
            FoodRenderer.enabled = true;
            FoodRenderer.sprite = FoodDataManager.GetSprite(foodID);
            //Tambien muestra la comida
        }
    }

    public void UnequipFood()
    {
        // Plays the sound and clears storage only when something is shown.
        if (HasFood())
        {
            AudioManager.instance.PlaySound(eSoundClips.burbuja2);
            FoodDataManager.SetSlotFood(id, -1);
            DrawFood();
        }
    }
}
