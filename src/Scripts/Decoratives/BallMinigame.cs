/*
 * Runs a lane-catching minigame in which items are launched from shootingPivot toward one of the
 * finalPositions lanes. Tapping the left or right half of the screen shifts the catcher, and the
 * pet, by one lane. The static lineID is the catcher's lane and lastEat is the time of the last
 * catch; BallMinigame_CatchItem reads the first and writes the second. Enabling resets state and
 * starts Run; disabling hides the basket and unlocks camera dragging.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallMinigame : MonoBehaviour
{
    public AnimationCurve moveCurve;

    public static int lineID;
    public float minItemTime;
    public float maxItemTime;
    public BallMinigame_CatchItem[] items;

    int lastItem = 0;
    IEnumerator runMinigame;
    public Transform shootingPivot;
    public Transform[] finalPositions;
    public Transform catcher;
    public GameObject basket;
    bool canplay = false;
    int spriteID = 0;
    /// <summary>
    /// Set to -5 on enable so Time.time, which starts at zero, is already past the half-second eat
    /// window.
    /// </summary>
    public static float lastEat = 0;

    void OnEnable()
    {
        lastItem = 0;
        // The catcher begins in lane 1 each time the minigame is enabled.
        lineID = 1;
        lastEat = -5;
        for (int i = 0; i < items.Length; i++)
        {
            items[i].gameObject.SetActive(false);
        }

        // Stops a previous Run before starting a new one, so only one spawner loop runs.
        if (runMinigame != null)
            StopCoroutine(runMinigame);
        runMinigame = Run();
        StartCoroutine(runMinigame);

        basket.SetActive(true);
    }

    void OnDisable()
    {
        basket.SetActive(false);
        CameraDrag.Locked = false;

    }

    IEnumerator Run()
    {
        canplay = false;
        yield return new WaitForSeconds(1);
        CameraDrag.Locked = true;
        // Places the minigame half a unit right of the pet, keeping its own y and z.
        gameObject.transform.position = new Vector3(PetBehaviour.instance.gameObject.transform.position.x + .5f, gameObject.transform.position.y, gameObject.transform.position.z);
        canplay = true;

        while (true)
        {
            int randomLane = Random.Range(0, finalPositions.Length);
            // Never targets the catcher's current lane: a match is shifted to the next lane,
            // wrapping. With three lanes and lineID 2, a roll of 2 becomes 3 % 3 = 0.
            if (randomLane == lineID)
            {
                //Moves the randomLane.
                randomLane += 1;
                randomLane = randomLane % finalPositions.Length;
            }
            // Items are reused round-robin; with four items, the fifth launch reclaims items[0]
            // even if it is still flying.
            items[lastItem % items.Length].Clean(shootingPivot.position, finalPositions[randomLane].position, randomLane);
            lastItem++;
            // Waits half a second less than the sampled interval.
            yield return new WaitForSeconds(Random.Range(minItemTime, maxItemTime) - .5f);
        }
    }

    void Update()
    {
        if (!canplay)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Taps on the left half move one lane left, and all other taps move one lane right.
            if (Input.mousePosition.x < Screen.width / 2)
            {
                Move(-1);
            }
            else
            {
                Move(1);
            }
        }
        // The sprite index is 2 for half a second after a catch; otherwise it alternates 0 and 1
        // every quarter second. At Time.time 1.3, (int)5.2 % 2 = 1.
        if (lastEat + 0.5f > Time.time)
        {
            if (spriteID != 2)
            {
                spriteID = 2;
            }
        }
        else if (spriteID != (int)(Time.time * 4) % 2)
        {
            spriteID = (int)(Time.time * 4) % 2;
        }
    }

    void Move(int value)
    {
        // Edge checks for lanes 0 and 2 return early, and the clamp below also bounds lineID to
        // the last lane.
        if (lineID == 2 && value > 0)
        {
            return;
        }
        else if (lineID == 0 && value < 0)
        {
            return;
        }
        lineID += value;
        lineID = Mathf.Clamp(lineID, 0, finalPositions.Length - 1);

        // Cancels an unfinished move so a new tap replaces it.
        if (MoveTo != null)
            StopCoroutine(MoveTo);
        MoveTo = MoveNow(finalPositions[lineID].position.x);
        StartCoroutine(MoveTo);
    }

    IEnumerator MoveNow(float endX)
    {

        float startingX = catcher.position.x;
        float differenceX = endX - startingX;
        float length = 0;
        // Snaps the catcher straight to the lane's x at y 0 on the pet's z, then asks the pet to
        // move there.
        catcher.position = new Vector3(endX, 0, PetBehaviour.instance.transform.position.z);
        PetBehaviour.instance.CallTargetMovement(catcher.position, 0.1f);
        yield return null;
    }

    IEnumerator MoveTo;
}
