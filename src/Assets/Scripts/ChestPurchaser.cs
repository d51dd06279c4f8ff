/*
 * Confirmation popup for buying a locked chest slot with gems. TryPurchaseChest stores the slot
 * and shows the popup. ConfirmPurchase either unlocks the slot or falls back to the shop, and
 * closes the popup in both cases.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChestPurchaser : MonoBehaviour
{
    private ChestSlot slotToPurchase;

    public int SlotPrice = 5;

    public void TryPurchaseChest(ChestSlot slot)
    {
        slotToPurchase = slot;

        this.gameObject.SetActive(true);
    }

    public void ConfirmPurchase()
    {
        Debug.Log(ChestController.isSlotUnlocked(slotToPurchase.id));

        // PurchaseWithGems is called only when a slot is stored and still locked; if either check
        // fails or the purchase is refused, the shop opens instead.
        if (slotToPurchase != null && !ChestController.isSlotUnlocked(slotToPurchase.id) && Inventory.PurchaseWithGems(SlotPrice))
        {
            ChestController.UnlockChest(slotToPurchase.id);
        }
        else
        {
            CanvasManager.instance.OpenShop();
        }

        Close();
    }

    public void Close()
    {
        this.gameObject.SetActive(false);

    }

}
