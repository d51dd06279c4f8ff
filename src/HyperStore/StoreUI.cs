/*
 * Grants rewards when HyperStoreManager reports a completed purchase. It listens only while this
 * object exists and only acts while it is active in the hierarchy. The first purchase ever sends
 * one analytics event, guarded by a PlayerPrefs key. The product index then selects a gem or coin
 * reward.
 */
using HyperStore;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Analytics;

public class StoreUI : MonoBehaviour {

	/// <summary>
	/// Written by StoreProduct.BuyProductID. When it is null, reward particles start at the world
	/// origin.
	/// </summary>
	public static StoreProduct lastCaller;

    private void Start () {
        HyperStoreManager.successCall += PurchaseCompleted;
    }

    private void OnDestroy () {
        // Unsubscribing keeps the static event from calling into a destroyed StoreUI.
        HyperStoreManager.successCall -= PurchaseCompleted;
    }

	public void TransformGemsToCoins(Transform caller){
		// One gem becomes 300 coins, but only if the gem purchase succeeds.
		if (Inventory.PurchaseWithGems(1))
		{
			Inventory.AddCoins(300);
		}
	}
	public void TriggerTestStorePurcaseGems(StoreButtonUI caller){
		caller.CalLReward();
	}
    void PurchaseCompleted(Product product)
    {
		Debug.LogWarning("HEY; IAP's REWARDS ARE RANDOM!!!");
		if(!this.gameObject.activeInHierarchy){
			return;
		}
		// Recognizes the product purchased.
		int index = HyperStoreManager.GetIndexWithID(product);

		if(!PlayerPrefs.HasKey("FirstPurchase")){
			PlayerPrefs.SetInt("FirstPurchase", 1);
			string eventName = "FirstPurchase";
			Dictionary<string, object> productAnalyticsDictionary = new Dictionary<string, object>();
			// Whole days from the saved FirstLogin date to the current time from UnbiasedTime.
			productAnalyticsDictionary.Add("DaysAfterFirstLogin", (UnbiasedTime.Instance.Now() - DateEvents.GetDate("FirstLogin")).Days);
			// Indices 0 to 2 count as Normal, 3 to 6 as Special Deal, and any other index as
			// Other. For example, index 4 gives "Special Deal".
			productAnalyticsDictionary.Add("Type", index <= 2? "Normal": index <= 6? "Special Deal": "Other");
			productAnalyticsDictionary.Add("Index", index);
			Analytics.CustomEvent(eventName, productAnalyticsDictionary);
		}

		// Indices 0 to 3 grant gems, and index 3 also grants coins. Indices 4 to 6 add one gem
		// each, and unknown indices grant nothing.
		switch (index)
		{
            case 0:
				CallGemReward(20);
				break;

            case 1:
				CallGemReward(50);
				break;

            case 2:
				CallGemReward(100);
				break;

            case 3:
				CallGemReward(150);
				CallCoinReward(3000);
				break;

			case 4:
				Inventory.AddGem(1);
				break;
			case 5:
				Inventory.AddGem(1);
				break;
			case 6:
				Inventory.AddGem(1);
				break;
                
			default:
				break;
		}
    }
	void CallCoinReward(int value){
		Vector3 target = lastCaller == null? Vector3.zero: lastCaller.transform.position;
		target = new Vector3(target.x, target.y, -5f);
		// The reward is split between two SpawnBunch callbacks once it exceeds 12. For example,
		// 3000 passes 2988 to one callback and 1 to the other.
		if(value - 12 > 0){
			ParticleManager.instance.SpawnBunch(13, target, ParticleManager.instance.ParticleSprites[4], eParticleTarget.coins, Color.white, 0.1f, 
				() => {
					Inventory.AddCoins(value - 12);
				}
			,
				() => {
					Inventory.AddCoins(1);
				}
			);
		}else{
			Inventory.AddCoins(value);
		}
	}
	void CallGemReward(int value){
		Vector3 target = lastCaller == null? Vector3.zero: lastCaller.transform.position;
		// Same split as for coins. For example, 50 gives 38 and 1, while a value of 12 or less is
		// added directly.
		if(value - 12 > 0){
			ParticleManager.instance.SpawnBunch(13, target, ParticleManager.instance.ParticleSprites[5], eParticleTarget.coins, Color.white, 0.1f, 
				() => {
					Inventory.AddGem(value - 12);
				}
			,
				() => {
					Inventory.AddGem(1);
				}
			);
		}else{
			Inventory.AddGem(value);
		}
	}
}
