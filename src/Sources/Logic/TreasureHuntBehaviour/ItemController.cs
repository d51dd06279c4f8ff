/*
 * Tracks which collectible items are unlocked, stored as PlayerPrefs keys of the form
 * ITEM_{room}_{id} where only the key's presence matters, and caches item sprites loaded from
 * Resources. Random picks and the all-items check scan room 0's ids from 0 to ItemLimits[0]-1.
 * When no free id remains, ALL_ITEMS_UNLOCKED is stored and the treasure hunt object is hidden.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ItemController {
    public static int CurrentRoom = 0;
    public static int[] ItemLimits = new int[] { 60 };
    private static Sprite[] _itemsSprites;
    /// <summary>
    /// The cache is sized by room 0's limit and indexed by item id only, so ids must lie in
    /// 0..ItemLimits[0]-1 (0..59).
    /// </summary>
    private static Sprite[] itemSprites
    {
        get {
            if (_itemsSprites == null) { _itemsSprites = new Sprite[ItemLimits[0]]; }
            return _itemsSprites;
        }
    }
    public static int GetRandomItem()
    {
        List<int> freeItems = new List<int>();

        for (int i = 0; i < ItemLimits[0]; i++)
        {
            if (!PlayerPrefs.HasKey("ITEM_" + 0 + "_" + i))
            {
                freeItems.Add(i);
            }
        }

        if (freeItems.Count > 0)
        {
            return freeItems[Random.Range(0, freeItems.Count)];
        } else
        {
            Debug.Log("User has all the items!");
            SetHasAllItems();
            // -99 marks that no free item was left.
            return -99;
        }
    }

    public static void UnlockItem(int Id,int RoomId)
    {
        // Any stored value counts as unlocked, because isItemUnlocked only checks that the key
        // exists.
        PlayerPrefs.SetInt("ITEM_"+RoomId+"_" + Id, 1);
    }

    public static bool isItemUnlocked(int Id,int RoomId)
    {
        return PlayerPrefs.HasKey("ITEM_" + RoomId + "_" + Id);
    }

    public static Sprite GetSprite(int Id,int RoomId)
    {
        // Loaded once from Items/Room_{RoomId}/Item_{Id}, then reused until UnloadSprite clears
        // the slot.
        if (itemSprites[Id] == null){itemSprites[Id]=Resources.Load<Sprite>("Items/Room_" + RoomId+ "/Item_" + Id);}
        return itemSprites[Id];
    }
    public static void UnloadSprite(int Id)
    {
        if (itemSprites[Id] != null) { Resources.UnloadAsset(itemSprites[Id]); itemSprites[Id] = null; }
    }
    public static void CheckHasAllItems()
    {
        List<int> freeItems = new List<int>();

        for (int i = 0; i < ItemLimits[0]; i++)
        {
            if (!PlayerPrefs.HasKey("ITEM_" + 0 + "_" + i))
            {
                freeItems.Add(i);
            }
        }
        if (freeItems.Count <= 0)
        {
            SetHasAllItems();
        }
    }
    public static void SetHasAllItems()
    {
        PlayerPrefs.SetInt("ALL_ITEMS_UNLOCKED", 1);

        if (TreasureHuntBehaviour.instance.gameObject.activeInHierarchy)
            TreasureHuntBehaviour.instance.gameObject.SetActive(false);
    }
}
