/*
 * Keeps the axolotl's age, experience, skin IDs, current type and per-type unlock flags in
 * PlayerPrefs, each under its own fixed key. The getters write a default of 0 the first time a key
 * is read. Experience changes go through SetExp, which saves the value and then raises ExpChange,
 * so listeners see what was just stored. Picking a new axolotl (random, by race or explicit)
 * stores the chosen type, asks ExperienceBehaviour to refresh its sticker when an instance exists,
 * and records unlocks. For a given type, SetCurrentUnlocked must run before SetUnlockedAxolotl,
 * because it reads the unlock flag to decide whether the type counts as newly unlocked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

public static class AxolotlEvolution
{
    private static string dataName = "AXOLOTLAGE_";
    /// <summary>
    /// Raised by SetExp with the value just saved; it is null when nothing subscribed, which SetExp
    /// checks before invoking.
    /// </summary>
    public static event ExperienceEvent ExpChange;

    /////////////////////////
    //Methods related to experience and age of the axolotl
    static string expDataName = "EXPERIENCE_";
    static string skinDataName = "CURRENT_FIRST_SKIN_";
    static string previousSkinDataName = "CURRENT_SECOND_SKIN_";
    static string currentAxolotlDataName = "AXOLOTLTYPE_ID_";
    public static string axolotlUnlockDataName = "AXOLOTL_UNLOCKED_";
    public static string currentUnlockDataName = "CURRENT_AXOLOTL_UNLOCKED_";

    /// <summary>
    /// Holds the last picked type id across calls. The tutorial branch of
    /// SetRamdomAxolotlIdentifier only draws while this is still 0, so a value left from an earlier
    /// pick is reused.
    /// </summary>
    public static int randomColor = 0;
    //return the current evolution level (skin) of the Axolotl
    public static int GetAge()
    {
        // A first read stores 0 so the key exists afterwards; GetExp, GetSkinID and
        // GetPreviousSkinID follow the same pattern.
        if (!PlayerPrefs.HasKey(dataName))
            PlayerPrefs.SetInt(dataName, 0);

        return PlayerPrefs.GetInt(dataName);
    }
    //Increase the evolution level (skin) of the Axolotl
    public static void SetAge(eAxolotlAge age)
    {
        PlayerPrefs.SetInt(dataName, (int)age);
    }
    //return the experience of the Axolotl
    public static float GetExp()
    {
        if (!PlayerPrefs.HasKey(expDataName))
            PlayerPrefs.SetFloat(expDataName, 0);

        return PlayerPrefs.GetFloat(expDataName);
    }
    //Add experience to the axolotl
    public static void AddExp(float Quantity)
    {
        // The sound plays on every call, even when ExperienceBehaviour.canAdd blocks the gain. The
        // integer Random.Range excludes its upper bound, hence the +1 so expSpawn2 can be chosen.
        AudioManager.instance.PlaySound((eSoundClips)UnityEngine.Random.Range((int)eSoundClips.expSpawn1, (int)eSoundClips.expSpawn2 + 1));

        // Adds to the stored total rather than replacing it: with 3.5 saved and Quantity 1, SetExp
        // receives 4.5.
        if (ExperienceBehaviour.canAdd)
            SetExp(GetExp() + Quantity);
    }

    public static void SetExp(float exp)
    {
        PlayerPrefs.SetFloat(expDataName, exp);

        if (ExpChange != null)
            ExpChange(exp);
    }

    public delegate void ExperienceEvent(float exp);
    /////////////////////
    //Skin Methods
    public static void UnlockSkindID(eAxolType color)
    {
        // Only writes the flag when it is missing, and leaves the current-unlock marker untouched,
        // unlike the random and race pickers.
        if(!IsAxolotlUnlocked(color))
            SetUnlockedAxolotl(color);
    }
    //return the current skin of the axolotl
    public static int GetSkinID()
    {
        if (!PlayerPrefs.HasKey(skinDataName))
            PlayerPrefs.SetInt(skinDataName, 0);

        return PlayerPrefs.GetInt(skinDataName);
    }

    public static void SetPreviousSkinID(int skinID)
    {
        PlayerPrefs.SetInt(previousSkinDataName, skinID);
    }

    public static int GetPreviousSkinID()
    {
        if (!PlayerPrefs.HasKey(previousSkinDataName))
            PlayerPrefs.SetInt(previousSkinDataName, 0);

        return PlayerPrefs.GetInt(previousSkinDataName);
    }

    public static void SetAxolotlIdentifier(eAxolType color)
    {
        PlayerPrefs.SetInt(currentAxolotlDataName, (int)color);

        if (ExperienceBehaviour.instance != null)
            ExperienceBehaviour.instance.UpdateCurrentSticker();

        // This path records the type only through ColorDataController; it does not write the
        // axolotlUnlockDataName flag or the current-unlock marker.
        if(!ColorDataController.IsColorUnlocked(color))
        {
            ColorDataController.UnlockColor(color);
        }
    }

    /// <summary>
    /// Outside the tutorial, the picker alternates using the AXOLOCHI_LOCKED_REPEATED key. A random
    /// unlocked-ordered id is drawn, and if that type was already unlocked the key is set. The next
    /// call then draws from the locked list instead and clears the key. Both branches end by saving
    /// the type, refreshing the sticker and marking the type unlocked.
    /// </summary>
    public static void SetRamdomAxolotlIdentifier()
    {
        if (TutorialManager.OnMainTutorial)
        {
            // During the main tutorial an id is drawn only while randomColor is still 0, and
            // drawing repeats until a non-zero id comes back; once set, later tutorial calls keep
            // it.
            while (randomColor == 0)
            {
                randomColor = (int)ColorDataController.GetRandomUnlockedOrderedId();
                SetCurrentUnlocked((eAxolType)randomColor);
                PlayerPrefs.SetInt(currentAxolotlDataName, randomColor);
            }
        }
        else
        {
            if (!PlayerPrefs.HasKey("AXOLOCHI_LOCKED_REPEATED"))
            {
                randomColor = (int)ColorDataController.GetRandomUnlockedOrderedId();

                if (IsAxolotlUnlocked((eAxolType)randomColor))
                    PlayerPrefs.SetInt("AXOLOCHI_LOCKED_REPEATED", 1);
            }
            else
            {
                List<eAxolType> lockedAxolotls = ColorDataController.GetLockedAxolotls();
                // The key is cleared before the locked draw, so the following call goes back to
                // the unlocked-ordered draw.
                PlayerPrefs.DeleteKey("AXOLOCHI_LOCKED_REPEATED");

                // With no locked types left, it falls back to the unlocked-ordered draw.
                if (lockedAxolotls.Count != 0)
                    randomColor = (int)lockedAxolotls[UnityEngine.Random.Range(0, lockedAxolotls.Count)];
                else
                {
                    randomColor = (int)ColorDataController.GetRandomUnlockedOrderedId();
                }
            }

            PlayerPrefs.SetInt(currentAxolotlDataName, randomColor);
            // Must come before SetUnlockedAxolotl below: it checks the flag that call sets, so
            // this order decides whether the pick counts as new.
            SetCurrentUnlocked((eAxolType)randomColor);
        }

        if (ExperienceBehaviour.instance != null)
            ExperienceBehaviour.instance.UpdateCurrentSticker();

        SetUnlockedAxolotl((eAxolType)randomColor);
    }

    /// <summary>
    /// Replaces the type with a random member of the race's array in racesPairs, then follows the
    /// same marker, save, sticker and unlock steps as the random picker.
    /// </summary>
    public static void ForceNewRace(eRaces race)
    {
        randomColor = (int)ColorDataController.racesPairs[race][UnityEngine.Random.Range(0, ColorDataController.racesPairs[race].Length)];
        SetCurrentUnlocked((eAxolType)randomColor);
        PlayerPrefs.SetInt(currentAxolotlDataName, randomColor);

        if (ExperienceBehaviour.instance != null)
            ExperienceBehaviour.instance.UpdateCurrentSticker();

        SetUnlockedAxolotl((eAxolType)randomColor);
    }

    public static eAxolType GetAxolotlIdentifier()
    {
        // Returns type 0 when no type has been saved yet, since GetInt defaults to 0.
        return (eAxolType)PlayerPrefs.GetInt(currentAxolotlDataName);
    }

    public static void SetUnlockedAxolotl(eAxolType color)
    {
        // IsAxolotlUnlocked tests whether this key exists, not its value. The key includes the
        // enum member's name, so renaming a member orphans its flag.
        PlayerPrefs.SetInt(axolotlUnlockDataName + color.ToString(), 1);
    }
    /// <summary>
    /// True when the marker holds a type id, that is, when SetCurrentUnlocked last saw a type with
    /// no unlock flag. -99 is what it writes for an already-unlocked type. A marker that was never
    /// written reads as 0, which also counts as new.
    /// </summary>
    public static bool isCurrentColorNew()
    {
        //The key is set every time a new color is unlocked; only if the current color is newly unlocked it will return true
        if (GetCurrentColorUnlocked() != (eAxolType)(-99))
            return true;
        return false;
    }
    public static eAxolType GetCurrentColorUnlocked()
    {
        return (eAxolType)PlayerPrefs.GetInt(currentUnlockDataName);
    }
    public static void SetCurrentUnlocked(eAxolType color)
    {
        if (!IsAxolotlUnlocked(color))
        {
            PlayerPrefs.SetInt(currentUnlockDataName, (int)color);
        }
        else
        {
            PlayerPrefs.SetInt(currentUnlockDataName, -99);
        }
    }
    public static bool IsAxolotlUnlocked(eAxolType color)
    {
        return PlayerPrefs.HasKey(axolotlUnlockDataName + color.ToString());
    }
}
