/*
 * Stores which axolotl colors are unlocked as PlayerPrefs keys, and groups every eAxolType under a
 * race parsed from its name once, when the class is first used. The grouping serves random picks
 * from an unlocked race and the list of axolotls not yet unlocked in unlocked races; races come
 * from EggsGroupDataManager. UnlockedColors builds a new list on each read.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ColorDataController
{
    private static string unlockedKey = "COLOR_UNLOCKED_";
    /// <summary>
    /// A color counts as unlocked when either this key or the plain key exists.
    /// </summary>
    private static string unlockedAdultKey = "COLOR_UNLOCKED_ADULT_";

    /// <summary>
    /// Built by the static initializer; an enum name without a matching race makes the type fail to
    /// initialize.
    /// </summary>
    public static Dictionary<eRaces, eAxolType[]> racesPairs = BuildRacesPairs();

    public static List<eAxolType> UnlockedColors
    {
        get
        {
            List<eAxolType> unlocked = new List<eAxolType>();
            foreach (eAxolType type in System.Enum.GetValues(typeof(eAxolType)))
            {
                if (IsColorUnlocked(type))
                    unlocked.Add(type);
            }
            return unlocked;
        }
    }

    private static Dictionary<eRaces, eAxolType[]> BuildRacesPairs()
    {
        Dictionary<eRaces, List<eAxolType>> lists = new Dictionary<eRaces, List<eAxolType>>();
        foreach (eAxolType type in System.Enum.GetValues(typeof(eAxolType)))
        {
            string name = type.ToString();
            // The race is the text after the first underscore, so a member named A_B goes under
            // race B; a name without an underscore gets IndexOf -1, and the whole name is parsed.
            eRaces race = (eRaces)System.Enum.Parse(typeof(eRaces), name.Substring(name.IndexOf('_') + 1));
            if (!lists.ContainsKey(race))
                lists[race] = new List<eAxolType>();
            lists[race].Add(type);
        }

        Dictionary<eRaces, eAxolType[]> pairs = new Dictionary<eRaces, eAxolType[]>();
        foreach (KeyValuePair<eRaces, List<eAxolType>> entry in lists)
            pairs[entry.Key] = entry.Value.ToArray();
        return pairs;
    }

    public static bool IsColorUnlocked(eAxolType type)
    {
        return PlayerPrefs.HasKey(unlockedKey + type.ToString()) || PlayerPrefs.HasKey(unlockedAdultKey + type.ToString());
    }

    public static void UnlockColor(eAxolType type)
    {
        PlayerPrefs.SetInt(unlockedKey + type.ToString(), 1);
    }

    public static void UnlockAdultColor(eAxolType type)
    {
        PlayerPrefs.SetInt(unlockedAdultKey + type.ToString(), 1);
    }

    public static eAxolType GetRandomUnlockedOrderedId()
    {
        eAxolType[] types = racesPairs[EggsGroupDataManager.GetRandomUnlockedRace()];
        // The chosen race must be a key here, or KeyNotFoundException is thrown; every stored race
        // has at least one type.
        return types[Random.Range(0, types.Length)];
    }

    public static List<eAxolType> GetLockedAxolotls()
    {
        List<eAxolType> locked = new List<eAxolType>();
        foreach (eRaces race in EggsGroupDataManager.GetUnlockedRaces())
        {
            foreach (eAxolType type in racesPairs[race])
            {
                if (!AxolotlEvolution.IsAxolotlUnlocked(type))
                    locked.Add(type);
            }
        }
        return locked;
    }

    public static List<eAxolType> GetUniqueRandomColors(int count)
    {
        // UnlockedColors returns a fresh list, so removing from it changes nothing shared.
        List<eAxolType> pool = UnlockedColors;
        pool.Remove(AxolotlEvolution.GetAxolotlIdentifier());
        List<eAxolType> picked = new List<eAxolType>();
        // Draws without repeats and may return fewer than asked: 3 unlocked colors with the
        // current axolotl among them and a count of 5 give 2.
        while (picked.Count < count && pool.Count > 0)
        {
            int index = Random.Range(0, pool.Count);
            picked.Add(pool[index]);
            pool.RemoveAt(index);
        }
        return picked;
    }

    public static Sprite GetSprite(eAxolType type)
    {
        return Skinner.instance.GetSpecificAxolotl(type).emoji;
    }
}
