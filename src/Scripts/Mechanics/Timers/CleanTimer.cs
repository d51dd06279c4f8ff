/*
 * Derives the clean stat from one saved start time (CleanTimerStart in DateEvents) rather than
 * storing the value. For 300 seconds after that start the stat is 100, then it falls linearly to 0
 * over the next 3300 seconds. After 3600 seconds in total the loop ends and, once the first
 * tutorial is done, turns on the dirt unless an evolution is running. AddValue,
 * SetValuePerPercentage and EmptyTime change the stat by moving the start time, then restart the
 * loop. The first instance becomes the shared instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CleanTimer : MonoBehaviour {

    public static CleanTimer instance;
    IEnumerator cleanNum;
    /// <summary>
    /// Cooldown plus decay: 300 + 3300.
    /// </summary>
    public static int totalTimeWithCooldown = 3600; //60 MINUTES
    public static string timerString = "CleanTimerStart";
    private DateTime startCooldown;
    private DateTime endCooldown;
    int cooldownseconds = 300; //5 MINUTES
    int totalTimeWithoutCoolDown = 3300;
    public ShowerheadBehaviour showerhead;

    void Awake () {

        if (instance == null)
            instance = this;

	}

    private void Start()
    {
        SongOfTime.OnResume += SubstractCleanOnReturn;
        SubstractCleanOnReturn(DateTime.Now);
        CheckStatus();
    }

    void OnDestroy()
    {
        SongOfTime.OnResume -= SubstractCleanOnReturn;
    }

    void CheckStatus()
    {
        StartCleanLoop();
    }

    public void StartCleanLoop()
    {
        // Only one loop runs at a time; the old one is stopped before a new one starts.
        if(cleanNum != null)
            StopCoroutine(cleanNum);

        cleanNum = (SetCleanTimer());
        StartCoroutine(cleanNum);
    }

    IEnumerator SetCleanTimer()
    {

        // With no saved start, GetDate returns DateTime.MinValue, so the elapsed time is far past
        // the limit and the loop goes straight to the dirty state.
        while((UnbiasedTime.Instance.Now() - DateEvents.GetDate("CleanTimerStart")).TotalSeconds <= totalTimeWithCooldown)
        {
            int totalSeconds = (int)(UnbiasedTime.Instance.Now() - DateEvents.GetDate("CleanTimerStart")).TotalSeconds;

            if(totalSeconds <= cooldownseconds)
            {
                CleanBehaviour.cleanValue = 100;
            }
            else
            {
                float seconds = Mathf.Clamp(totalSeconds - cooldownseconds, 0, totalTimeWithoutCoolDown);

                // Example: 1950 seconds since the start gives 1650 seconds of decay, so the stat
                // is 100 - 1650 / 3300 * 100 = 50.
                CleanBehaviour.cleanValue = 100 - ((seconds / totalTimeWithoutCoolDown) * 100);
            }
            

            // Recomputes every two seconds.
            yield return new WaitForSeconds(2);
        }
        yield return null;

        if(PlayerPrefs.HasKey(TutorialManager.firstTutorialKey) && !ExperienceBehaviour.instance.isEvolving)
        {
            showerhead.TurnOnDirt(ExperienceBehaviour.currentAge, true);
            CleanBehaviour.cleanValue = 0;
        }

    }

    /// <summary>
    /// Subtracts the clean value on return.
    /// </summary>
    /// <param name="ReturnDate">Return date.</param>
    void SubstractCleanOnReturn(DateTime ReturnDate)
    { 
        StartCleanLoop();
    }

    public void RestartTimer()
    {
        StartCleanLoop();
    }

    public void AddValue(int value = 5)
    {

        // Seconds of decay so far: 0 during the cooldown and at most 3300.
        int seconds = Mathf.Clamp((int)(UnbiasedTime.Instance.Now() - DateEvents.GetDate("CleanTimerStart")).TotalSeconds - cooldownseconds, 0, totalTimeWithoutCoolDown);

        // Integer division makes each percent worth 33 seconds, so value 5 becomes 165.
        value *= totalTimeWithoutCoolDown / 100;

        // If the added amount covers all decay, the start is set to now, which restarts the full
        // cooldown.
        if(seconds - value <= 0)
        {
            DateEvents.UpdateDatePair("CleanTimerStart", UnbiasedTime.Instance.Now());
        }
        else
        {
            // Otherwise the start is backdated so the decay becomes seconds - value. With 1650 and
            // 165, the start moves to 1485 + 300 seconds ago, which gives 55 percent.
            DateEvents.UpdateDatePair("CleanTimerStart", UnbiasedTime.Instance.Now().AddSeconds(-(seconds - value) - cooldownseconds));
        }

        StartCleanLoop();

    }

    public void SetValuePerPercentage(int value = 50)
    {

        if(value >= 100)
        {
            DateEvents.UpdateDatePair("CleanTimerStart", UnbiasedTime.Instance.Now());
        }
        else
        {
            // Backdates by the decay that matches the percentage, computed in floats: value 50
            // gives 33 * 50 = 1650 seconds plus the 300-second cooldown.
            DateEvents.UpdateDatePair("CleanTimerStart", UnbiasedTime.Instance.Now().AddSeconds(-((totalTimeWithoutCoolDown / 100f) * (100 - value)) - cooldownseconds));
        }        

        StartCleanLoop();

    }


    public void EmptyTime()
    {
        // MinValue makes the loop end at once, so it reaches the dirt branch, under the same
        // tutorial and evolution checks.
        DateEvents.UpdateDatePair("CleanTimerStart", DateTime.MinValue);

        CleanBehaviour.cleanValue = 0;

        StartCleanLoop();

    }

}
