/*
 * Static PlayerPrefs wrappers for the current pattern and gill ids and their per-index unlock
 * flags. Each flag key is a prefix plus the index, such as PATTERN_UNLOCKED_3. The Set methods
 * store the current id and also mark that id as unlocked.
 */
using System.Collections.Generic;
using UnityEngine;

public class AxolotlSkinPrefs
{
    private static string currentPatternName = "PATTERN_CURRENT";

    public static string unlockedPatternName = "PATTERN_UNLOCKED_";

    private static string currentGillDataName = "GILL_CURRENT";

    public static string unlockedGillDataName = "GILL_UNLOCKED_";

    public static List<int> patternId;

    public static void SetRandomPatternID()
    {
    }



    public static int GetPatternID()
    {
        // Returns 0 when no pattern id was ever stored.
        return PlayerPrefs.GetInt(currentPatternName);
    }

    /// <summary>
    /// Collects the indexes from 0 to adultPattern.Length - 1 that have no unlock key, into the
    /// shared patternId list rebuilt on each call. With 4 patterns where 0 and 2 are unlocked it
    /// returns [1, 3], and it returns null when none are left.
    /// </summary>
    public static List<int> GetCollectionPattern()
    {
        patternId = new List<int>();
        for (int i = 0; i < Skinner.instance.adultPattern.Length; i++)
        {
            if (!PlayerPrefs.HasKey(unlockedPatternName + i))
            {
                patternId.Add(i);
            }

        }

        if (patternId.Count > 0)
            return patternId;

        return null;
    }

    public static bool isPatternUnlocked(int value)
    {
        return PlayerPrefs.GetInt(unlockedPatternName + value) == 1;
    }

    public static bool isGillUnlocked(int value)
    {
        return PlayerPrefs.GetInt(unlockedGillDataName + value) == 1;
    }

    public static void SetPatternID(int value)
    {
        PlayerPrefs.SetInt(currentPatternName, value);

        //update unlocked value.
        if (!PlayerPrefs.HasKey(unlockedPatternName + (value)))
        {
            // Written only when the key is absent, so an existing flag keeps its value.
            PlayerPrefs.SetInt(unlockedPatternName + value, 1);
        }

    }

    public static void SetGillsID(int value)
    {
        PlayerPrefs.SetInt(currentGillDataName, value);

        //update unlocked value.
        if (!PlayerPrefs.HasKey(unlockedGillDataName + (value)))
        {
            PlayerPrefs.SetInt(unlockedGillDataName + value, 1);
        }

    }

    public static int GetGillsID()
    {
        return PlayerPrefs.GetInt(currentGillDataName);
    }
}
