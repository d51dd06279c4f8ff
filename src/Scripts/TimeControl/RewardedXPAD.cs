/*
 * Offers an experience ad once the CanShowXPAD preference is 1. After that it checks eligibility
 * once a second outside the main tutorial. Unlike the coin ad, it also requires experience not to
 * be full, and it hides the button only when that is currently shown. The reward spawns
 * rewardQuantity experience stickers worth 1 each, and the next offer comes 1.15 hours later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RewardedXPAD : MonoBehaviour
{
    public GameObject rewardedAdObject;
    private string rewardedAdKey = "NEXTREWARDEDXPAD";
    public int rewardQuantity = 10;

    private void OnEnable()
    {

        StartCoroutine(CheckEverything());
    }

    private IEnumerator CheckEverything()
    {
        EnableAd(false);
        // GetInt returns 0 for a missing key, so this waits until something stores 1.
        while (PlayerPrefs.GetInt("CanShowXPAD") != 1)
        {
            yield return new WaitForSeconds(1);
        }
        while(true)
        {
            yield return new WaitForSeconds(1);
            if (!TutorialManager.OnMainTutorial)
            {
                CheckAdSpawn();
            }
        }
    }

    private void CheckAdSpawn()
    {
        if (HyperAds.instance.isAdReady && !ExperienceBehaviour.instance.IsExperienceFull())
        {
            if (!rewardedAdObject.activeInHierarchy)
            {
                if (DateEvents.GetDate(rewardedAdKey) < UnbiasedTime.Instance.Now())
                {
                    EnableAd(true);
                }
            }
        }
        else
        {
            if(rewardedAdObject.activeInHierarchy)
                {
                EnableAd(false);
                }
        }
    }

    private void ScheduleNextAd()
    {
        // 1.15 hours is 69 minutes.
        DateEvents.UpdateDatePair(rewardedAdKey, UnbiasedTime.Instance.Now().AddHours(1.15f));
    }

    private void EnableAd(bool status)
    {
        rewardedAdObject.SetActive(status);
    }

    public void RedeemAd()
    {
        HyperAds.instance.ShowRewardedVideo(e_TypeOfReward.getotherReward, SpawnReward);
    }

    private void SpawnReward()
    {
        EnableAd(false);
        ScheduleNextAd();
        for (int i = 0; i < rewardQuantity; i++)
        {
            // Each call also rolls its own 29% coin chance outside the tutorial, so ten calls can
            // add several coin stickers.
            ParticleManager.instance.SpawnExperience(1);
        }
    }
}
