/*
 * Drives the pet's growth from egg through adult to release, reading stored age and experience
 * from AxolotlEvolution and comparing them with per-age thresholds. Experience changes reach
 * CheckEvolution through the ExpChange event; it refreshes the bar and, once a non-egg threshold
 * is met, enables the evolve button. SetEvolutionState then starts a tap mode where TapEvolve
 * counts taps, while at egg age TapEvolveBaby adds experience per tap instead. Both tap paths
 * start WaitForBFD. Its BFDEvent coroutine plays the transition and calls EvolveEvent to raise the
 * age, swap the active prefab and restore the UI, or at adult age shows the release object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Analytics;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class ExperienceBehaviour : MonoBehaviour {

    public static ExperienceBehaviour instance;

    public static bool testMode = true;
    /// <summary>
    /// Thresholds are indexed by (int)currentAge and read as cumulative totals, since UpdateEvoBar
    /// measures progress between the previous entry and the current one. The last entry is 0, so
    /// any non-negative experience meets it.
    /// </summary>
    static float[] _experienceNedded = { 5f, 25, 75, 145, 0, };
    static float[] _experienceTestingNedded = { 5f, 25, 75, 145, 0, };
    static float[] _firstAxolotlGrow = { 5f, 20, 60, 115, 0 };
    static float[] tutorialExperienceNedded = { 5, 20, 30, 40, 0, };
    /// <summary>
    /// Picks the threshold set: tutorial values until the first-tutorial key exists, then the
    /// first-grow values while SerpentPath.GetTotalPath() is below 2, then one of the two regular
    /// sets chosen by testMode. It is re-evaluated on every read, so the set changes as soon as
    /// that key or total changes.
    /// </summary>
    static public float[] experienceNedded {
        get {
            if (PlayerPrefs.HasKey(TutorialManager.firstTutorialKey) == true) {
                if(SerpentPath.GetTotalPath() < 2) {
                    return _firstAxolotlGrow;
                }
                else {
                    return testMode ? _experienceTestingNedded : _experienceNedded;
                }
            }
            else {
                return tutorialExperienceNedded;

            }

        } 
    }



    /// <summary>
    /// Reads and writes go straight to AxolotlEvolution, so this class keeps no copy of the
    /// experience.
    /// </summary>
    static public float experienceValue {
        get { return AxolotlEvolution.GetExp(); }
        set { AxolotlEvolution.SetExp(value); }
    }

    /// <summary>
    /// Set false by CheckEvolution once the current age's threshold is met, and back to true when
    /// more is needed, after EvolveEvent, or on the adult release path in BFDEvent.
    /// </summary>
    static public bool canAdd = false;
    static public bool isExperienceComplete = false;

    public SpriteRenderer EggRenderer;

    public Image evoBarFill;
    public Animator evoStrongestAnimator;
    public Image evoStrongestImage;
    public Image evoStrongestBackImage;

    public Slider evoBarSlider;
    public GameObject[] axolotlPrefabs;

    public Button[] statBubbles;




    static public Action<eAxolotlAge> OnEvolution;
    /// <summary>
    /// Counts taps in the current tap mode; it picks the tap sound and the evolution step to light,
    /// and is reset to 0 on each stage change.
    /// </summary>
    int timesTapped = 0;

    static public eAxolotlAge currentAge {
        get { return (eAxolotlAge)AxolotlEvolution.GetAge(); }
        set { AxolotlEvolution.SetAge(value); }
    }
    public int particleVariable; //Una variable de prueba
    public GameObject BFD;
    public Transform bfdBackground;
    public Transform bfdPetPos;

    bool freedomReady = false;
    public GameObject releaseObj;
    public GameObject evoBacklight;

    public FirstTutorial firstTutRef;

    public delegate void ExperienceEvent();

    static public ExperienceEvent OnAvatarMode;

    public LoveBehaviour lovBehRef;
    public HungerBehaviour hungBehRef;

    public GameObject[] evolutionSteps;
    public GameObject[] evolutionStepsDark;
    public Button evolutionButton;
    public GameObject evolutionButtonParticles;
    public GameObject evolveArrow;
    public Image progressBar;
    public Image[] axolotlfaceProgressBar;

    public UnityEngine.Audio.AudioMixerSnapshot evolutionSnap;
    public UnityEngine.Audio.AudioMixerSnapshot closedBookSnap;

    public Transform bfdCenterTransform;

    public bool isEvolving = false;

    public Animator animTransition;

    public AudioSource evolutionLoopSource;
    public AudioClip evolutionLoop;
    public AudioClip bfdLoop;


    public GameObject specialDealSticker;
    public GameObject specialhatSticker;
    public GameObject specialEggsSticker;

    /// <summary>
    /// Keeps SetBabyStage from subscribing TapEvolveBaby twice; SetEvolutionStage clears it at baby
    /// age.
    /// </summary>
    bool hasBabyActionSubscribed = false;
    /// <summary>
    /// Set once the egg's taps reach the threshold, so later TapEvolveBaby taps are ignored until
    /// the baby stage clears it.
    /// </summary>
    bool ableToAnimEvo = false;

    /// <summary>
    /// Event subscriptions come before CheckAxolotlExperience, so the first check already runs
    /// against the stored age and experience; OnDestroy removes them.
    /// </summary>
    private void Start() {
        instance = this;
        AxolotlEvolution.ExpChange += CheckEvolution;
        StickerController.OnStickerTap += UpdateEvoColor;
        PetInput.TapInput -= TapEvolve;
        CheckAxolotlExperience();
        UpdateCurrentSticker();
        UpdateEvoColor(StickerController.instance.GetStickerByColor(AxolotlEvolution.GetAxolotlIdentifier()));
    }

    /// <summary>
    /// Both tap handlers are removed because either may still be subscribed, depending on the stage
    /// the pet was in.
    /// </summary>
    private void OnDestroy() {
        AxolotlEvolution.ExpChange -= CheckEvolution;
        StickerController.OnStickerTap -= UpdateEvoColor;
        PetInput.TapInput -= TapEvolve;
        PetInput.TapInput -= TapEvolveBaby;
    }

    public void CheckAxolotlExperience() {
        // Passing 0 has no effect on the result: CheckEvolution ignores its argument and rereads
        // experienceValue.
        CheckEvolution(0);
        SetEvolutionStage();
        UpdateEvoBar();
    }


    /// <summary>
    /// Runs on every ExpChange. When the threshold is met it unsubscribes itself, so the button is
    /// enabled once, and EvolveEvent subscribes it again. Egg age is kept off the button path
    /// because eggs evolve through TapEvolveBaby; at FREE age only the bar is refreshed.
    /// </summary>
    public void CheckEvolution(float exp) {

        isExperienceComplete = false;
        UpdateEvoBar();
        if (currentAge != eAxolotlAge.FREE) {

            if (experienceValue >= experienceNedded[(int)currentAge]) {
                canAdd = false;
                AxolotlEvolution.ExpChange -= CheckEvolution;
            }
            else {
                canAdd = true;
              PetInput.TapInput -= TapEvolve;
            }

            // Hay la exp suficiente
            if (currentAge != eAxolotlAge.EGG && experienceValue >= experienceNedded[(int)currentAge]) {
                isExperienceComplete = true;
                evolutionButton.interactable = true;
                evolutionButtonParticles.SetActive(true);
                evolveArrow.SetActive(true);
                CanvasManager.instance.EnableActivitiesUI(false);
            }

        }
    }

    /// <summary>
    /// Same threshold comparison as CheckEvolution, with no side effects.
    /// </summary>
    public bool IsExperienceFull()
    {
        if (experienceValue >= experienceNedded[(int)currentAge])
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Enters tap-to-evolve mode: activities are cancelled, camera and menus are locked, the evolve
    /// animations start and TapEvolve is subscribed, so each later screen tap counts toward the ten
    /// that TapEvolve needs. The evolution loop clip and mixer snapshot started here are replaced
    /// in BFDEvent.
    /// </summary>
    public void SetEvolutionState () {
        isEvolving = true;
        CancelActivities();
        CameraDrag.Locked = true;
        MiniGameMenu.canOpen = false;
        CanvasManager.instance.pearltle.SetActive(false);
        evolutionButton.interactable = false;
        evolutionButtonParticles.SetActive(false);
        evolveArrow.SetActive(false);

        CanvasManager.instance.HideMenuEvo(false);

        evoBacklight.SetActive(true);

        CancelOtherAnimations();
        SpriteController.instance.ChangeAnimationTo("Evolve", true);
        SpriteController.instance.ChangeAnimationTo("Evolve 0", true);

        PetBehaviour.instance.CallCenterAxolotl(null);


        // Every step starts dark; TapEvolve lights one per tap.
        TurnOnDarkEvolveSteps();

        PetInput.TapInput += TapEvolve;

        AudioManager.instance.PlaySound(eSoundClips.evolutionIntro);
      

        evolutionLoopSource.clip = evolutionLoop;
        evolutionLoopSource.Play();

        evolutionSnap.TransitionTo(0.5f);

        // While the first tutorial is unfinished, this shows the tap step and ends the clean
        // activity.
        if (PlayerPrefs.HasKey(TutorialManager.firstTutorialKey) == false) {
            firstTutRef.PlayStep(eTutorialStep.TAP_EVOLUTION);
            CleanBehaviour.instance.Finish();
        }

        if (OnAvatarMode != null) {
            OnAvatarMode.Invoke();
        }

        if (currentAge != eAxolotlAge.ADULT) {
            CameraDrag.Locked = true;
        }
    }

    private void CancelOtherAnimations() {
        SpriteController.instance.ChangeAnimationTo("Sad", false);
        SpriteController.instance.ChangeAnimationTo("Hungry", false);
        HungerTimer.instance.EnableHungerParticles(currentAge, false);
        CleanBehaviour.instance.showerhead.TurnOnDirt(currentAge, false);

    }

    /// <summary>
    /// Raises the age by one and rebuilds the stage. BFDEvent calls it after the transition wait.
    /// It re-subscribes CheckEvolution, which had removed itself once experience was full.
    /// </summary>
    public void EvolveEvent () {

        evolutionButton.interactable = false;
        evolutionButtonParticles.SetActive(false);
        evolveArrow.SetActive(false);

        AxolotlEvolution.ExpChange += CheckEvolution;

        TurnOffEvolveSteps();
        CanvasManager.instance.HideMenuEvo(true);
        // The increment is skipped only when the age index already equals axolotlPrefabs.Length.
        if ((int)currentAge != axolotlPrefabs.Length) {
            currentAge = currentAge + 1;
        }

        // Listeners receive the new age before the prefab is swapped in SetEvolutionStage.
        if (OnEvolution != null) {
            OnEvolution (currentAge);
        }

        SetEvolutionStage ();
        UpdateEvoBar ();


        if (currentAge == eAxolotlAge.BABY) {
            Debug.Log(SerpentPath.GetTotalPath() + "TOTAL BABIES");
            // Sticker offers depend on SerpentPath.GetTotalPath(); at baby age only a total of
            // exactly 3 shows the special deal.
            if (SerpentPath.GetTotalPath() == 3) {
                specialDealSticker.SetActive(true);
            }
        }

        if (currentAge == eAxolotlAge.CHILD) {
            CanvasManager.instance.OpenRateMe(SerpentPath.GetTotalPath());
            PlayerPrefs.SetInt("CanShowXPAD", 1);

        }

        if (currentAge == eAxolotlAge.ADULT) {

            if(SerpentPath.GetTotalPath() >= 1) {
                PlayerPrefs.SetInt("CanShowMEDUSAD", 1);
            }

            // The hat sticker needs an even total of 2 or more (2, 4, 6…), and the eggs sticker
            // below needs an odd total of 3 or more, so both never show on the same evolution.
            if (SerpentPath.GetTotalPath() >= 2 && SerpentPath.GetTotalPath() %2  == 0) {
                specialhatSticker.SetActive(true);
            }


            AxolotlSkinPrefs.SetRandomPatternID();

            // Cambio para que el efecto Sparkles se actualice rapido.
            gameObject.SetActive(false);
            gameObject.SetActive(true);
            if (TutorialManager.OnMainTutorial == false) {

                if (SerpentPath.GetTotalPath() >= 3 && (SerpentPath.GetTotalPath() - 1) % 2 == 0) {
                    specialEggsSticker.SetActive(true);
                    
                }

                CanvasManager.instance.OpenBook(true);
                CanvasManager.instance.OpenAxolog();
            }

        }
        else {
            if (PlayerPrefs.HasKey("FIRST_TUTORIAL_") == false) {
                firstTutRef.PlayStep(eTutorialStep.SHOW_CHILD);
            }
        }

        // Undoes the lock from SetEvolutionState: tapping stops counting, and activities, camera
        // and buttons come back.
        canAdd = true;
        isEvolving = false;
        // The pearltle object shows only once the first-tutorial key exists.
        CanvasManager.instance.pearltle.SetActive(PlayerPrefs.HasKey(TutorialManager.firstTutorialKey));
        PetInput.TapInput -= TapEvolve;
        CanvasManager.instance.EnableActivitiesUI(true);

        CameraDrag.Locked = false;

        CanvasManager.instance.InteractableButtons(true);
        CanvasManager.instance.mainUI.SetActive(true);
        
    }

    void CancelActivities () {
        lovBehRef.FinishEvents();
        hungBehRef.Finish();
        CleanBehaviour.instance.FinishEvents();
    }

    /// <summary>
    /// Fill is progress within the current stage: for EGG it is experience over the first
    /// threshold, otherwise (exp − previous threshold) / (current − previous). For example,
    /// thresholds 5 and 25 at the second age with 15 experience give (15−5)×100 / 20 / 100 = 0.5;
    /// the ×100 and /100 cancel out.
    /// </summary>
    void UpdateEvoBar () {
        evoBarFill.fillAmount = 0;
        evoBarSlider.value = 0;
        float a;
        float b;
        if (currentAge == eAxolotlAge.EGG) {
            a = experienceValue * 100;
            b = experienceNedded[(int)currentAge];
        }
        else {
            a = (experienceValue - experienceNedded[((int)currentAge) - 1]) * 100;
            b = (experienceNedded[(int)currentAge] - experienceNedded[((int)currentAge) - 1]);
        }
        evoBarFill.fillAmount = a / b / 100;
        evoBarSlider.value = a / b / 100;

    }

    eAxolType AxolotlID {
        get { return AxolotlEvolution.GetAxolotlIdentifier(); }
    }

    public void UpdateEvoColor (eSticker type) {
        int colorID = 0;
    }
        



    public void CallColorBreak () {

        evoStrongestAnimator.SetInteger("CrackCount",0);
        evoStrongestAnimator.SetTrigger("Loss");
    }

    public void UpdateCurrentSticker () {
        evoStrongestBackImage.sprite = Skinner.instance.GetCurrentAxolotl().emojiBack;
        evoStrongestImage.sprite = Skinner.instance.GetCurrentAxolotl().emoji;
        evoStrongestImage.color = Skinner.instance.GetCurrentAxolotl().bodyColor;
    }

    /// <summary>
    /// Applies per-age setup after an age change. At egg age it hides the main UI, stops movement,
    /// sets isEvolving and subscribes TapEvolveBaby so taps feed experience. Baby age removes that
    /// handler and re-arms ableToAnimEvo. FREE only sets freedomReady and disables buttons, with no
    /// prefab swap.
    /// </summary>
    public void SetEvolutionStage () {
        MiniGameMenu.canOpen = true;
        switch (currentAge) {
            case eAxolotlAge.EGG:
                EnablePrefab (currentAge);
                CanvasManager.instance.InteractableButtons(false);
                timesTapped = 0;
                CanvasManager.instance.mainUI.SetActive(false);
                CanvasManager.instance.EnableActivitiesUI(false);
                PetBehaviour.instance.StopMoving();
                isEvolving = true;
                PetInput.TapInput += TapEvolveBaby;

                break;
            case eAxolotlAge.BABY:
                 EnablePrefab (currentAge);
                 timesTapped = 0;
                hasBabyActionSubscribed = false;

                PetInput.TapInput -= TapEvolveBaby;
                ableToAnimEvo = false;


                        break;
            case eAxolotlAge.CHILD:
            EnablePrefab(currentAge);
            timesTapped = 0;
            CanvasManager.instance.InteractableButtons(true);
                break;
            case eAxolotlAge.ADULT:
            EnablePrefab(currentAge);
            timesTapped = 0;
            CanvasManager.instance.InteractableButtons(true);
                break;
        case eAxolotlAge.FREE:
            Debug.Log("TIME TO FREE AXOLOTL");
            freedomReady = true;
            CanvasManager.instance.InteractableButtons(false);
            break;
        }
    }


    /// <summary>
    /// Starts a new pet at egg age, with experience and stats reset and a new identifier. A race
    /// stored under ForcedNewRace is used once and then deleted; otherwise a random identifier is
    /// chosen. The pet is placed 2 units above the screen centre, 4.7 past the near clip plane.
    /// </summary>
    public void SetBabyStage () {

        currentAge = eAxolotlAge.EGG;

        HatsDataManager.RemoveCurrentHat(0);

        if (PlayerPrefs.HasKey("ForcedNewRace")) {
            int forcedRace = PlayerPrefs.GetInt("ForcedNewRace");
            PlayerPrefs.DeleteKey("ForcedNewRace");
            AxolotlEvolution.ForceNewRace((eRaces)forcedRace);
        }
        else {
            AxolotlEvolution.SetRamdomAxolotlIdentifier();
        }


        EnablePrefab(currentAge);
        AxolotlEvolution.SetExp(0);
        AxolotlEvolution.SetAge(eAxolotlAge.EGG);
        AxolotlStats.ResetAllStats();
        CanvasManager.instance.InteractableButtons(false);

        if (hasBabyActionSubscribed == false) {
            PetInput.TapInput -= TapEvolve;
            PetInput.TapInput += TapEvolveBaby;
            hasBabyActionSubscribed = true;
        }

        timesTapped = 0;

        TurnOnDarkEvolveSteps();

        Vector3 screenCenter = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, Camera.main.nearClipPlane + 4.7f));
        transform.position = new Vector3(screenCenter.x, screenCenter.y + 2f, screenCenter.z);
    }

    /// <summary>
    /// Shows only the prefab for the given age. The parent is disabled and re-enabled around moving
    /// the prefab to sibling index 0. The egg also takes its sprite and material from the current
    /// skin. Only x and y follow bfdCenterTransform; z is kept.
    /// </summary>
    void EnablePrefab(eAxolotlAge currAge)
    {
        DisableAllPrefabs();
        axolotlPrefabs[(int)currAge].transform.parent.gameObject.SetActive(false);
        axolotlPrefabs[(int)currAge].transform.SetSiblingIndex(0);
        axolotlPrefabs[(int)currAge].transform.parent.gameObject.SetActive(true);
        axolotlPrefabs[(int) currAge].SetActive (true);

        if (currAge == eAxolotlAge.EGG) {
            Debug.Log(Skinner.instance.GetCurrentAxolotl());


            EggRenderer.sprite = Skinner.instance.GetCurrentAxolotl().egg;
            EggRenderer.material = Skinner.instance.GetCurrentAxolotl().colorMaterial;
        }

        gameObject.transform.position = new Vector3(bfdCenterTransform.position.x, bfdCenterTransform.position.y, gameObject.transform.position.z);
    }

    void DisableAllPrefabs()
    {
        evoBarFill.fillAmount = 0;
        for (int i = 0; i < axolotlPrefabs.Length; i++)
        {
            axolotlPrefabs[i].SetActive(false);
        }
    }

    void Update () {
    }

    /// <summary>
    /// Each egg-stage tap plays the next step sound, lights one step and adds 0.5 experience. Every
    /// threshold set starts at 5, so the tenth tap (10 × 0.5 = 5) starts WaitForBFD and sets
    /// ableToAnimEvo, after which taps do nothing.
    /// </summary>
    private void TapEvolveBaby(UnityEngine.EventSystems.PointerEventData data) {
        if (ableToAnimEvo == false) {
            var stepindex = (int)eSoundClips.evoStepTap1 + timesTapped;
            
         
            AudioManager.instance.PlaySound((eSoundClips) ((int)eSoundClips.evoStepTap1 + timesTapped));

            MiniGameMenu.canOpen = false;
            evolutionButton.interactable = false;
            evolutionButtonParticles.SetActive(false);
            evolveArrow.SetActive(false);

           Vector3 worldPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane + 5f));
             ParticleEmitterController.instance.EmmitAtPosition (ParticleEmitterController.eParticleType.EggTap, worldPos, 1, true);
            SpriteController.instance.ChangeAnimationTo("Egg Tap");
            AxolotlEvolution.AddExp (0.5f);

            // The bound check stops lighting steps once taps outnumber them while experience is
            // still short.
            if (timesTapped < evolutionSteps.Length) {
                evolutionSteps[timesTapped].SetActive(true);
                evolutionStepsDark[timesTapped].SetActive(false);
            }

            timesTapped++;

            if (experienceValue >= experienceNedded[(int)currentAge]) {
                StartCoroutine(WaitForBFD());
                evolutionSnap.TransitionTo(0.5f);
                evoBacklight.SetActive(false);
                ableToAnimEvo = true;
                TurnOffDarkEvolveSteps();
            }
        }
    }

    /// <summary>
    /// Tap handler for non-egg stages, subscribed in SetEvolutionState. It adds no experience, so
    /// the tap count alone starts the transition. timesTapped is raised before the steps are lit,
    /// which is why the index is timesTapped-1.
    /// </summary>
    private void TapEvolve (UnityEngine.EventSystems.PointerEventData data) {


        var stepindex = (int)eSoundClips.evoStepTap1 + timesTapped;

  

        AudioManager.instance.PlaySound((eSoundClips)((int)eSoundClips.evoStepTap1 + timesTapped));


        MiniGameMenu.canOpen = false;


        timesTapped++;

        Vector3 worldPos = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane + 4.6f));
        ParticleEmitterController.instance.EmmitAtPosition (ParticleEmitterController.eParticleType.EggTap, worldPos, 1, true);


        if (timesTapped <= evolutionSteps.Length) {
            evolutionSteps[timesTapped-1].SetActive(true);
            evolutionStepsDark[timesTapped-1].SetActive(false);
        }

        // The exact match on 10 starts the transition only once; later taps pass this check by.
        if (timesTapped == 10) {
            StartCoroutine(WaitForBFD());
            if (PlayerPrefs.HasKey(TutorialManager.firstTutorialKey) == false) {
                FirstTutorial.instance.PlayStep(eTutorialStep.DISABLE_TAP_TUTORIAL);
            }
        }
    }

    public IEnumerator WaitForBFD () {
        yield return new WaitForSeconds(0.1F);
        StartCoroutine (BFDEvent ());
    }

    void TurnOffEvolveSteps () {
        for (int i = 0; i < evolutionSteps.Length; i++) {
            evolutionSteps[i].SetActive(false);
        }
    }


    void TurnOnDarkEvolveSteps() {
        for (int i = 0; i < evolutionStepsDark.Length; i++) {
            evolutionStepsDark[i].SetActive(true);
        }
    }


    void TurnOffDarkEvolveSteps() {
        for (int i = 0; i < evolutionStepsDark.Length; i++) {
            evolutionStepsDark[i].SetActive (false);
        }
    }




    //Se puede acotar que el objetivo principal es llevar el axolotl de un prefab a otro, una vez todo el proceso termine, el axolotl evolucionó.
    
    private IEnumerator BFDEvent()
    {
       
        //Send achivements to Analytics
        Analytics.CustomEvent(currentAge + "" + SerpentPath.GetTotalPath());
        // Below adult age, this unlocks the adult colour when leaving child age and shows BFD
        // centred on screen with the progress bar for the current age. It then waits 1 s, triggers
        // the transition animation, waits 1.3 s, swaps to the BFD loop and calls EvolveEvent
        // before recentring the pet. At adult age it shows releaseObj and turns off the steps
        // instead.
        evoBacklight.SetActive(false);
        SpriteController.instance.ChangeAnimationTo("Evolve", false); 

        SpriteController.instance.ChangeAnimationTo("Evolve 0", false);

        if (currentAge != eAxolotlAge.ADULT) {
            CameraDrag.Locked = true;

            if(currentAge == eAxolotlAge.CHILD) {
                ColorDataController.UnlockAdultColor(AxolotlEvolution.GetAxolotlIdentifier());
            }

            BFD.SetActive(true);
            bfdBackground.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, Camera.main.nearClipPlane + 4.5f));

            ProgressBar();

            yield return new WaitForSeconds (1f);


            animTransition.SetTrigger("Enter");

            yield return new WaitForSeconds (1.3f);


            evolutionLoopSource.clip = bfdLoop;
            evolutionLoopSource.Play();

            EvolveEvent();
            



            Vector3 centerAxolotl = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, Camera.main.nearClipPlane + 4.7f));

            // currentAge here is the age after EvolveEvent, so the 2.5 offset applies right after
            // a child becomes an adult.
            if(currentAge == eAxolotlAge.ADULT) {
                transform.position = new Vector3(centerAxolotl.x, centerAxolotl.y + 2.5f, centerAxolotl.z);
            }
            else {
                transform.position = new Vector3(centerAxolotl.x, centerAxolotl.y + 2f , centerAxolotl.z);
            }
            Debug.Log(centerAxolotl.z);
        }
        else {
            closedBookSnap.TransitionTo(0.5f);
            TurnOffEvolveSteps();
            CameraDrag.Locked = true;
            releaseObj.SetActive(true);
            canAdd = true;

        }

       

    }

    

    /// <summary>
    /// Every face image takes the current body colour.
    /// </summary>
    private void ProgressBar() {
        UpdateFillProgressBar();
            for (int i = 0; i < axolotlfaceProgressBar.Length; i++) {
              axolotlfaceProgressBar[i].color = Skinner.instance.GetCurrentAxolotl().bodyColor;
          }
    }

    /// <summary>
    /// Each age has a fixed fraction; FREE leaves the bar unchanged.
    /// </summary>
    private void UpdateFillProgressBar()
    {
        switch (currentAge){
            case eAxolotlAge.EGG:
                progressBar.fillAmount = 0.185f;
                Debug.Log("EGG");
                break;
            case eAxolotlAge.BABY:
                progressBar.fillAmount = 0.455f;
                Debug.Log("BABY");
                break;
            case eAxolotlAge.CHILD:
                progressBar.fillAmount = 0.722f;
                Debug.Log("CHILD");
                break;
            case eAxolotlAge.ADULT:
                progressBar.fillAmount = 1f;
                Debug.Log("ADULT");

                break;

        }
    }



}
