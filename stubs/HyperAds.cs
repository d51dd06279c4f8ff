// Stand-in for HyperAds (the rewarded-video ad service): no ad is ever ready unless a test makes one ready.
using System;

public class HyperAds
{
    public static HyperAds instance = new HyperAds();

    bool adLoaded;

    public bool isAdReady
    {
        get { return adLoaded; }
    }

    /// <summary>Test only: loads one rewarded video, which the next ShowRewardedVideo uses up.</summary>
    public static void MakeAdReadyForTest()
    {
        instance.adLoaded = true;
    }

    public void ShowRewardedVideo(Enum type, Action onReward)
    {
        if (!adLoaded)
        {
            Console.WriteLine("ads: no ad ready (" + type + "), no reward");
            return;
        }
        adLoaded = false;
        Console.WriteLine("ads: rewarded video shown (" + type + ")");
        if (onReward != null)
            onReward();
    }
}
