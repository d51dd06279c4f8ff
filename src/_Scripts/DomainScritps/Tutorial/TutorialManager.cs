/*
 * Starts the first-run tutorial and gates later tutorials by PlayerPrefs keys, where the mere
 * presence of a key means that tutorial is done. On a first run, Awake wipes every PlayerPrefs
 * key, sets the axolotl to a default adult and hides most of the UI. Start then seeds a food slot
 * and freezes the pet and the buttons. The egg and chest tutorials are handled through
 * EnableEggTutorial and CheckChestTutorial.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{

	public static TutorialManager instance;
	public GameObject firstTutorial;
	public GameObject chestTutorial;
	public GameObject eggTutorial;
	public GameObject chests;
	public GameObject exploreBubble;
	public GameObject mainUI;
	public GameObject loveBubble;
	public GameObject feedBubble;
	public GameObject showerBubble;
	public GameObject pearltle;
	/// <summary>
	/// Set when the egg tutorial starts.
	/// </summary>
	public static bool duringEggTutorial;
	public static string firstTutorialKey = "FIRST_TUTORIAL_";
	public static string axologTutorialKey = "AXOLOG_TUTORIAL_";
	public static string chestTutorialKey = "CHEST_TUTORIAL_";
	public static string eggTutorialKey = "EGG_TUTORIAL_";
	public static bool OnMainTutorial
	{
		// True until firstTutorialKey exists, whatever value it holds.
		get { return PlayerPrefs.HasKey(firstTutorialKey) == false; }
	}
	
	public static bool OnEggTutorial
	{
		get { return PlayerPrefs.HasKey(eggTutorialKey) == false; }
	}
	// Use this for initialization
	void Awake()
	{
		instance = this;
		if (PlayerPrefs.HasKey(firstTutorialKey) == false)
		{
			
			// Clears all saved data, including the other tutorial keys and ForceFoodId1, so a
			// first run starts from nothing.
			PlayerPrefs.DeleteAll();
			AxolotlEvolution.SetAge(eAxolotlAge.ADULT);
            // The experience is set to the threshold indexed by CHILD while the age is ADULT.
            AxolotlEvolution.SetExp(ExperienceBehaviour.experienceNedded[(int)eAxolotlAge.CHILD]);
			AxolotlEvolution.SetAxolotlIdentifier(eAxolType.Pink_Simple);
			AxolotlStats.ResetAllStats();

			mainUI.SetActive(false);
			loveBubble.SetActive(false);
			feedBubble.SetActive(false);
			showerBubble.SetActive(false);
			pearltle.SetActive(false);
			CanvasManager.instance.OpenBook(false);
			CanvasManager.instance.EnableActivitiesUI(false);
		}
	}

	void Start ()
	{
		// One-time seed of slot 0 with food 0; Awake's wipe removes this key, so a first run seeds
		// it again.
		if (!PlayerPrefs.HasKey("ForceFoodId1"))
		{
			FoodDataManager.SetSlotFood(0,0);
			PlayerPrefs.SetInt("ForceFoodId1",1);
		}
		CheckFristTutorial();
		CheckAxologTutorial();
	}
	
	private void CheckFristTutorial()
	{
		if (PlayerPrefs.HasKey(firstTutorialKey) == false)
		{
			SetUpAxolotl();
			SetUpUI();
		}
	}

	public void EnableEggTutorial()
	{
		// Runs the egg tutorial only while some egg groups are still locked; otherwise the
		// tutorial is marked done and the Axolog opens.
		if (EggsGroupDataManager.LockedGroupCount > 0)
		{
			duringEggTutorial = true;
			eggTutorial.SetActive(true);
			EggStoreTutorial.instance.PlayStep(eEggTutorialStep.INTRODUCTION);
			CanvasManager.instance.OpenBook(true);
			CanvasManager.instance.CloseAllBookPages();
			CanvasManager.instance.eggMarket.SetActive(true);
		}
		else
		{
			// Any stored value marks the tutorial done, since only the key's presence is checked.
			PlayerPrefs.SetString(eggTutorialKey, "DONE");
			CanvasManager.instance.OpenBook(true);
			CanvasManager.instance.OpenAxolog();
		}
	}
	
	private void CheckAxologTutorial()
	{
		if (!PlayerPrefs.HasKey(axologTutorialKey))
		{
			
		}
	}

	private void CallMap(StickerParticle sticker)
	{
		if (sticker.type == eSticker.Map)
		{
			// Unsubscribes itself on the Map sticker, so the travel step plays once per
			// subscription.
			StickerParticle.OnTap -= CallMap;
			ChestTutorial.instance.PlayStep(eChestTutotrialStep.TAP_TRAVEL_BUTTON);
		}
	}
	
	public void CheckChestTutorial()
	{
		// The chests and explore bubble stay hidden until chestTutorialKey is set.
		if (!PlayerPrefs.HasKey(chestTutorialKey))
		{
			chests.SetActive(false);
			exploreBubble.SetActive(false);
		}
	}

	private void SetUpAxolotl()
	{
		PetBehaviour.instance.StopMoving();
		ExperienceBehaviour.instance.CheckAxolotlExperience();
	}
	
	private void SetUpUI()
	{
		CanvasManager.instance.InteractableButtons(false);
	}

	public void TurnOffFirstTutorial(bool status)
	{
		firstTutorial.SetActive(status);
	}
}
