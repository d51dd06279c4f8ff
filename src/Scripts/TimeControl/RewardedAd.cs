/*
 * Shows a coin ad button when an ad is ready and the saved next-ad time has passed, checking every
 * physics step outside the main tutorial. Redeeming plays a rewarded video. Its callback hides the
 * button and sets the next ad one hour later. It then sends 10 coin particles to the coin target
 * and adds rewardQuantity coins.
 */
using UnityEngine;

public class RewardedAd : MonoBehaviour
{
    public GameObject rewardedAdObject;
    private string rewardedAdKey = "NEXTREWARDEDAD";
    public int rewardQuantity = 100;

    void FixedUpdate()
    {
        if (!TutorialManager.OnMainTutorial)
        {
            CheckAdSpawn();
        }

    }

    private void CheckAdSpawn()
    {
        if (HyperAds.instance.isAdReady)
        {
            // The time check runs only while the button is hidden. If no ad is ready, the button
            // is hidden on every step.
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
            EnableAd(false);
        }
    }

    private void ScheduleNextAd()
    {
        DateEvents.UpdateDatePair(rewardedAdKey, UnbiasedTime.Instance.Now().AddHours(1));
    }

    private void EnableAd(bool status)
    {
        rewardedAdObject.SetActive(status);
    }

    public void RedeemAd()
    {
        HyperAds.instance.ShowRewardedVideo(e_TypeOfReward.give50Coins, SpawnReward);
    }

    private void SpawnReward()
    {
        EnableAd(false);
        ScheduleNextAd();
        ParticleManager.instance.SpawnBunch(10, rewardedAdObject.transform.position, ParticleManager.instance.ParticleSprites[4] , eParticleTarget.coins, Color.white );
        Inventory.AddCoins(rewardQuantity);
    }
}
