/*
 * One cell of the food market grid, showing FoodId with a lock and tint while that food is locked.
 * Pressing an unlocked cell hands its food to the market's drag image and publishes the cell as
 * FoodMarket.SlotToDrop. A release within 0.2 seconds, or a tap, equips it through
 * AutomaticFoodMenuManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FoodMarketSlot : MonoBehaviour
{
    public int FoodId;
    public Image foodRenderer;
    public GameObject Lock;
    public Color LockedColor;
    /// <summary>
    /// Starts far in the past, so an EndDrag without a StartDrag is not read as a quick tap.
    /// </summary>
    private float startTime = -100f;

    public void DrawFood()
    {
         
        foodRenderer.sprite = FoodDataManager.GetSprite(FoodId);
        foodRenderer.enabled = true;

        if (FoodDataManager.isFoodUnlocked(FoodId))
        {
            Lock.SetActive(false);
            foodRenderer.color = Color.white;
        }
        else
        {
            Lock.SetActive(true);
            foodRenderer.color = LockedColor;
        }
    }

    public void DrawEmpty()
    {
        foodRenderer.enabled = false;

        Lock.SetActive(true);
    }

    public void StartDrag()
    {
        // Cleared first, so a press on an empty or locked cell leaves nothing picked.
        FoodMarket.SlotToDrop = null;
        if (!foodRenderer.enabled)
        {
            return;
        }

        if (FoodDataManager.isFoodUnlocked(FoodId))
        {
            // Hides the cell's own image while the drag image stands in for it.
            foodRenderer.enabled = false;
            FoodMarket.instance.EnableDragObject(FoodId);
            FoodMarket.SlotToDrop = this;
            startTime = Time.time;
        }
    }

    public void EndDrag()
    {
        if (FoodDataManager.isFoodUnlocked(FoodId))
        {
            FoodMarket.instance.DisbaleDragObject();
            foodRenderer.enabled = true;
            // A press released quickly counts as a tap: pressed at 10.0 and released at 10.15
            // gives 0.15, which equips the food.
            if (Time.time - startTime <= 0.2f)
            {
                AutomaticFoodMenuManager.instance.EquipFood();
            }
        }
    }

    public void OnTap()
    {
        if (!foodRenderer.enabled)
        {
            return;
        }

        if (FoodDataManager.isFoodUnlocked(FoodId))
        {
                FoodMarket.SlotToDrop = this;
                AutomaticFoodMenuManager.instance.EquipFood();
        }       
    }
}
