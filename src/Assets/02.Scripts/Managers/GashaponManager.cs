/*
 * Runs the egg gacha screen. Enabling it shuffles the decorative egg sprites and hides the main UI
 * and the listed objects. It also picks ad or coin pricing for retries, depending on whether a
 * rewarded ad is ready. TriggerGasha reveals the current axolotl's egg. Retry replays the shuffle
 * through a rewarded ad or a coin purchase, and opens the shop when coins fall short. ExitGasha
 * and DeactivateGasha close the screen and bring back the other UI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using TMPro;

public class GashaponManager : MonoBehaviour {

	public Animator gashaAnim;
	public int retryTimes,retryCost;

	/// <summary>
	/// Counts AddToCount calls. Retry resets it to 0, so each retry needs retryTimes more calls
	/// before TriggerGasha reveals the egg.
	/// </summary>
	int animCount;

	public UnityEngine.UI.Image egg;
	public UnityEngine.UI.Image[] eggsShuffling;

	public GameObject button;
	public GameObject eggDiscoverred;

	public AudioMixerSnapshot gachaSnap;
	public AudioMixerSnapshot closedBookSnap;

	public GameObject[] hideOnEnable;

	public GameObject adTXT;
	public GameObject priceTXT;
	public GameObject coinForPrice;
	/// <summary>
	/// Set from ad readiness on enable and cleared by AdBasedRetry, so at most one retry per
	/// opening of the screen goes through an ad.
	/// </summary>
	bool isAdBased;

	public CanvasGroup newEgg;
	public CanvasGroup moreEggs;
	public TextMeshProUGUI eggCount;

	void OnEnable () {
		GetRandomEggs ();
		button.SetActive (true);
		CanvasManager.instance.mainUI.SetActive (false);
		gachaSnap.TransitionTo (0.5f);
		for (int i = 0; i < hideOnEnable.Length; i++) {
			hideOnEnable [i].SetActive (false);
		}

		isAdBased = HyperAds.instance.isAdReady;

		if (isAdBased) {
			adTXT.SetActive(true);
			priceTXT.SetActive(false);
			coinForPrice.SetActive(false);

		}else
		{
			adTXT.SetActive(false);
			priceTXT.SetActive(true);
			coinForPrice.SetActive(true);
		}
	}
	void OnDisable () {
		for (int i = 0; i < hideOnEnable.Length; i++) {
			hideOnEnable [i].SetActive (true);
		}
	}

	void GetRandomEggs () {
		// Drawing and removing a random index on each pass yields a random order of 0..8 with no
		// repeats. eggsShuffling may have at most 9 entries, and Skinner's eggs list needs at
		// least 9.
		List<int> tmpList = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
		List<int> orderedList = new List<int>();
		while (tmpList.Count != 0) {
			int position = Random.Range (0, tmpList.Count);
			orderedList.Add (tmpList[position]);
			tmpList.RemoveAt (position);
		}
		for (int i = 0; i < eggsShuffling.Length; i++) {		
			eggsShuffling[i].sprite = Skinner.instance.eggs[orderedList[i]];
		}
	}

	public void TriggerGasha() {
		HideMoreEggs();
		gashaAnim.SetTrigger ("Shuffle");
		AudioManager.instance.PlaySound (eSoundClips.shuffleGasha);
		PetBehaviour.instance.gameObject.SetActive (true);
		egg.sprite = Skinner.instance.GetCurrentAxolotl ().egg;
		egg.material = Skinner.instance.GetCurrentAxolotl ().colorMaterial;
		// The new-egg badge shows only when no COLOR_UNLOCKED_ADULT_ key exists for this axolotl's
		// identifier.
		if (PlayerPrefs.HasKey("COLOR_UNLOCKED_ADULT_"+Skinner.instance.GetCurrentAxolotl().identifier.ToString())) {
			newEgg.alpha = 0;
		}
		else {
			newEgg.alpha = 1;
		}
		if (TutorialManager.OnMainTutorial) {
			FirstTutorial.instance.gachaHand.SetActive (false);
		}
		button.SetActive (false);
	}

	public void Retry() {
		CanvasManager.instance.mainUI.SetActive (false);
		animCount = 0;
		if (isAdBased) {
			// The retry itself runs in AdBasedRetry, passed as the ad's callback, which also
			// switches the labels over to coin pricing.
			HyperAds.instance.ShowRewardedVideo (e_TypeOfReward.none, AdBasedRetry);
		}else 
		if (CanPurchaseRetry()) {
		gashaAnim.SetTrigger ("Retry");
		ExperienceBehaviour.instance.SetBabyStage ();
		HideMoreEggs();

		}else{
			CanvasManager.instance.OpenShop();
		}
		
	}
	public void AdBasedRetry()
	{
		adTXT.SetActive(false);
		priceTXT.SetActive(true);
		coinForPrice.SetActive(true);
		isAdBased = false;
		gashaAnim.SetTrigger ("Retry");
		ExperienceBehaviour.instance.SetBabyStage ();
		HideMoreEggs();

	}


	private bool CanPurchaseRetry(){
		// Checks the balance first and returns false without calling PurchaseWithCoins when
		// retryCost cannot be paid.
		if (Inventory.CanUseCoins(retryCost)) {
			Inventory.PurchaseWithCoins (retryCost);
					return true;
				}
				return false;
	}


	void AddToCount() {
		animCount++;
		if (animCount >= retryTimes) {
			TriggerGasha();
		}
	}
		
	public void ExitGasha () {
		CanvasManager.instance.mainUI.SetActive (false);
		gashaAnim.SetTrigger ("Exit");
		closedBookSnap.TransitionTo (0.5f);
		if (TutorialManager.OnMainTutorial) {
			FirstTutorial.instance.PlayStep (eTutorialStep.PRESENT_EGG);
		}
	}
	public void DeactivateGasha () {
		CanvasManager.instance.bookButton.SetActive (true);
		CanvasManager.instance.LowerButtons.SetActive (true);
		CanvasManager.instance.HideAllMenu (true);
		this.gameObject.SetActive (false);
	}

	public void TriggerGachaSFX () {
		ShowMoreEggs();
		GetComponent<AudioSource> ().Play ();

		if (PlayerPrefs.HasKey("FIRST_TUTORIAL_")) {
		}
	}
	public void ShowMoreEggs () {
		if (EggsGroupDataManager.TotalGroups > EggsGroupDataManager.LockedEggGroups.Count && PlayerPrefs.HasKey("FIRST_TUTORIAL_")) {
			// Example: 6 total groups with 2 locked shows "6 / 8". The counter appears only when
			// at least one group is unlocked and the FIRST_TUTORIAL_ key exists.
			eggCount.text = ((EggsGroupDataManager.TotalGroups - EggsGroupDataManager.LockedEggGroups.Count)+2 )+ " / " +  (EggsGroupDataManager.TotalGroups+2);
			moreEggs.alpha = 1;
			moreEggs.interactable = true;
		}
		else {
			HideMoreEggs ();
		}
	}
	public void HideMoreEggs () {
		moreEggs.alpha = 0;
		moreEggs.interactable = false;
	}
}
