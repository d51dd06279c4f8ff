/*
 * Static store for three chest slots, persisted in PlayerPrefs under per-index keys for item,
 * type, open date and unlock flag. It also keeps a registry of ChestSlot objects. SetChest,
 * EmptyChest and UnlockChest write the keys and raise the matching event with the slot index.
 * GetSlotState combines the keys with the current time to return Locked, Empty, Brewing or Ready.
 */
using System.Collections.Generic;
using UnityEngine;


public static class ChestController
{
    private static string ChestSlotTypeKey = "CHEST_SLOT_TYPE_";
    private static string ChestSlotDateKey = "CHEST_SLOT_DATE_";
    private static string ChestSlotLockKey = "CHEST_SLOT_UNLOCKED_";
    private static string ChestSlotKey = "CHEST_SLOT_";

    private static Dictionary<int, ChestSlot> ActiveChests = new Dictionary<int, ChestSlot>();
    private static int TotalChests = 3;

    #region Getter and setter ChestSlot

    public static void AddChest(ChestSlot slot)
    {
        // A slot whose id is already present replaces the earlier entry.
        ActiveChests[slot.id] = slot;
    }

    public static bool AreChestsFull()
    {
        // Reads ids 0 to TotalChests - 1 from the registry, so those ids must be added first or
        // the dictionary indexer throws. Lock state is not checked, only isEmpty.
        for (int i = 0; i < TotalChests; i++)
        {
            if (ActiveChests[i].isEmpty)
                return false;
        }
        return true;
    }

    public static ChestSlot GetFreeChestSlot()
    {
        // Returns the first unlocked empty slot the dictionary enumerates, or null if there is
        // none.
        foreach (KeyValuePair<int, ChestSlot> entry in ActiveChests)
        {

            if (entry.Value.isUnlocked && entry.Value.isEmpty)
            {
                return entry.Value;
            }
        }

        return null;
    }

    public static eChestSlotState GetSlotState(int index)
    {
        if (isSlotUnlocked(index))
        {
            if (isSlotFilled(index))
            {
                // Returns Ready only once the UnbiasedTime clock is strictly past the open date;
                // at that exact moment the slot is still Brewing.
                if (UnbiasedTime.Instance.Now() > GetChestOpenDate(index))
                {
                    return eChestSlotState.Ready;
                }
                else
                {
                    return eChestSlotState.Brewing;
                }
            }
            else
            {
                return eChestSlotState.Empty;
            }
        }
        else
        {
            return eChestSlotState.Locked;
        }
    }

    #endregion

    public static bool isSlotUnlocked(int index)
    {
        // Slot 0 counts as unlocked even without a key.
        return index == 0 || PlayerPrefs.HasKey(ChestSlotLockKey + index);
    }

    public static bool isSlotFilled(int index)
    {
        // Only the presence of the item key matters, so an item id of 0 still counts as filled.
        return PlayerPrefs.HasKey(ChestSlotKey + index);
    }

    public static int GetChestItem(int index)
    {
        return PlayerPrefs.GetInt(ChestSlotKey + index);
    }

    public static eChestTypes GetChestType(int index)
    {
        return (eChestTypes)PlayerPrefs.GetInt(ChestSlotTypeKey + index);
    }

    public static System.DateTime GetChestOpenDate(int index)
    {
        return DateEvents.GetDate(ChestSlotDateKey + index);
    }

    public delegate void ChestTrigger(int SlotID);

    public static event ChestTrigger OnSlotFilled, OnSlotEmptied, OnSlotUnlocked;

    public static void SetChest(int index, eChestTypes type, int ItemID, System.DateTime OpenTime)
    {
        PlayerPrefs.SetInt(ChestSlotTypeKey + index, (int)type);
        PlayerPrefs.SetInt(ChestSlotKey + index, ItemID);
        DateEvents.UpdateDatePair(ChestSlotDateKey + index, OpenTime);

        if (OnSlotFilled != null)
            OnSlotFilled(index);
    }

    public static void EmptyChest(int index)
    {
        PlayerPrefs.DeleteKey(ChestSlotKey + index);
        // Removes the item key and resets the date to default(DateTime); the type key stays
        // behind.
        DateEvents.UpdateDatePair(ChestSlotDateKey + index, new System.DateTime());

        if (OnSlotEmptied != null)
            OnSlotEmptied(index);
    }

    public static void UnlockChest(int index)
    {
        PlayerPrefs.SetInt(ChestSlotLockKey + index, 1);

        if (OnSlotUnlocked != null)
            OnSlotUnlocked(index);
    }

}
