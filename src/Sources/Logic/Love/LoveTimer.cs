/*
 * Computes a 0–100 love value from the time since a start date kept in DateEvents under
 * timerString, and a coroutine refreshes LoveBehaviour.loveValue from it every two seconds.
 * Changes are made by moving that start date and calling StartLoveLoop, which replaces any running
 * loop; SongOfTime.OnResume restarts the loop as well. After totalTimeWithCooldown seconds the
 * loop ends. If the first-tutorial key exists and no evolution is under way, love is then set to
 * 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoveTimer : MonoBehaviour {
    public static LoveTimer instance;

    private IEnumerator loveNum;

    public static int totalTimeWithCooldown = 60 * 60;
    public static string timerString = "LoveTimerStart";

    DateTime startCooldown;
    DateTime endCooldown;
    private int cooldownseconds = 300;
    private int totalTimeWithoutCoolDown = 60 * 55;

    void Awake () {
        if (instance == null)
            instance = this;
    }

    void Start()
    {
        SongOfTime.OnResume += SubstractLoveOnReturn;
        SubstractLoveOnReturn(UnbiasedTime.Instance.Now());
        CheckStatus();
    }

    void OnDestroy()
    {
        SongOfTime.OnResume -= SubstractLoveOnReturn;
    }

    void CheckStatus()
    {
        StartLoveLoop();
    }

    public void StartLoveLoop()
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
        bool isBeingSad = false;
        while ((UnbiasedTime.Instance.Now() - DateEvents.GetDate(timerString)).TotalSeconds <= totalTimeWithCooldown)
        {
            int totalSeconds = (int)(UnbiasedTime.Instance.Now() - DateEvents.GetDate(timerString)).TotalSeconds;

            if (!isBeingSad)
            {
                SpriteController.instance.ChangeAnimationTo("Sad");
                isBeingSad = true;
            }
            // Love holds at 100 for 300 s, then drops linearly over 3300 s; for example, 1950 s
            // elapsed gives 50.
            if (totalSeconds <= cooldownseconds)
                LoveBehaviour.loveValue = 100;
            else
            {
                float t = Mathf.Clamp(totalSeconds - cooldownseconds,0, totalTimeWithoutCoolDown);
                LoveBehaviour.loveValue = 100f - (t / totalTimeWithoutCoolDown) * 100;
            }
            yield return new WaitForSeconds(2f);
        }
        yield return null;

        // Skipped without the tutorial key or while evolving, which leaves the last computed
        // value.
        if (PlayerPrefs.HasKey(TutorialManager.firstTutorialKey) && !ExperienceBehaviour.instance.isEvolving)
        {
            SpriteController.instance.ChangeAnimationTo("Sad",true);
            SpriteController.instance.ChangeAnimationTo("Happy");

            LoveBehaviour.loveValue = 0;
        }
    }

    private void SubstractLoveOnReturn(DateTime ReturnDate)
    {
        StartLoveLoop();
    }

    public void RestartTimer()
    {
        StartLoveLoop();
    }

    /// <summary>
    /// value points become value*33 s, since 3300/100 is integer maths. With 1950 s elapsed, 1650 s
    /// have drained; minus 165 that leaves 1485, so the start moves to now - 1785 s and love reads
    /// 55. If the result is zero or below, the start resets to now.
    /// </summary>
    public void AddValue(int value = 5)
    {
         value *= (totalTimeWithoutCoolDown / 100);

        int totalSeconds = Mathf.Clamp((int)(UnbiasedTime.Instance.Now() - DateEvents.GetDate(timerString)).TotalSeconds - cooldownseconds,0,totalTimeWithoutCoolDown);

        if (totalSeconds-value<=0)
        {
            DateEvents.UpdateDatePair(timerString, UnbiasedTime.Instance.Now());
        }
        else
        {
            DateEvents.UpdateDatePair(timerString, UnbiasedTime.Instance.Now().AddSeconds(- (totalSeconds - value) - cooldownseconds));
        }
        StartLoveLoop();
 
    }

    /// <summary>
    /// The new start is now - 33*(100 - value) - 300 s, so 50 gives love 50; a value of 100 or more
    /// resets love to full.
    /// </summary>
    public void SetValuePerPercentage(int value = 50)
    {
        if (value >= 100)
        {
            DateEvents.UpdateDatePair(timerString, UnbiasedTime.Instance.Now());
        }
        else
        {
            DateEvents.UpdateDatePair(timerString, UnbiasedTime.Instance.Now().AddSeconds(-(totalTimeWithoutCoolDown / 100f) * (100 - value) - cooldownseconds));
        }

       
        StartLoveLoop();
    }

    /// <summary>
    /// Sets love to its current rounded value minus value. For example, 80 - 50 = 30 puts the start
    /// at now - 2610 s, giving love 30. A negative result such as -20 puts the start at now - 4260
    /// s, past the 3600 s limit, so the loop ends at once.
    /// </summary>
    public void SubtractValuePerPercentage(int value = 50)
    {
        value = Mathf.RoundToInt(LoveBehaviour.loveValue) - value;
        if (value >= 100)
        {
            DateEvents.UpdateDatePair(timerString, UnbiasedTime.Instance.Now());
        }
        else
        {
            DateEvents.UpdateDatePair(timerString, UnbiasedTime.Instance.Now().AddSeconds(-(totalTimeWithoutCoolDown / 100f) * (100 - value) - cooldownseconds));
        }


        StartLoveLoop();
    }

    public void EmptyTime()
    {
        // MinValue pushes the elapsed time past the limit, so the restarted loop ends immediately.
        DateEvents.UpdateDatePair(timerString, DateTime.MinValue);
        LoveBehaviour.loveValue = 0;

        StartLoveLoop();
    }
}
