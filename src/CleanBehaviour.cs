/*
 * Runs the shower (cleaning) session. Trigger starts it: it blocks the mini-game menu, locks the
 * camera, records the showerhead start position and sets the cleaning flag. FinishEvents reverses
 * those steps, and Finish also reopens the menu. The clean stat lives in AxolotlStats behind a
 * static property, so every reader and writer shares it. Other code reaches the component through
 * the static instance.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class CleanBehaviour : MonoBehaviour
{
    /// <summary>
    /// Start assigns this only while it is still null, so the first CleanBehaviour to run Start
    /// stays registered.
    /// </summary>
    public static CleanBehaviour instance;
    /// <summary>
    /// Clean sets this to true and FinishEvents sets it back to false.
    /// </summary>
    private bool isCleaning = false;


    public ShowerheadBehaviour showerhead;

    public CleanTimer cleanTimer;

    public UnityEvent onTriggerCleanEvent;

    public UnityEvent onFinishCleanEvent;

    public ManageDropParticles dropManager;

    /// <summary>
    /// This property is static, so every caller reads and writes the same AxolotlStats CLEAN stat
    /// whatever the instance.
    /// </summary>
    public static float cleanValue
    {
        get
        {
            return AxolotlStats.GetStat(eAxolotlStat.CLEAN);
        }
        set
        {
            AxolotlStats.SetStat(eAxolotlStat.CLEAN, value);
        }
    }

    public float cleanGain = 10f;

    private void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void Trigger()
    {
        MiniGameMenu.canOpen = false;
        // After the first tutorial key is saved, the love and hunger sessions are closed first so
        // only cleaning is active.
        if(PlayerPrefs.HasKey(TutorialManager.firstTutorialKey)){
            LoveBehaviour.instance.Finish();
            HungerBehaviour.instance.Finish();
        }
        if (onTriggerCleanEvent != null)
        {
            onTriggerCleanEvent.Invoke();
        }

        CameraDrag.Locked = true;
        showerhead.GetStartShowerPos();
        Clean();
        if(!PlayerPrefs.HasKey(TutorialManager.firstTutorialKey)){
            FirstTutorial.instance.PlayStep(eTutorialStep.SHOWER_TUTORIAL);
        }
        PetBehaviour.instance.CallCenterAxolotl(null);
        // At 100 or more the stat is full. The pet plays "No" and one sound from PISCANDO2 to
        // PISCANDO3. The +1 is there because the integer Random.Range excludes its upper bound.
        if (cleanValue >= 100)
        {
            SpriteController.instance.ChangeAnimationTo("No");
            AudioManager.instance.PlaySound((eSoundClips)UnityEngine.Random.Range((int)eSoundClips.PISCANDO2, (int)eSoundClips.PISCANDO3 + 1));
        }
    }

    public void Finish()
    {
        FinishEvents();

        MiniGameMenu.lastTick = Time.time + 1;
        MiniGameMenu.canOpen = true;
    }

    public void FinishEvents()
    {
        
        // Both branches run the same steps. The only difference is that outside the main tutorial
        // the pet also resumes moving.
        if (!TutorialManager.OnMainTutorial)
        {
            if (onFinishCleanEvent != null)
            {
                onFinishCleanEvent.Invoke();
            }
            CanvasManager.instance.InteractableButtons(true);
            isCleaning = false;
            CameraDrag.Locked = false;
            StopAllCoroutines();
            SpriteController.instance.ChangeAnimationTo("Wash", false);
            cleanTimer.StartCleanLoop();
            dropManager.ps.Stop();
            PetBehaviour.instance.ResumeMoving();
        }
        else
        {
            if (onFinishCleanEvent != null)
            {
                onFinishCleanEvent.Invoke();
            }
            CanvasManager.instance.InteractableButtons(true);
            isCleaning = false;
            CameraDrag.Locked = false;
            StopAllCoroutines();
            SpriteController.instance.ChangeAnimationTo("Wash", false);
            cleanTimer.StartCleanLoop();
            dropManager.ps.Stop();
        }
    }

    public void Clean()
    {
        
        isCleaning = true;
    }

    private void AddClean()
    {
        // Each call adds 0.2 experience.
        AxolotlEvolution.AddExp(0.2f);
    }
}
