/*
 * Drains SleepBehaviour.sleepValue by 0.1 every 0.1 s from a coroutine, showing a happy face while
 * the value is above zero and a sad one once it reaches zero. When a pause date is recorded and
 * the return comes later, a resume removes a fixed AxolotlStats.statLoss amount, clamped at 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SleepTimer : MonoBehaviour {
	private IEnumerator sleepNum;
	void Start () {

        SongOfTime.OnResume += SubstractOnReturn;
        SubstractOnReturn(DateTime.Now);
        CheckStatus();

    }

	void OnDestroy () {
        SongOfTime.OnResume -= SubstractOnReturn;
    }
	
  
    void CheckStatus()
    {
        StartSleepLoop();
      
    }

    public void StartSleepLoop()
    {
        if (sleepNum != null) {
			StopCoroutine (sleepNum);
		}
        sleepNum = SetSleepTimer();
		StartCoroutine (sleepNum);

    }

    IEnumerator SetSleepTimer()
    {
        // This works out to roughly one unit per second. The value may end slightly below zero,
        // since it is not clamped here.
        while (SleepBehaviour.sleepValue > 0f){
            SleepBehaviour.sleepValue -= 0.1f;
            SpriteController.instance.UpdateFace(ePetState.happy,true);

            yield return new WaitForSeconds (0.1f);
		}

        if (SleepBehaviour.sleepValue <= 0f)
			SpriteController.instance.UpdateFace (ePetState.sad,true);
	}
  
    void SubstractOnReturn(DateTime ReturnDate)
    {
        if (SongOfTime.pauseDate == DateTime.MinValue)
        {
            return;
        }

        TimeSpan ts = ReturnDate - SongOfTime.pauseDate;

        if (ts.TotalSeconds > 0f)
        {
            SleepBehaviour.sleepValue -= AxolotlStats.statLoss[(int)eAxolotlStat.SLEEP];
            if (SleepBehaviour.sleepValue < 0f)
                SleepBehaviour.sleepValue = 0f;
        }
    }

    public void RestartTimer()
    {
        StartSleepLoop();
    }

    /// <summary>
    /// Does not restart the coroutine; if the drain has already ended, the value stays put until
    /// RestartTimer runs it again.
    /// </summary>
    public void AddTime()
    {
        SleepBehaviour.sleepValue += 5;
    }

    public void SubstractTime()
    {
        SleepBehaviour.sleepValue = 0f;
    }

}
