/*
 * Turns the time elapsed since a start date kept in DateEvents under timerString into a 0–100
 * hunger value, which a coroutine writes to HungerBehaviour.hungerValue every two seconds. Other
 * calls change hunger by moving that start date and calling StartHungerLoop, which stops any
 * running loop first so only one runs; each SongOfTime.OnResume restarts it too. Once more than
 * totalTimeWithCooldown seconds have passed, the loop ends. If the first-tutorial key exists and
 * no evolution is under way, hunger is then set to 0 and the age's hunger particles are shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HungerTimer : MonoBehaviour
{
    public static HungerTimer instance;
    public static int totalTimeWithCooldown = 60 * 60;
    public static string timerString = "HungerTimeStart";
    public float timeLeft = 0f;

    public GameObject[] hungerParticles;

    private IEnumerator hungerNum;

    private DateTime startCooldown;
    private DateTime endCooldown;
    private int cooldownseconds = 300;
    private int totalTimeWithoutCoolDown = 60 * 55;

    void Awake () {
        if (instance == null)
            instance = this;
    }

    void Start()
    {
        SongOfTime.OnResume += SubstractHungerOnReturn;
        SubstractHungerOnReturn(DateTime.Now);
        CheckStatus();
    }

    void OnDestroy()
    {
        SongOfTime.OnResume -= SubstractHungerOnReturn;
    }

    void CheckStatus()
    {
        StartHungerLoop();
    }

    public void StartHungerLoop()
    {
        if (hungerNum != null)
        {
            StopCoroutine(hungerNum);
        }
        hungerNum = SetHungerTimer();
        StartCoroutine(hungerNum);
    }

    public IEnumerator SetHungerTimer()
    {
        var isBeingHungry = false;

        while ((UnbiasedTime.Instance.Now() - DateEvents.GetDate(timerString)).TotalSeconds <= totalTimeWithCooldown)
        {
            int totalSeconds = (int)(UnbiasedTime.Instance.Now() - DateEvents.GetDate(timerString)).TotalSeconds;

            if (!isBeingHungry)
            {
                SpriteController.instance.ChangeAnimationTo("Hungry");
                isBeingHungry = true;
            }
            // The first 300 s keep hunger at 100, and after that it falls linearly over 3300 s.
            // For example, 1950 s elapsed gives t = 1650 and hunger 100 - 1650/3300*100 = 50.
            if (totalSeconds <= cooldownseconds)
                HungerBehaviour.hungerValue = 100;
            else
            {
                float t = Mathf.Clamp(totalSeconds - cooldownseconds, 0, totalTimeWithoutCoolDown);
                HungerBehaviour.hungerValue = 100f - (t / totalTimeWithoutCoolDown) * 100;
            }
            yield return new WaitForSeconds(2f);
        }
        yield return null;

        // Without the tutorial key, or during evolution, hunger stays at its last computed value.
        if (PlayerPrefs.HasKey(TutorialManager.firstTutorialKey) && !ExperienceBehaviour.instance.isEvolving)
        {
            SpriteController.instance.ChangeAnimationTo("Happy");
            SpriteController.instance.ChangeAnimationTo("Hungry", true);

            EnableHungerParticles(ExperienceBehaviour.currentAge, true);
            HungerBehaviour.hungerValue = 0;
        }
    }

    private void SubstractHungerOnReturn(DateTime ReturnDate)
    {
        StartHungerLoop();
    }

    public void EnableHungerParticles(eAxolotlAge age, bool status)
    {
        switch (age)
        {
            case eAxolotlAge.BABY:
                // The index is the age's integer value minus one; any other age changes nothing.
                hungerParticles[(int)age - 1].SetActive(status);
                break;
            case eAxolotlAge.CHILD:
                hungerParticles[(int)age - 1].SetActive(status);
                break;
            case eAxolotlAge.ADULT:
                hungerParticles[(int)age - 1].SetActive(status);
                break;
        }
    }

    public void RestartTimer()
    {
        StartHungerLoop();
    }

    /// <summary>
    /// Adds value points by shortening the drained time. 3300/100 is integer 33, so the default 5
    /// becomes 165 s. With 1950 s elapsed, 1650 s have drained and 1650 - 165 = 1485, so the start
    /// moves to now - 1785 s and hunger reads 55. If nothing would remain drained, the start is
    /// reset to now.
    /// </summary>
    public void AddValue(int value = 5)
    {
        int totalSeconds = Mathf.Clamp((int)(UnbiasedTime.Instance.Now() - DateEvents.GetDate(timerString)).TotalSeconds - cooldownseconds, 0, totalTimeWithoutCoolDown);

        value *= (totalTimeWithoutCoolDown / 100);

        if (totalSeconds - value <= 0)
        {
            DateEvents.UpdateDatePair(timerString, UnbiasedTime.Instance.Now());
        }
        else
        {
            DateEvents.UpdateDatePair(timerString, UnbiasedTime.Instance.Now().AddSeconds(- (totalSeconds -value) - cooldownseconds));
        }
        StartHungerLoop();
    }

    public void EmptyTime()
    {
        // MinValue pushes the elapsed time past the limit, so the restarted loop goes straight to
        // its end branch.
        DateEvents.UpdateDatePair(timerString, DateTime.MinValue);
        HungerBehaviour.hungerValue = 0;

        StartHungerLoop();
    }

    /// <summary>
    /// The new start is now - 33*(100 - value) - 300 s, so 50 gives now - 1950 s and hunger 50; a
    /// value of 100 or more resets hunger to full.
    /// </summary>
    public void SetValuePerPercentage(int value = 50)
    {
        if (value>=100)
        {
            DateEvents.UpdateDatePair(timerString, UnbiasedTime.Instance.Now());
        }
        else
        {
            DateEvents.UpdateDatePair(timerString, UnbiasedTime.Instance.Now().AddSeconds(-(totalTimeWithoutCoolDown / 100f) * (100 - value) - cooldownseconds));
        }

        StartHungerLoop();
    }
}
