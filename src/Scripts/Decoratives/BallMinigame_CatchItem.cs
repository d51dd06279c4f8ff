/*
 * Moves one launched item along curves and detects when the catcher's lane catches it. Clean
 * re-arms a pooled item with its start, end and lane. Update places it each frame by scaling the
 * start-to-end offset with xCurve and yCurve over speed seconds. A catch hides the item, stamps
 * BallMinigame.lastEat and advances a counter shared by every item. That counter fills a bar,
 * shows caught balls in the basket and spawns a coin sticker every fifth catch.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallMinigame_CatchItem : MonoBehaviour
{

    /// <summary>
    /// Flight duration in seconds; elapsed time divided by it gives the curve input from 0 to 1.
    /// </summary>
    public float speed = 3;
    bool hit = false;

    public AnimationCurve yCurve;
    public AnimationCurve xCurve;
    float startTime;
    Vector3 startPos;

    Vector3 endPos;

    Vector3 difference;

    int lineID = 0;

    public Image fill;
    public GameObject[] basketBalls;

    public void Clean(Vector3 positionStart, Vector3 positionEnd, int lineItem = 0)
    {
        transform.position = positionStart;
        gameObject.SetActive(true);
        hit = false;
        startPos = positionStart;
        endPos = positionEnd;
        difference = positionEnd - positionStart;
        startTime = Time.time;
        lineID = lineItem;
    }

    void Update()
    {
        // z stays at startPos.z; only x and y follow the curves.
        transform.position = startPos + new Vector3(difference.x * xCurve.Evaluate((Time.time - startTime) / speed), difference.y * yCurve.Evaluate((Time.time - startTime) / speed), 0);
        // The item is hidden once its flight time is over, whether it was caught or not.
        if (Time.time - startTime >= speed)
        {
            gameObject.SetActive(false);
        }
        if (lineID == BallMinigame.lineID)
        {
            // Counts as caught only while y is strictly between -6 and -5 and the item is in the
            // catcher's lane.
            if (transform.position.y > -6)
            {
                if (transform.position.y < -5)
                {
                    gameObject.SetActive(false);
                    BallMinigame.lastEat = Time.time;
                    TappingBubbles();
                    transform.position = endPos;
                }
            }
        }
    }

    /// <summary>
    /// Static, so catch progress is shared by all items and survives re-enabling the minigame.
    /// </summary>
    static int itt = 0;
    void TappingBubbles()
    {
        SpriteController.instance.ChangeAnimationTo("Bubble Pop");
        AudioManager.instance.PlaySound((eSoundClips)Random.Range((int)eSoundClips.WIN1, (int)eSoundClips.WIN3 + 1));
        // Catches 1 to 4 fill the bar and advance itt; the fifth finds itt at 4, empties the bar
        // and spawns a sticker. For example, the third catch sees itt 2, sets the bar to 0.577 and
        // leaves itt at 3.
        if (itt >= 4)
        {
            itt = 0;
            fill.fillAmount = 0;
            Inventory.SpawnCoinSticker();

        }
        else
        {
            UpdateBar(itt);
            itt++;
        }

        for (int i = 0; i < basketBalls.Length; i++)
        {
            // Only the newest basket ball, index itt - 1, takes the caught item's sprite. Balls
            // below itt are shown and the rest hidden, so after a reset all of them are hidden.
            if (i == itt - 1)
            {
                basketBalls[i].GetComponent<SpriteRenderer>().sprite = GetComponentInChildren<SpriteRenderer>(true).sprite;
            }
            basketBalls[i].SetActive(itt > i);
        }
    }

    void UpdateBar(int value)
    {
        switch (value)
        {
            default:
                fill.fillAmount = 0;
                break;
            case 0:
                fill.fillAmount = 0.16f;
                break;
            case 1:
                fill.fillAmount = 0.368f;
                break;
            case 2:
                fill.fillAmount = 0.577f;
                break;
            case 3:
                fill.fillAmount = 0.784f;
                break;
            case 4:
                fill.fillAmount = 1;
                break;
        }
    }
}
