/*
 * Shows a rewarded-ad prop when the ad system reports a ready ad and a stored cooldown date has
 * passed, then pays out coins after the video. A coroutine started on enable first hides the prop.
 * It then waits for the "CanShowMEDUSAD" PlayerPrefs flag and re-checks every 15 seconds outside
 * the main tutorial. RedeemAd plays the video with SpawnReward as its callback. SpawnReward hides
 * the prop, pushes the cooldown 15 minutes ahead and grants rewardQuantity coins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MedusadBehaviour : MonoBehaviour
{
    public GameObject rewardedAdObject;
    public Animator medusadAnimator;

    /// <summary>
    /// DateEvents key under which the next allowed show time is stored.
    /// </summary>
    string rewardedAdKey = "MEDUSADAD";
    public int rewardQuantity = 75;

    void OnEnable()
    {
        StartCoroutine(CheckEverything());
    }

    IEnumerator CheckEverything()
    {
        EnableAd(false);
        yield return new WaitForSeconds(15f);

        // Polls rather than giving up, so the prop stays hidden until the flag reads exactly 1.
        while (PlayerPrefs.GetInt("CanShowMEDUSAD") != 1)
        {
            yield return new WaitForSeconds(15f);
        }

        while (true)
        {
            if (!TutorialManager.OnMainTutorial)
            {
                CheckAdSpawn();
            }
            yield return new WaitForSeconds(15f);
        }
    }

    void CheckAdSpawn()
    {
        if (HyperAds.instance.isAdReady)
        {
            // Shows the prop only when it is hidden and the stored date is earlier than now; after
            // a reward that date is 15 minutes later.
            if (!rewardedAdObject.activeInHierarchy && DateEvents.GetDate(rewardedAdKey) < UnbiasedTime.Instance.Now())
            {
                EnableAd(true);
            }
        }
        else
        {
            // A ready ad that disappears also hides a prop that is already showing.
            if (rewardedAdObject.activeInHierarchy)
            {
                EnableAd(false);
            }
        }
    }

    void ScheduleNextAd()
    {
        DateEvents.UpdateDatePair(rewardedAdKey, UnbiasedTime.Instance.Now().AddMinutes(15));
    }

    void EnableAd(bool status)
    {
        rewardedAdObject.SetActive(status);
    }

    public void RedeemAd()
    {
        medusadAnimator.SetTrigger("Tap");
        // SpawnReward runs only through the video callback, so the reward and the cooldown both
        // depend on the ad system calling it.
        HyperAds.instance.ShowRewardedVideo(e_TypeOfReward.getotherReward, SpawnReward);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            SpawnReward();
        }
    }

    void SpawnReward()
    {
        EnableAd(false);
        ScheduleNextAd();
        ParticleManager.instance.SpawnBunch(10, PetBehaviour.instance.transform.position, ParticleManager.instance.ParticleSprites[4], eParticleTarget.coins, Color.white, .1f);
        Inventory.AddCoins(rewardQuantity);
    }
}
