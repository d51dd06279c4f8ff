/*
 * Subscribes to SongOfTime.OnResume between Start and OnDestroy, the same pattern CleanTimer uses.
 * On each resume, and once at start, it measures the seconds since the saved pause date.
 * readyToEvolve is a static flag that other classes can read without an instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HappinessTimer : MonoBehaviour
{

    IEnumerator happyNum;
    public static bool readyToEvolve = false;

    // Use this for initialization
    void Start()
    {
        SongOfTime.OnResume += SubstractHappyOnReturn;
        SubstractHappyOnReturn(DateTime.Now);
        CheckStatus();
    }

    void OnDestroy()
    {
        SongOfTime.OnResume -= SubstractHappyOnReturn;
    }

    void CheckStatus()
    {
        StartHappyLoop();
    }

    public void StartHappyLoop()
    {
        if (happyNum != null)
            StopCoroutine(happyNum);
        // Restarts whatever enumerator happyNum holds, after stopping it if it was set.
        StartCoroutine(happyNum);
    }

    void AddTotalHappiness(float quantityToAdd)
    {
    }

    void SubstractHappyOnReturn(DateTime ReturnDate)
    {
        // MinValue means no pause was ever saved, so there is nothing to measure.
        if (SongOfTime.pauseDate != DateTime.MinValue)
        {
            double totalSecondsSpent = (ReturnDate - SongOfTime.pauseDate).TotalSeconds;

            // A zero or negative span, such as after the clock was moved back, is ignored.
            if (totalSecondsSpent > 0)
            {
            }
        }
    }

    public void RestartTimer()
    {
        StartHappyLoop();
    }

    public void AddTime()
    {

    }

    public void EmptyTime()
    {

    }
}
