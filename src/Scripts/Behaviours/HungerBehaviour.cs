/*
 * Runs the feeding activity. Trigger ends the other activities once the first tutorial is done,
 * fires onTriggerHungerEvent, centres the pet and refuses food when the FOOD stat is 100 or more.
 * Finish re-enables the activities UI and holds the mini-game menu for another second. It then
 * either fires onFinishHungerEvent and hides the food menu, or during the main tutorial shows the
 * food objects again.
 */
using UnityEngine;
using UnityEngine.Events;

//EN ESTE SCRIPT SE CARGAN LOS EVENTOS AL HACER TAP EN ALGUN OBJETO RELACIONADO CON HUNGERBEHAVIOUR
//SE PUEDE AQUI HACER UNA REVISION TOTAL DE COMO OPERA ESTE EVENTO. 
public class HungerBehaviour : MonoBehaviour {

    public static HungerBehaviour instance;

    static public float hungerValue {
        get { return AxolotlStats.GetStat(eAxolotlStat.FOOD); }
        set { AxolotlStats.SetStat(eAxolotlStat.FOOD, value); }
    }

    public GameObject menu;
    public UnityEvent onTriggerHungerEvent;
    public UnityEvent onFinishHungerEvent;

    public GameObject[] foods;

    public GameObject food;

    /// <summary>
    /// Works as a toggle: an open menu goes through Finish, which hides CanvasManager's food menu
    /// rather than deactivating the passed one.
    /// </summary>
    public void EnableUI (GameObject menu) {

        if (menu.activeInHierarchy) {
            Finish();
        }
        else {
            menu.SetActive(true);
        }

    }

    void Start () {
        // Only the first instance to run Start is kept.
        if (instance == null) {
            instance = this;
        }
    }

    public void Trigger () {


        MiniGameMenu.canOpen = false;


        if (PlayerPrefs.HasKey(TutorialManager.firstTutorialKey) == true) {
            LoveBehaviour.instance.Finish();
            CleanBehaviour.instance.Finish();
        }

        if (onTriggerHungerEvent != null) {
            onTriggerHungerEvent.Invoke();
        }

        if (TutorialManager.OnMainTutorial) {
            FirstTutorial.instance.tutorialHand.SetActive(false);
            FirstTutorial.instance.foodHand.SetActive(true);

            // During the main tutorial the food objects stay hidden until Finish restores them.
            for (int i = 0; i < foods.Length; i++) {
                foods[i].SetActive(false);
            }
        }

        CanvasManager.instance.EnableActivitiesUI(false);
        PetBehaviour.instance.CallCenterAxolotl (null);

        if (hungerValue >= 100) {
            SpriteController.instance.ChangeAnimationTo("No");
            // Random.Range with ints excludes its upper bound, so the +1 lets no2 be picked.
            AudioManager.instance.PlaySound((eSoundClips)Random.Range((int)eSoundClips.no1, (int)eSoundClips.no2 + 1));
        }

    }

    public void Finish () {
        MiniGameMenu.lastTick = Time.time + 1f;
        CanvasManager.instance.EnableActivitiesUI(true);
        MiniGameMenu.canOpen = true;

        if (TutorialManager.OnMainTutorial == false) {
            if (onFinishHungerEvent != null) {
                onFinishHungerEvent.Invoke();
            }

            CanvasManager.instance.foodMenu.SetActive(false);
        }
        else {
            for (int i = 0; i < foods.Length; i++) {
                foods[i].SetActive(true);
            }
        }

    }

}
