/*
 * Runs the paid treasure-hunt trip. Trigger shows the travel button and ends the pet's love,
 * hunger and clean events. Travel charges travelCost coins, hides and locks the UI, and after 0.1
 * s plays the transition and opens the treasure cove with CarriesChest set. Finish then redeems
 * the chest for a random item and reopens Pearltle and the mini-game menu. State is shared through
 * static flags on other classes and through the PlayerPrefs key FirstTimeTreasureKey, which, once
 * set, keeps the tap tutorial hidden.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class TreasureHuntBehaviour : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later instances leave the existing reference in place.
    /// </summary>
    public static TreasureHuntBehaviour instance;
    
    public UnityEvent onTriggerTravelEvent;
    public UnityEvent onFinishTravelEvent;

    public Button treasureHuntButton;
	public Animator buttonAnimator;

	public bool CarriesChest = false;
    public bool isTraveling = false;

	public float value = 0;

	public LoveBehaviour lovBehRef;
	public HungerBehaviour hungBehRef;

	public GameObject fullChestPopUp;
    int[] ChestTimes = new int[] { 1, 3, 5, 5, 6, 7, 10, 12, 15, 18, 20, 25, 30, 35 };

    public GameObject treasureCove;

	public Animator animTransition;
	public int travelCost = 50;

	public GameObject tapTutorial;

	// Use this for initialization
	private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
	}

	private void OnEnable()
	{
		ItemController.CheckHasAllItems();
		// The tutorial shows only before the first trip and while the SerpentPath total is 3 or
		// less.
		if (PlayerPrefs.HasKey("FirstTimeTreasureKey") == false && SerpentPath.GetTotalPath() <= 3)
		{
			tapTutorial.SetActive(true);
		}
		else
		{
			tapTutorial.SetActive(false);
		}
	}

	public void ExecuteTrans()
	{
		animTransition.SetTrigger("Enter");
	}

	public void EnableButton()
	{
		if (AxolotlStats.CheckFullStats())
		{
			treasureHuntButton.gameObject.SetActive(true);
		}
	}

	public void Trigger()
	{
		PlayerPrefs.SetInt("FirstTimeTreasureKey", 1);
		tapTutorial.SetActive(false);
		this.gameObject.SetActive(true);

		MiniGameMenu.canOpen = false;

		// Plays the chest tutorial step only while the chest tutorial is unfinished and at step 1
		// or earlier.
		if (PlayerPrefs.HasKey(TutorialManager.chestTutorialKey) == false && ChestTutorial.instance.currentStep <= 1)
		{
			ChestTutorial.instance.PlayStep(eChestTutotrialStep.TAP_TRAVEL_BUTTON);
		}

		lovBehRef.FinishEvents();
		hungBehRef.Finish();
		CleanBehaviour.instance.FinishEvents();

		buttonAnimator.SetBool("Enter", true);
		buttonAnimator.SetBool("Exit", false);
	}

	public void Finish()
	{
		// Order matters: RedeemChest can reach CloseUI, which sets Pearltle.canOpen to false, so
		// it is set to true again afterwards.
		MiniGameMenu.canOpen = true;
		RedeemChest();
		Pearltle.canOpen = true;
	}

	public void Travel()
	{
		// Reaching this branch means the coins are already spent; otherwise the shop opens.
		if (CanPurchaseTravel())
		{
			treasureCove.GetComponent<WorldItemsManager>().InitializeWorld();

			PlayerPrefs.SetInt("FirstTimeTreasureKey", 1);
			tapTutorial.SetActive(false);
			lovBehRef.FinishEvents();
			hungBehRef.Finish();
			CleanBehaviour.instance.FinishEvents();


			MiniGameMenu.canOpen = false;

			PetBehaviour.instance.CallCenterAxolotl();
			CloseUI(false);


			buttonAnimator.SetBool("Enter", false);
			buttonAnimator.SetBool("Exit", true);

			CanvasManager.instance.InteractableButtons(false);

			isTraveling = true;
			CameraDrag.instance.EnableFollow();
			value = 0;

			StartCoroutine(ForceBFD());
		}
		else
		{
			CanvasManager.instance.OpenShop();
		}
	}

	public IEnumerator ForceBFD()
	{
		// The short delay comes before both the transition and the cove opening.
		yield return new WaitForSeconds(0.1f);
		animTransition.SetTrigger("Enter");
		OnTargetFound();
	}

	private void CloseUI(bool status)
	{
		CanvasManager.instance.HideAllMenu(false);
		// With false, the activities UI is disabled as well; with true it is left alone. Pearltle
		// is locked in both cases.
		if (status == false)
		{
			CanvasManager.instance.EnableActivitiesUI(status);
		}

		Pearltle.canOpen = false;
	}

	/// <summary>
	/// Checks and deducts in one step; the return value tells whether the coins were taken.
	/// </summary>
	bool CanPurchaseTravel()
	{
		if (Inventory.CanUseCoins(travelCost))
		{
			Inventory.PurchaseWithCoins(travelCost);
			return true;
		}

		return false;
	}

	IEnumerator CloseBFD()
	{
		yield return new WaitForSeconds(1f);
		buttonAnimator.SetBool("Enter", false);
		buttonAnimator.SetBool("Exit", true);
        StopCoroutine(CloseBFD());
	}

	private void OnTargetFound()
	{
        OnWaitForChest();
        treasureCove.SetActive(true);
        // Started on this component, so the cove's WaitToOpen stops if this GameObject is
        // deactivated.
        StartCoroutine(treasureCove.GetComponent<WorldItemsManager>().WaitToOpen());

        WorldItemsManager.startBFDShowItemRoutine = true;
        transform.parent.gameObject.SetActive(true);
        StartCoroutine(WaitSound());
    }

	IEnumerator WaitSound()
	{
		yield return new WaitForSeconds(0.2f);
	}

	void OnWaitForChest()
    {
        // Marks the chest as carried, so RedeemChest will grant an item.
        CarriesChest = true;

		PetBehaviour.instance.Chest.TriggerChestInteraction();
    }

    public void RedeemChest()
    {
        // Without a chest only the UI is restored; the CloseUI(true) call locks Pearltle again,
        // and Finish reopens it after this returns.
        if (CarriesChest == true)
        {
            //Random Item
            int randomItem = ItemController.GetRandomItem();

            CanvasManager.instance.BfdChest.TriggerBFD(randomItem);

            ItemController.UnlockItem(randomItem, 0);
            PlayerPrefs.SetInt("LastItemID", randomItem);
            Pearltle.canOpen = true;
            CarriesChest = false;
        }
	    else
	    {
		    CanvasManager.instance.InteractableButtons(true);
			Pearltle.canOpen = true;
			CloseUI(true);
	    }
    }

    private void OnChestDeliver()
    {
		// Finish runs first, then the buttons become interactable again.
		Finish();
		CanvasManager.instance.InteractableButtons(true);
	}

	public void DisableButton()
	{
		this.gameObject.SetActive(false);
	}
}
