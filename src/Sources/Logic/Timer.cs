/*
 * Drains FunBehaviour.funValue by 0.1 every 0.1 s in a coroutine, keeping a happy face until the
 * value reaches zero and showing a sad face afterwards. On each SongOfTime.OnResume after a
 * recorded pause, the whole paused time in seconds is subtracted. That matches the loop's rate of
 * one unit per second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Timer : MonoBehaviour
{
	private IEnumerator loveNum;
	eAxolotlStat stat; 
    void Start()
    {

        SongOfTime.OnResume += SubstractLoveOnReturn;
        SubstractLoveOnReturn(DateTime.Now);
        CheckStatus();
    }

    void OnDestroy()
    {
        SongOfTime.OnResume -= SubstractLoveOnReturn;
    }


    void CheckStatus()
    {
        StartFunLoop();
    }

    public void StartFunLoop()
    {
        if (loveNum != null)
		{
			StopCoroutine(loveNum);
		}
		loveNum = SetLoveTimer();
        StartCoroutine(loveNum);
    }

    IEnumerator SetLoveTimer()
    {
        while (FunBehaviour.funValue > 0f)
        {
            if (FunBehaviour.funValue > 0f)
            {
                FunBehaviour.funValue -= 0.1f;
                SpriteController.instance.UpdateFace(ePetState.happy, true);
            }
            else
            {
                FunBehaviour.funValue = 0;
            }

            yield return new WaitForSeconds(0.1f);
        }

        if (FunBehaviour.funValue <= 0f)
            SpriteController.instance.UpdateFace(ePetState.sad, true);
    }
    
    void SubstractLoveOnReturn(DateTime ReturnDate)
    {
        if (SongOfTime.pauseDate == DateTime.MinValue)
        {
            return;
        }

        TimeSpan ts = ReturnDate - SongOfTime.pauseDate;

        if (ts.TotalSeconds > 0.0f)
        {
            // Not clamped, so a long pause can leave the value well below zero; a running loop
            // then stops at its next check.
            FunBehaviour.funValue -= (float)ts.TotalSeconds;
        }
    }

    public void RestartTimer()
    {
        StartFunLoop();
    }

    /// <summary>
    /// These work through AxolotlStats using the stat field, rather than setting funValue directly.
    /// </summary>
    public void AddTime()
    {
        AxolotlStats.SetStat(stat, AxolotlStats.GetStat(stat) + 5f);
    }

    public void EmptyTime()
    {
        AxolotlStats.SetStat(stat, 0f);
    }
}
