/*
 * Stores hat ownership and equipped hats in PlayerPrefs and caches hat sprites. A hat counts as
 * unlocked when its "AxolHat_" key exists, whatever the stored value. Equipped hats are per-slot
 * ints under "CurrentHat_", where a negative value means none. The locked list is built once on
 * first use by scanning every id, and afterwards it only shrinks through UnlockHat.
 */
using System.Collections.Generic;
using UnityEngine;

public static class HatsDataManager
{

    static List<int> LockedHats
    {
        get
        {
            // Built lazily; any id unlocked other than through UnlockHat after this point stays in
            // the list.
            if (_LockedHats == null)
            {
                _LockedHats = new List<int>();
                for (int i = 0; i < TotalHats; i++)
                {
                    if (!isHatUnlocked(i))
                    {
                        _LockedHats.Add(i);
                    }
                }
            }
            return _LockedHats;
        }
    }

    public static int LockedHatCount
    {
        get
        {
            return LockedHats.Count;
        }
    }

    static string HatKey = "AxolHat_";
    static string CurrentHatKey = "CurrentHat_";

    public static int GetCurrentHat(int slotID = 0)
    {
        // Returns -99 when the slot was never set.
        return PlayerPrefs.GetInt(CurrentHatKey + slotID, -99);
    }

    public static void SetCurrentHat(int slotID, int value)
    {
        PlayerPrefs.SetInt(CurrentHatKey + slotID, value);
    }

    public static void RemoveCurrentHat(int slotID = 0)
    {
        PlayerPrefs.SetInt(CurrentHatKey + slotID, -99);
    }

    public static int TotalHats = 40;

    public static int GetRandomLockedHat()
    {
        if (LockedHats.Count == 0)
        {
            // Returns -1 when nothing is locked.
            return -1;
        }
        return LockedHats[Random.Range(0, LockedHats.Count)];
    }

    /// <summary>
    /// Sized from TotalHats when the class initializes, so valid ids are 0 to 39 even if TotalHats
    /// changes later.
    /// </summary>
    static Sprite[] hatSprites = new Sprite[TotalHats];
    static List<int> _LockedHats = null;

    public static Sprite GetSprite(int id)
    {
        if (hatSprites[id] == null)
        {
            // Each sprite is loaded from Resources once per id and then kept.
            hatSprites[id] = Resources.Load<Sprite>("Hats/Hat_" + id);
        }
        return hatSprites[id];
    }

    public static bool isHatUnlocked(int id)
    {
        return PlayerPrefs.HasKey(HatKey + id);
    }

    public static void UnlockHat(int id)
    {
        PlayerPrefs.SetInt(HatKey + id, 1);

        // Keeps the cached locked list in step with PlayerPrefs, so LockedHatCount drops by one.
        if (LockedHats.Contains(id))
        {
            LockedHats.Remove(id);
        }
    }
}
