/*
 * Singleton switchboard for the book and the main-canvas UI. A book page opens by first hiding
 * every page through CloseAllBookPages, then enabling one page and setting the localized header.
 * Opening the book hides the main UI and money display, and closing it brings them back. It also
 * toggles the care buttons, minigame UI and activity buttons, and plays audio snapshots and sounds
 * on book transitions.
 */
using Google2u;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class CanvasManager : MonoBehaviour
{
	public static CanvasManager instance;
	public GameObject uppperButtons;
	public TextMeshProUGUI header;
	public GameObject bookMenu;
	public Animator bookAnimator;

	#region BookCanvas

	public GameObject moneysUI;
	public GameObject index;
	public GameObject hats;
	public GameObject shop;
	public GameObject rateUs;
	public GameObject foodMarket;
	public GameObject eggMarket;
	public GameObject hatMarket;
	public GameObject axolog;
	public GameObject settings;
	public BFDNewItem BfdNewItem;
	public BFD_Chest BfdChest;
	public GameObject itemsLog;
	public SerpentPath snakePath;
	public GameObject treasureCove;
	public Button treasureUICloseButton;
	public GameObject dailyReward;
	public GameObject pearltle;
	#endregion

	public GameObject bookButton;
	public Button realBookButton;

	public GameObject chestArea;
	public GameObject axologIndex;
	public GameObject axologPage;


	#region MainCanvas

	public GameObject mainUI;
	public GameObject foodMenu;
	public GameObject funMenu;
	public GameObject mainGame;



	#region MainCanvasButtons
	public Button loveButton;
	public Button foodButton;
	public Button sleepButton;
	public Button playButton;
	public Button evoButton;
	public GameObject minigameButton;
	public GameObject minigameBubbles;
	public GameObject minigameDance;
	public GameObject minigameBall;
	public Button exitMinigameBubbles;
	public Button exitMinigameDance;
	public Button exitMinigameBall;

	public GameObject treasureHuntButton;
	public GameObject partyButton;

	 
	public GameObject Shop;
	#endregion


	public GameObject LowerButtons;
	

	#endregion

	public GameObject minigameCanvas;
	public GameObject adPopUp;


	#region AudioMixerSnapshot

	public AudioMixerSnapshot openBook;
	public AudioMixerSnapshot closeBook;
	#endregion

	
    /// <summary>
    /// Counter for the Space-key rate prompt. Update passes it to OpenRateMe and then increments
    /// it, so starting from -1, the fourth press is the first that can show the popup.
    /// </summary>
    public int cont = -1;
	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	private void Update()
	{
        if (Input.GetKeyUp(KeyCode.Space))
        {
            OpenRateMe(cont);
			cont++;
        }
	}

	public void OpenBook(bool status)
	{
		CloseAllBookPages();

		bookMenu.SetActive(status);
		if(status){
			index.SetActive(true);
			 moneysUI.SetActive(false);
			mainUI.SetActive(false);

			ChangeHeadetText(Game.rowIds.Index_8);
		}
		else{
			index.SetActive(false);
			moneysUI.SetActive(true);
			mainUI.SetActive(true);
		}

		// The open-book snapshot is skipped during the main tutorial or evolution, and otherwise
		// also plays when status is false.
		if (!TutorialManager.OnMainTutorial && !ExperienceBehaviour.instance.isEvolving) {
			openBook.TransitionTo(.01f);	
		}
		foodMenu.SetActive(false);
	}

	public void CloseBook(bool status)
	{
		// With status true the book stays shown and the main UI and money display are hidden. The
		// closeBook snapshot plays in both cases.
		bookMenu.SetActive(status);

		if(status)
		{
			mainUI.SetActive(false);
			moneysUI.SetActive(false);
		} 
		else
		{
			mainUI.SetActive(true);
			moneysUI.SetActive(true);
		} 
		
      

		closeBook.TransitionTo(.01f);
	}

	public void OpenShop() {
		CloseAllBookPages();
		ChangeHeadetText(Game.rowIds.Index_3);
		bookMenu.SetActive(true);
		// Shop is the main-canvas field, separate from the shop page that CloseAllBookPages hides.
		Shop.gameObject.SetActive(true);
		mainUI.SetActive(false);
		AudioManager.instance.PlaySound(eSoundClips.bellStore);
	}

    public void OpenRateMe(int attemp)
    {
        Debug.Log("--- OpenRateMe ---");
        Debug.Log("attemp: " + attemp % 3 + "== 2");
        // Only attempts whose remainder by 3 is 2 (2, 5, 8 and so on) can show the popup. Negative
        // attempts give a negative remainder in C# and never match. RateUsLater defaults to 1 when
        // the key is missing.
        if (attemp % 3 == 2)
        {
            Debug.Log("RateUsLater: " + PlayerPrefs.GetInt("RateUsLater", 1) + " == 1"); 
            if(PlayerPrefs.GetInt("RateUsLater", 1) == 1)
                ShowGenericRatePopUp();
        }
        else
        {
            return;
        }
    }

	private void ShowGenericRatePopUp() {
		CloseAllBookPages();
		rateUs.gameObject.SetActive(true);
		mainUI.SetActive(false);
		EnableActivitiesUI(false);
		AudioManager.instance.PlaySound(eSoundClips.bellStore);
	}

	public void ChangeHeadetText(Game.rowIds text)
	{
		header.UpdateText(LanguageWizard.GetGameText(text));
	}

	public void OpenAxolog()
	{
		CloseAllBookPages();
		axolog.SetActive(true);
		ChangeHeadetText(Game.rowIds.Index_0);
		axologIndex.SetActive(true);
		axologPage.SetActive(false);
	}

	public void OpenFoodMarket() {
		OpenBook(true);
		// Runs after OpenBook so the index page it just enabled is hidden again, leaving only the
		// market page. The header OpenBook set is then replaced.
		CloseAllBookPages();
		foodMarket.SetActive(true);
		ChangeHeadetText(Game.rowIds.Market_1);
		AudioManager.instance.PlaySound(eSoundClips.tapburbuja);
	}

	public void OpenBoutique() {
		OpenBook(true);
		CloseAllBookPages();
		hatMarket.SetActive(true);
		ChangeHeadetText(Game.rowIds.Market_3);
		AudioManager.instance.PlaySound(eSoundClips.tapburbuja);
	}

	public void OpenEggMarket() {
		OpenBook(true);
		CloseAllBookPages();
		eggMarket.SetActive(true);
		ChangeHeadetText(Game.rowIds.Market_2);
		AudioManager.instance.PlaySound(eSoundClips.tapburbuja);
	}

	/// <summary>
	/// Hides only the pages listed here. rateUs, dailyReward, treasureCove, pearltle and the chest
	/// popups are left as they are.
	/// </summary>
	public void CloseAllBookPages()
	{
		if(index != null){
			index.SetActive(false);
		}
	
		hats.SetActive(false);
		shop.SetActive(false);
		foodMarket.SetActive(false);
		eggMarket.SetActive(false);
		hatMarket.SetActive(false);
		axolog.SetActive(false);
		settings.SetActive(false);
		snakePath.gameObject.SetActive(false);
		itemsLog.SetActive(false);
	}

	public void FeedButton()
	{
		// Love and sleep are re-enabled but the food button is not, and the camera stops following
		// the pet.
		foodMenu.SetActive(false);
		loveButton.interactable = true;
		sleepButton.interactable = true;

		CameraDrag.instance.DisableFollow();
	}

	public void InteractableButtons(bool status)
	{
		loveButton.interactable = status;
		foodButton.interactable = status;
		sleepButton.interactable = status;
	}

	public void SetActiveButtons(bool status)
	{
		loveButton.gameObject.SetActive(status);
		foodButton.gameObject.SetActive(status);
		sleepButton.gameObject.SetActive(status);
	}

	public void EnableMenus(bool status)
	{
        
    }

	public void HideMenuEvo(bool status){
		SetActiveButtons(status);
		uppperButtons.SetActive(status);
		EnableActivitiesUI(status);
	}

	public void HideAllMenu(bool status)
	{
		mainUI.SetActive(status);
	}

	CanvasGroup _group;
	/// <summary>
	/// The CanvasGroup on this object, fetched on first use and cached.
	/// </summary>
	CanvasGroup group
	{
		get {
			if (_group == null)
			{
				_group = GetComponent<CanvasGroup>();
			}
			return _group;
			}
	}

	/// <summary>
	/// alpha is an int, so only fully visible (1) or invisible (0) can be set. Raycast blocking
	/// follows interactable.
	/// </summary>
	public void SetAlphaGroup(int alpha, bool interactable)
	{
		group.alpha = alpha;
		group.interactable = interactable;
		group.blocksRaycasts = interactable;
	}

	public void MinigameUI(bool status)
	{

		LowerButtons.SetActive(status);

		// The minigame canvas is always set to the opposite of status, while the lower buttons and
		// the book button follow it.
		if(status){
			minigameCanvas.SetActive(false);
		}
		else{
			minigameCanvas.SetActive(true);
		}
		bookButton.SetActive(status);
	}

	public void EnableActivitiesUI(bool status) {
		// Party needs more than 1 path step, or exactly 1 when the axolotl is not a baby. Treasure
		// hunt needs more than 2, or exactly 2 when not a baby. For example, 2 steps as a baby
		// shows party only.
		partyButton.SetActive(status && (SerpentPath.GetTotalPath() > 1 || (SerpentPath.GetTotalPath() == 1 && ExperienceBehaviour.currentAge != eAxolotlAge.BABY)));
		treasureHuntButton.SetActive(status && (SerpentPath.GetTotalPath() > 2 || (SerpentPath.GetTotalPath() == 2 && ExperienceBehaviour.currentAge != eAxolotlAge.BABY)));
	}

	public void DissapearAdPopup(Vector3 size)
	{
		if(adPopUp != null)
		{
			adPopUp.transform.localScale = size;
		}
	}
}
