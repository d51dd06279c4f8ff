/*
 * Drives the first-run tutorial as a chain of steps. PlayStep maps each eTutorialStep to a method
 * that toggles hands, arrows, dialog and buttons. Some steps move on by themselves: they pass the
 * next PlayStep call as the text animation's finish callback. The rest wait for an outside caller,
 * such as GashaponManager.ExitGasha playing PRESENT_EGG. Each step that plays makes a tap sound
 * and sends an analytics event named after the step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class FirstTutorial : MonoBehaviour {

	public static FirstTutorial instance;

	public int currentStep;

	public GameObject tutorialHand;
	public GameObject evoTap;
	public GameObject popUp;
	public TextMeshProUGUI tutorialTextPop;

	public GameObject nextButtonPanel;

	public ShowerheadBehaviour showerhead;

	public HungerBehaviour hBehavRef;

	public MiniGameMenu minigameMenu;

	public GameObject dialog;
	public GameObject dialogArrow;

	public AnimatedGameText animText;

	public GameObject dirtPassing;

	public GameObject screenBlock;

	public GameObject signalArrow;

	public GameObject showerArrow;

	public GameObject gachaHand;
	public GameObject foodHand;
	public GameObject retryButtonGacha;

	public GameObject activities;

	private void Start () {
		instance = this;
		// With no saved completion key, TurnOffFirstTutorial receives true and FirstStep starts.
		// Otherwise it receives false and no step runs.
		if (!PlayerPrefs.HasKey (TutorialManager.firstTutorialKey)) {
			TutorialManager.instance.TurnOffFirstTutorial (true);
			FirstStep ();
		} else {
            TutorialManager.instance.TurnOffFirstTutorial(false);
        }
	}

	/// <summary>
	/// Jumps straight to SHOW_CHILD, without reading currentStep.
	/// </summary>
	public void NextStep() {
		PlayStep (eTutorialStep.SHOW_CHILD);
	}

	public void PlayStep(eTutorialStep StepToPlay) {
		// Once EndTutorial saves the key, every step is a no-op, including the sound and the
		// analytics event.
		if (!PlayerPrefs.HasKey (TutorialManager.firstTutorialKey)) {
			AudioManager.instance.PlaySound (eSoundClips.tapburbuja);
			switch (StepToPlay) {
			case eTutorialStep.INTRODUCTION:
				FirstStep ();
                break;
			case eTutorialStep.AXOLOTL_DESCRIPTION:
                    SecondStep ();
                break;
			case eTutorialStep.PET_TUTORIAL:
                    ThirdStep ();
                break;
			case eTutorialStep.PET_COMPLIMENT:
                    FourthStep ();
				break;
			case eTutorialStep.PET_FINISH:
                    FifthStep ();
				break;
			case eTutorialStep.FEED_TUTORIAL:
			SixthStep ();
                break;
			case eTutorialStep.FEED_WAIT_FILL:
                    SeventhStep ();
				break;
			case eTutorialStep.BAR_TUTORIAL:
                    EightStep ();
				break;
			case eTutorialStep.BAR_TUTORIAL_2:
                    NinthStep ();
				break;
			case eTutorialStep.GUNK_ACTIVATE:
                    TenthStep ();
				break;
			case eTutorialStep.SHOWER_TUTORIAL:
                    EleventhStep ();
				break;
			case eTutorialStep.TURN_OFF_SHOWER:
				TurnOffShower ();
				break;
			case eTutorialStep.TAP_EVOLUTION:
                    TwelfthStep ();
				break;
			case eTutorialStep.DISABLE_TAP_TUTORIAL:
                    ThirteenthStep ();
				break;
			case eTutorialStep.SERPENT_REWARD_TUTORIAL:
                    FourteenthStep ();
				break;
			case eTutorialStep.PRESENT_EGG:
				PresentEgg ();
                break;
			case eTutorialStep.NEW_EGG_TUTORIAL:
                    FifteenthStep ();
				break;
			case eTutorialStep.SHOW_CHILD:
				SixteenthStep ();
                break;
			case eTutorialStep.SHOW_CHILD_2:
                // SHOW_CHILD_2 runs no step method, but it still plays the sound and logs its
                // event.
                break;
			case eTutorialStep.ENDTUTORIAL:
                    EndTutorial ();
				break;
			default:
				break;
			}

            // The event name is the enum member's name, for example FEED_TUTORIAL.
            Analytics.CustomEvent(StepToPlay.ToString()); 
        }
	}

	void FirstStep () {
		CanvasManager.instance.OpenBook (false);
		popUp.SetActive (true);
        // Camera drag and pet movement stay disabled until EndTutorial turns them back on. The
        // text then chains into AXOLOTL_DESCRIPTION, then PET_TUTORIAL.
        animText.TriggerAnimation(Google2u.Game.rowIds.tutorial_1, null, () => PlayStep(eTutorialStep.AXOLOTL_DESCRIPTION));
        CameraDrag.instance.enabled = false;
		PetBehaviour.instance.enabled = false;
	}
	void SecondStep () {
        animText.TriggerAnimation(Google2u.Game.rowIds.tutorial_2, null, () => PlayStep(eTutorialStep.PET_TUTORIAL));
	}
	void ThirdStep () {
		SpriteController.instance.ChangeAnimationTo ("Sad", true);
		TutorialManager.instance.loveBubble.SetActive (true);
		tutorialHand.SetActive (true);
		dialogArrow.SetActive (false);
		nextButtonPanel.SetActive (false);
		CanvasManager.instance.loveButton.interactable = true;
        // No finish callback is passed here, so the chain stops. PET_COMPLIMENT has to be played
        // by another caller.
        animText.TriggerAnimation(Google2u.Game.rowIds.tutorial_3);

    }
    void FourthStep () {
		tutorialHand.SetActive (false);
		dialog.SetActive (false);
	}
	void FifthStep () {
		dialogArrow.SetActive (true);
		nextButtonPanel.SetActive (true);
		CanvasManager.instance.InteractableButtons (false);
	}
	void SixthStep () {
		dialog.SetActive (true);
		SpriteController.instance.ChangeAnimationTo ("Hungry", true);
		HungerTimer.instance.EnableHungerParticles(ExperienceBehaviour.currentAge,true);
		TutorialManager.instance.feedBubble.SetActive (true);
		dialogArrow.SetActive (false);
		tutorialHand.SetActive (true);
		nextButtonPanel.SetActive (false);
		CameraDrag.Locked = true;
		CanvasManager.instance.foodButton.interactable = true;
		// The offset is relative to the hand's current x, so replaying this step shifts the hand
		// again.
		tutorialHand.transform.position = new Vector3(tutorialHand.transform.position.x +3.1f
			,tutorialHand.transform.position.y
			,tutorialHand.transform.position.z);
        animText.TriggerAnimation(Google2u.Game.rowIds.tutorial_4);
    }
    void SeventhStep () {
		dialog.SetActive (false);
		// All buttons are locked first and only the food button is re-enabled afterwards. Swapping
		// the two calls would leave the food button locked too.
		CanvasManager.instance.InteractableButtons (false);
		CanvasManager.instance.foodButton.interactable = true;
	}
	void EightStep () {
		foodHand.SetActive (false);
		dialog.SetActive (true);
		CanvasManager.instance.FeedButton ();
		CanvasManager.instance.InteractableButtons (false);
		signalArrow.SetActive (true);
        // BAR_TUTORIAL shows two texts back to back, then GUNK_ACTIVATE starts the dirt sequence.
        animText.TriggerAnimation(Google2u.Game.rowIds.tutorial_5, null, () => PlayStep(eTutorialStep.BAR_TUTORIAL_2));
	}
	void NinthStep () {
        animText.TriggerAnimation(Google2u.Game.rowIds.tutorial_6, null, () => PlayStep(eTutorialStep.GUNK_ACTIVATE));
    }
    void TenthStep () {
		signalArrow.SetActive (false);
		dialog.SetActive (false);
		StartCoroutine (DirtPassing ());
	}
	/// <summary>
	/// Shows the dirt effect and starts dirt on the showerhead for the current age. After 3.5
	/// seconds it continues with BeforeDirtStep, which has no enum step of its own.
	/// </summary>
	public IEnumerator DirtPassing () { 
			dirtPassing.gameObject.SetActive (true);
			showerhead.TurnOnDirtSlowly (ExperienceBehaviour.currentAge);
			yield return new WaitForSeconds (3.5f);
			BeforeDirtStep ();
	}
	void BeforeDirtStep () {
		dialog.SetActive (true);
		CanvasManager.instance.InteractableButtons (false);
		// Same pattern as the feed step: lock all buttons, then re-enable only the sleep button
		// while the shower bubble is shown.
		CanvasManager.instance.sleepButton.interactable = true;
		TutorialManager.instance.showerBubble.SetActive (true);
		tutorialHand.SetActive (true);
		dirtPassing.gameObject.SetActive (false);
		// Adds to the x already shifted in SixthStep. For example, x 0 becomes 3.1 and then 5.0,
		// as long as nothing else has moved the hand.
		tutorialHand.transform.position = new Vector3(tutorialHand.transform.position.x +1.9f
			,tutorialHand.transform.position.y
			,tutorialHand.transform.position.z);
        animText.TriggerAnimation(Google2u.Game.rowIds.tutorial_7);
    }
    void EleventhStep () {
		showerArrow.SetActive (true);
		dialog.SetActive (false);
		tutorialHand.SetActive (false);
		StopCoroutine (DirtPassing ());
	}
	void TurnOffShower () {
		showerArrow.SetActive (false);
		CleanBehaviour.instance.Finish ();
		CanvasManager.instance.InteractableButtons (false);
	}
	void TwelfthStep () {
		showerArrow.SetActive (false);
		dialog.SetActive (true);
		evoTap.SetActive (true);
		dialogArrow.SetActive (true);
		CanvasManager.instance.InteractableButtons (false);
        animText.TriggerAnimation(Google2u.Game.rowIds.tutorial_8);
    }
    void ThirteenthStep () {
		evoTap.SetActive (false);
		dialog.SetActive (false);
	}
	void FourteenthStep () {
		dialog.SetActive (false);
		gachaHand.SetActive (true);
		// The gacha retry button stays hidden until NEW_EGG_TUTORIAL turns it back on.
		retryButtonGacha.SetActive (false);
	}
	void PresentEgg () {
		// GashaponManager.ExitGasha plays this step while the main tutorial is on.
		PetBehaviour.instance.CallCenterAxolotl(null);
		gachaHand.SetActive (false);
		dialog.SetActive (true);
        animText.TriggerAnimation(Google2u.Game.rowIds.tutorial_11, null, () => PlayStep(eTutorialStep.NEW_EGG_TUTORIAL));
    }
    void FifteenthStep () {
		dialog.SetActive (true);
		evoTap.SetActive (true);
		retryButtonGacha.SetActive (true);

	}
	void SixteenthStep () {
		dialog.SetActive (true);
		evoTap.SetActive (false);
		CanvasManager.instance.CloseAllBookPages ();
		TutorialManager.instance.mainUI.SetActive (false);
		CanvasManager.instance.EnableActivitiesUI (false);
		CanvasManager.instance.moneysUI.SetActive (false);
		activities.SetActive (false);
        // Hides the main, activities and money UI so only the dialog remains. EndTutorial brings
        // all of them back after this text ends.
        animText.TriggerAnimation(Google2u.Game.rowIds.tutorial_12, null, () => PlayStep(eTutorialStep.ENDTUTORIAL));
    }
    /// <summary>
    /// Shares its text and callback with SixteenthStep, but it neither closes the book pages nor
    /// hides the activities object.
    /// </summary>
    void SeventeenthStep () {
		TutorialManager.instance.mainUI.SetActive (false);
		CanvasManager.instance.EnableActivitiesUI (false);
		CanvasManager.instance.moneysUI.SetActive (false);
        animText.TriggerAnimation(Google2u.Game.rowIds.tutorial_12, null, () => PlayStep(eTutorialStep.ENDTUTORIAL));
    }
    void EndTutorial () {

		CameraDrag.instance.enabled = true;
		PetBehaviour.instance.enabled = true;
        Inventory.AddCoins(100);
        // Saving this key turns PlayStep into a no-op and makes Start skip the tutorial on later
        // launches.
        PlayerPrefs.SetString(TutorialManager.firstTutorialKey,"DONE");
		PlayerPrefs.SetInt ("ShowIOSPrompt", 1);
		PetBehaviour.instance.ResumeMoving ();
        TutorialManager.instance.TurnOffFirstTutorial(false);
        TutorialManager.instance.mainUI.SetActive (true);
		CanvasManager.instance.EnableActivitiesUI (true);
		CanvasManager.instance.moneysUI.SetActive (true);
		activities.SetActive (true);
        TutorialManager.instance.pearltle.SetActive(true);
    }
}
