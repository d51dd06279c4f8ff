/*
 * Uses the same scheme as the food data. Egg group unlocks live in PlayerPrefs as key presence,
 * and group 0 is always unlocked. A locked-group list is cached on first use and kept up to date
 * by UnlockEggGroup. Sprites are loaded from Resources by enum name and cached per index.
 */
using System.Collections.Generic;
using UnityEngine;

public static class EggsGroupDataManager
{

    static string EggsGroupKey = "EggGroup_";
    public static int TotalGroups = 14;
    static Sprite[] eggGroupSprites = new Sprite[TotalGroups];

    public static List<int> LockedEggGroups
    {
        get
        {
            if (_LockedEggGroups == null)
            {
                _LockedEggGroups = new List<int>();
                for (int i = 0; i < TotalGroups; i++)
                {
                    if (!isEggUnlocked((eRaces)i))
                    {
                        _LockedEggGroups.Add(i);
                    }
                }
            }
            return _LockedEggGroups;
        }
    }

    public static int LockedGroupCount { get { return LockedEggGroups.Count; } }

    static List<int> _LockedEggGroups = null;

    public static eRaces GetRandomLockedGroup()
    {
        if (LockedEggGroups.Count != 0)
        {
            return (eRaces)LockedEggGroups[Random.Range(0, LockedEggGroups.Count)];
        }
        // Fallback when every group is unlocked.
        return eRaces.Simple;
    }


    public static Sprite GetSprite(eRaces id)
    {
        if (eggGroupSprites[(int)id] == null)
        {
            eggGroupSprites[(int)id] = Resources.Load<Sprite>("EggGroups/EggGroup_" + id.ToString());
        }
        return eggGroupSprites[(int)id];
    }

    public static bool isEggUnlocked(eRaces id)
    {
        return (int)id == 0 ? true : PlayerPrefs.HasKey(EggsGroupKey + (int)id);
    }

    public static void UnlockEggGroup(eRaces id)
    {
        PlayerPrefs.SetInt(EggsGroupKey + (int)id, 1);
        if (LockedEggGroups.Contains((int)id))
        {
            LockedEggGroups.Remove((int)id);
        }
    }

    public static List<eRaces> GetUnlockedRaces()
    {

        List<eRaces> unlockedRaces = new List<eRaces>();
        // Walks indexes from 0 to the enum's name count minus one, casting each to eRaces.
        for (int i = 0; i < System.Enum.GetNames(typeof(eRaces)).Length; i++)
        {
            if (isEggUnlocked((eRaces)i))
                unlockedRaces.Add((eRaces)i);
        }
        return unlockedRaces;

    }

    public static eRaces GetRandomUnlockedRace()
    {

        List<eRaces> unlockedRaces = GetUnlockedRaces();
        // Group 0 is always unlocked, so the list has at least one entry and Random.Range, whose
        // maximum is exclusive, stays in range.
        return unlockedRaces[Random.Range(0, unlockedRaces.Count)];

    }
}
