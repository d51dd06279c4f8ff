/*
 * Stands for one chest slot identified by id and registers with ChestController in Awake.
 * Emptiness, unlock and state are read from ChestController each time, and a tap either passes a
 * locked slot to the purchaser or, when the slot is ready, unlocks the chest's item, shows it and
 * empties the slot.
 */
using UnityEngine;

public class ChestSlot : MonoBehaviour
{
    public int id;
    public ChestPurchaser purchaser;

    public bool isEmpty { get { return !ChestController.isSlotFilled(id); } }
    public bool isUnlocked { get { return ChestController.isSlotUnlocked(id); } }
    public eChestSlotState state { get { return ChestController.GetSlotState(id); } }

    void Awake()
    {
        ChestController.AddChest(this);
    }

    public void OnTap()
    {
        switch (state)
        {
            case eChestSlotState.Locked:
                purchaser.TryPurchaseChest(this);
                break;
            case eChestSlotState.Ready:
                // The item is read before EmptyChest clears the slot.
                int item = ChestController.GetChestItem(id);
                ItemController.UnlockItem(item, 0);
                CanvasManager.instance.BfdChest.TriggerBFD(item);
                ChestController.EmptyChest(id);
                break;
        }
    }
}
