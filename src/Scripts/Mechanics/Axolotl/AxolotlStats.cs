/*
 * Stores the love, food and clean stats as floats in PlayerPrefs, keyed by the stat's enum name.
 * Each stat has a delegate slot that SetStat invokes with the clamped value. The bulk operations
 * do not write these floats themselves. Instead they act on the LoveTimer, HungerTimer and
 * CleanTimer singletons, so those instances must exist before they are called.
 */
using UnityEngine;
using System;

public static class AxolotlStats
{

    private static string dataName = "AXOLOTLSTAT_";
    private static bool Initialized = false;
    public delegate void StatDelegate(float value);
    /// <summary>
    /// Holds one slot per eAxolotlStat member, indexed by the enum's int value, and is created
    /// lazily by StatEvents.
    /// </summary>
    public static StatDelegate[] _StatEvents;

    public static StatDelegate[] StatEvents
    {
        get
        {
            // Sized from the enum's member count, so the cast index in SetStat stays in range only
            // while the enum values run from 0 without gaps.
            if (_StatEvents == null)
                _StatEvents = new StatDelegate[Enum.GetNames(typeof(eAxolotlStat)).Length];

            return _StatEvents;
        }
    }

    public static float GetStat(eAxolotlStat stat)
    {
        // An unset stat reads as 0.
        return PlayerPrefs.GetFloat(dataName + stat.ToString());
    }

    public static void SetStat(eAxolotlStat stat, float value)
    {
        // Values outside 0–100 are clamped before saving and before the event fires: 120 is stored
        // and reported as 100.
        value = Mathf.Clamp(value, 0, 100);
        PlayerPrefs.SetFloat(dataName + stat.ToString(), value);
        if (StatEvents[(int)stat] != null)
            StatEvents[(int)stat](value);

        if (CheckFullStats())
        {
        }
    }

    public static void ResetAllStats()
    {
        LoveTimer.instance.EmptyTime();
        HungerTimer.instance.EmptyTime();
        CleanTimer.instance.EmptyTime();
    }

    public static void SetStatsAt(int value)
    {
        // Passes the same percentage to each timer; for CleanTimer this means backdating its saved
        // start time.
        LoveTimer.instance.SetValuePerPercentage(value);
        HungerTimer.instance.SetValuePerPercentage(value);
        CleanTimer.instance.SetValuePerPercentage(value);
    }

    public static void SubtractStatsValue(int value)
    {
        // Negates value so that AddValue lowers each stat.
        LoveTimer.instance.AddValue(-value);
        HungerTimer.instance.AddValue(-value);
        CleanTimer.instance.AddValue(-value);
    }

    public static bool CheckFullStats()
    {
        // Until the first tutorial key exists, the stats never count as full.
        if (PlayerPrefs.HasKey(TutorialManager.firstTutorialKey))
        {
            return (GetStat(eAxolotlStat.CLEAN) >= 100 && GetStat(eAxolotlStat.LOVE) >= 100 && GetStat(eAxolotlStat.FOOD) >= 100);
        }
        else
        {
            return false;
        }
    }

    public static float[] statLoss = new float[]
        {
            0.1f, 0.1f, 0.1f, 0.1f
        };
}
