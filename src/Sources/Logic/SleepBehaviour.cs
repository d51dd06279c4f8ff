/*
 * Exposes the SLEEP stat from AxolotlStats as a static float property for reading and writing.
 */
using UnityEngine;

public class SleepBehaviour : MonoBehaviour
{
    static public float sleepValue
    {
        get { return AxolotlStats.GetStat(eAxolotlStat.SLEEP); }
        set { AxolotlStats.SetStat(eAxolotlStat.SLEEP, value); }
    }
}
