/*
 * Tracks which decoration items the player owns through PlayerPrefs keys built from a prefix, a
 * room and an item id, and loads decoration sprites from Resources by room and id. The all, any
 * and random queries scan ids 0 to TotalItems-1 in room 0 and count an id as locked when its key
 * is absent.
 */
using System.Collections.Generic;
using UnityEngine;

public class HabitatItemController : MonoBehaviour
{
    public static HabitatItemController instance;

    public int TotalItems = 20;

    private string decorationKey = "DECORATION_";

    void Awake()
    {
        instance = this;
    }

    public bool GotAllItems()
    {
        return GetLockedItems(0).Count == 0;
    }

    public bool GotAnyItems()
    {
        return GetLockedItems(0).Count < TotalItems;
    }

    public int GetRandomLockedItem()
    {
        List<int> locked = GetLockedItems(0);
        // Returns -1 when nothing is locked; with ids 3 and 7 the only locked ones, it returns 3
        // or 7 with equal odds, since the integer Random.Range excludes its upper bound.
        return locked.Count == 0 ? -1 : locked[Random.Range(0, locked.Count)];
    }

    public Sprite GetSprite(int id, int room)
    {
        return Resources.Load<Sprite>("Decorations/Room_" + room + "/Decoration_" + id);
    }

    public void Unlock(int id, int room)
    {
        // Only the key's presence matters to GetLockedItems; the stored 1 is never read.
        PlayerPrefs.SetInt(decorationKey + room + "_" + id, 1);
    }

    private List<int> GetLockedItems(int room)
    {
        List<int> locked = new List<int>();
        for (int i = 0; i < TotalItems; i++)
        {
            if (!PlayerPrefs.HasKey(decorationKey + room + "_" + i))
                locked.Add(i);
        }
        return locked;
    }
}
