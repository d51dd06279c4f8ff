/*
 * Runs a memory dance minigame in endless rounds. Each round hides the main UI and draws
 * stepNumber random directions. A coroutine then shows them one per second as rotated arrows with
 * pet dance animations and sounds, and subscribes CheckInputDirection to the input manager's swipe
 * event. Each swipe is graded against the next step, and after the last one the handler
 * unsubscribes and StartGame deals a new round. Correct swipes feed a streak bar that pays a coin
 * sticker every fifth hit, and disabling the object restores the UI and drops the subscription.
 */
using System.Collections;
using System.Collections.Generic;
using Google2u;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using rowIds = Google2u.Game.rowIds;

public class MemoryDanceGame : MonoBehaviour
{
    public RectTransform[] arrowImages;

    public Image[] arrowFillImages;

    /// <summary>
    /// arrowImages needs at least stepNumber entries, and arrowFillImages at least as many as
    /// arrowImages.
    /// </summary>
    public List<eDirections> currentRound;

    /// <summary>
    /// Streak count, static so it carries over between rounds and instances of the game.
    /// </summary>
    private static int itt;

    public int stepNumber;

    public TextMeshProUGUI swipeText;
    private Animator textAnimator;
    public InputManager inpManagerRef;

    public Color rightColor;

    public Color wrongColor;

    public Sprite wrongSprite;
    public Sprite rightSprite;

    /// <summary>
    /// Remembers that the ad popup was hidden on setup so EndGame shows it again.
    /// </summary>
    private bool adReset;
    private int round;

    public Image fill;

    public enum eDirections
    {
        Up,
        Right,
        Down,
        Left
    }

    void OnEnable()
    {
        if (textAnimator == null)
        {
            textAnimator = swipeText.GetComponent<Animator>();
        }

        StartGame();
    }

    void StartGame()
    {
        SetGameSpace();
        SetRound();
        StartCoroutine(StartDanceArrows());
    }

    private void SetGameSpace()
    {
        

        CanvasManager.instance.bookButton.SetActive(false);
        CanvasManager.instance.LowerButtons.SetActive(false);
        if (CanvasManager.instance.adPopUp.activeInHierarchy)
        {
            CanvasManager.instance.DissapearAdPopup(Vector3.zero);
            adReset = true;
        }

        PetBehaviour.instance.CallCenterAxolotl(null);
        MiniGameMenu.canOpen = false;
        CameraDrag.Locked = true;
    }

    private void SetRound()
    {
        currentRound.Clear();
        round = 0;
        
        SetCurrentRoundDirections();
    }

    void SetCurrentRoundDirections()
    {
        for (int itt = 0; itt < stepNumber; itt++)
        {
            // GetNames has four entries, so rnd is 0 to 3, one per eDirections value.
            int rnd = Random.Range(0, System.Enum.GetNames(typeof(eDirections)).Length);
            currentRound.Add((eDirections)rnd);
        }
    }

    IEnumerator StartDanceArrows()
    {
        yield return new WaitForSeconds(.5f);

        // Hides every arrow and resets all fill sprites to rightSprite, clearing marks left by the
        // last round's grading.
        for (int itt = 0; itt < arrowImages.Length; itt++)
        {
            arrowImages[itt].gameObject.SetActive(false);
            arrowFillImages[itt].sprite = rightSprite;
        }

        textAnimator.SetTrigger("Enter");
        swipeText.UpdateText(LanguageWizard.GetGameText(rowIds.Minigame_Remember), 0);
        yield return new WaitForSeconds(1.55f);
        textAnimator.SetTrigger("Exit");

        for (int itt = 0; itt < currentRound.Count; itt++)
        {

            arrowImages[itt].gameObject.SetActive(true);
            // The pet animation name is built from the enum name, for example DanceLeft.
            SpriteController.instance.ChangeAnimationTo("Dance" + currentRound[itt]);
            // Arrow art points up at 0 degrees; Left is 90, Down 180 and Right 270 around z, since
            // positive z angles turn counter-clockwise.
            switch (currentRound[itt])
            {
                case eDirections.Down:
                    arrowImages[itt].localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
                    AudioManager.instance.PlaySound(eSoundClips.danceGameDown);
                    break;
                case eDirections.Left:
                    arrowImages[itt].localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
                    AudioManager.instance.PlaySound(eSoundClips.danceGameLeft);
                    break;
                case eDirections.Right:
                    arrowImages[itt].localRotation = Quaternion.Euler(new Vector3(0, 0, 270));
                    AudioManager.instance.PlaySound(eSoundClips.danceGameRight);
                    break;
                case eDirections.Up:
                    arrowImages[itt].localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                    AudioManager.instance.PlaySound(eSoundClips.danceGameUp);
                    break;
            }

            yield return new WaitForSeconds(1);
        }

        yield return new WaitForSeconds(1.5f);

        for (int itt = 0; itt < currentRound.Count; itt++)
        {
            arrowImages[itt].gameObject.SetActive(false);
        }

        textAnimator.SetTrigger("Enter");
        swipeText.UpdateText(LanguageWizard.GetGameText(rowIds.Minigame_Swipe), 0);
        yield return new WaitForSeconds(1);
        textAnimator.SetTrigger("Exit");
        // Input is only listened to after the whole sequence has been shown, so earlier swipes are
        // not graded.
        inpManagerRef.fourDirections += CheckInputDirection;
    }

    void CheckInputDirection(eSwipeDirection value)
    {
        if (round < currentRound.Count)
        {
            StopCoroutine(StartDanceArrows());
            arrowImages[round].gameObject.SetActive(true);
            // Directions are compared by enum name, so an eSwipeDirection matches when its name
            // equals the eDirections name, such as Left with Left.
            if (value.ToString() == currentRound[round].ToString())
            {
                arrowFillImages[round].sprite = rightSprite;
                SpriteController.instance.ChangeAnimationTo("Celebrate");
                AddStreak();

                switch (value)
                {
                    case eSwipeDirection.Down:
                        AudioManager.instance.PlaySound(eSoundClips.danceGameDown);
                        break;
                    case eSwipeDirection.Left:
                        AudioManager.instance.PlaySound(eSoundClips.danceGameLeft);
                        break;
                    case eSwipeDirection.Right:
                        AudioManager.instance.PlaySound(eSoundClips.danceGameRight);
                        break;
                    case eSwipeDirection.Up:
                        AudioManager.instance.PlaySound(eSoundClips.danceGameUp);
                        break;
                }
            }
            else
            {
                arrowFillImages[round].sprite = wrongSprite;
                SpriteController.instance.ChangeAnimationTo("Shock");
                // A wrong step shows its arrow pointing up with the wrong sprite instead of the
                // expected direction.
                arrowImages[round].localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                AudioManager.instance.PlaySound(eSoundClips.minigameError);
            }

            round++;
            if (round >= currentRound.Count)
            {
                // Unsubscribing before StartGame keeps a single subscription, since the new
                // round's coroutine subscribes again at its end.
                inpManagerRef.fourDirections -= CheckInputDirection;
                StartGame();
            }
        }
    }

    private void AddStreak()
    {
        // Same steps as the bubble game's bar: fill .16, .368, .577 and .784 for the first four
        // hits, then a reset, a coin sticker and 0.
        if (itt >= 4)
        {
            itt = 0;
            fill.fillAmount = 0;
            Inventory.SpawnCoinSticker();
            UpdateBar(5);
        }
        else
        {
            UpdateBar(itt);
            itt++;
        }
    }

    void UpdateBar(int value)
    {
        switch (value)
        {
            case 0:
                fill.fillAmount = .16f;
                break;
            case 1:
                fill.fillAmount = .368f;
                break;
            case 2:
                fill.fillAmount = .577f;
                break;
            case 3:
                fill.fillAmount = .784f;
                break;
            case 4:
                fill.fillAmount = 1;
                break;
            default:
                fill.fillAmount = 0;
                break;
        }
    }


    void EndGame()
    {
        if (adReset)
            CanvasManager.instance.DissapearAdPopup(Vector3.one);
        CanvasManager.instance.bookButton.SetActive(true);
        CanvasManager.instance.LowerButtons.SetActive(true);
        adReset = false;
        MiniGameMenu.canOpen = true;
        CameraDrag.Locked = false;
        // Removing a handler that is not subscribed has no effect, so EndGame works whether or not
        // input was listening yet.
        inpManagerRef.fourDirections -= CheckInputDirection;
        // Stops the arrow sequence if the object is disabled while it plays.
        StopAllCoroutines();
    }

    void OnDisable()
    {
        EndGame();
    }
}
