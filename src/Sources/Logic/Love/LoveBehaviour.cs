/*
 * Runs the petting activity. Trigger blocks the minigame menu, centers the pet, hides the activity
 * UI and subscribes to taps. Each tap raises the LOVE stat until it reaches 100, and then the pet
 * refuses. Finish undoes this and lets the menu reopen a second later; during the main tutorial,
 * taps give larger steps and move the tutorial along.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class LoveBehaviour : MonoBehaviour
{
    public static LoveBehaviour instance;

    /// <summary>
    /// Reads and writes the LOVE stat in AxolotlStats; no value is kept here.
    /// </summary>
    static public float loveValue
    {
        get { return AxolotlStats.GetStat(eAxolotlStat.LOVE); }
        set { AxolotlStats.SetStat(eAxolotlStat.LOVE, value); }
    }

    public UnityEvent onTriggerLoveEvent;
    public UnityEvent onFinishLoveEvent;

    private bool tutorialPetted;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        // Drops the static tap subscription so a destroyed object is no longer called.
        PetInput.TapInput -= TapLove;
    }

    public void Trigger()
    {
        MiniGameMenu.canOpen = false;

        // The other activities are closed only outside the main tutorial.
        if (!TutorialManager.OnMainTutorial)
        {
            HungerBehaviour.instance.Finish();
            CleanBehaviour.instance.Finish();
        }

        if (onTriggerLoveEvent != null)
            onTriggerLoveEvent.Invoke();

        CanvasManager.instance.EnableActivitiesUI(false);
        PetBehaviour.instance.CallCenterAxolotl(null);

        PetInput.TapInput -= TapLove;
        // Unsubscribing first keeps repeated Trigger calls from adding the handler twice.
        PetInput.TapInput += TapLove;

        if (loveValue >= 100)
            SayNo();
    }

    private void TapLove(PointerEventData data)
    {
        if (loveValue >= 100)
        {
            SayNo();
            return;
        }

        // Adds 34 per tap during the main tutorial and 18 otherwise.
        LoveTimer.instance.AddValue(TutorialManager.OnMainTutorial ? 34 : 18);
        ParticleManager.instance.SpawnExperience(1);
        SpriteController.instance.ChangeAnimationTo("Happy");
        // The integer Random.Range excludes its upper bound, so the +1 lets giggle3 be picked.
        AudioManager.instance.PlaySound((eSoundClips)Random.Range((int)eSoundClips.giggle, (int)eSoundClips.giggle3 + 1));

        if (!TutorialManager.OnMainTutorial)
            return;

        // The compliment step plays only once per instance.
        if (!tutorialPetted)
        {
            tutorialPetted = true;
            FirstTutorial.instance.PlayStep(eTutorialStep.PET_COMPLIMENT);
        }

        // LOVE is read again after AddValue, so the tap that fills it ends tutorial petting and
        // moves on to feeding once the text's next button runs.
        if (loveValue >= 100)
        {
            PetInput.TapInput -= TapLove;
            FirstTutorial.instance.PlayStep(eTutorialStep.PET_FINISH);
            FirstTutorial.instance.animText.TriggerAnimation(Google2u.Game.rowIds.tutorial_3, null, () => FirstTutorial.instance.PlayStep(eTutorialStep.FEED_TUTORIAL));
        }
    }

    private void SayNo()
    {
        SpriteController.instance.ChangeAnimationTo("No");
        AudioManager.instance.PlaySound((eSoundClips)Random.Range((int)eSoundClips.no1, (int)eSoundClips.no2 + 1));
    }

    public void Finish()
    {
        FinishEvents();

        // The menu may reopen one second after finishing.
        MiniGameMenu.lastTick = Time.time + 1;
        MiniGameMenu.canOpen = true;
    }

    public void FinishEvents()
    {
        PetInput.TapInput -= TapLove;

        if (onFinishLoveEvent != null)
            onFinishLoveEvent.Invoke();

        CanvasManager.instance.EnableActivitiesUI(true);

        // Buttons and wandering come back only outside the main tutorial.
        if (!TutorialManager.OnMainTutorial)
        {
            CanvasManager.instance.InteractableButtons(true);
            PetBehaviour.instance.ResumeMoving();
        }
    }
}
