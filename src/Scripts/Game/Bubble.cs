/*
 * Rising bubble in a tapping minigame: it climbs each frame and respawns below once past y 10. A
 * tap freezes it and sends the pet over with TappingBubbles as the callback, which plays the pop
 * and moves a streak bar shared by all bubbles. Normal bubbles pay a coin sticker every fifth pop,
 * and bombs empty the bar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class Bubble : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Streak counter shared by every bubble, so pops on different bubbles add up; bombs reset it
    /// to 0.
    /// </summary>
    static int itt = 0;

    public bool isBomb;

    public static List<Bubble> bubblesList = new List<Bubble>();

    public UnityEngine.Sprite[] bubbles;

    public Sprite popSprite;
    public Sprite bombSprite;

    public float minSpeed = 0.1f, maxSpeed = 0.3f, minDelay = 1, maxDelay = 9;
    private float speed = 0.2f;
    private float padding = 0.4f;

    public UnityEngine.UI.Image fill;

    private bool canMove = true;

    private void Start()
    {
        bubblesList.Add(this);
        Debug.Log(bubblesList.Count);
    }

    private void OnDestroy()
    {
        bubblesList.Remove(this);
    }

    private void OnEnable()
    {
        InputManager.InitializeCorners();
        ResetPositionAndColor();
    }

    private void Update()
    {
        // canMove is cleared on tap and only set again by ResetPositionAndColor, so a popped
        // bubble stays still until it is re-enabled.
        if (canMove)
        {
            transform.Translate(new Vector3(0, speed, 0));
            if (transform.position.y > 10)
            {
                ResetPositionAndColor();

            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // A hair below the bubble, at the pet's own z.
        Vector3 bubblePosition = new Vector3(this.transform.position.x, this.transform.position.y - .0001f, PetBehaviour.instance.gameObject.transform.position.z);

        PopParticles();
        canMove = false;
        PetBehaviour.instance.CallTargetMovement(bubblePosition, 0.03f, TappingBubbles);
        if (!isBomb)
        {
            // Integer Range excludes its max, so one of the first three eSoundClips values is
            // played.
            int rnd = UnityEngine.Random.Range(0, 3);
            AudioManager.instance.PlaySound((eSoundClips)rnd);
        }

        else
        {
            AudioManager.instance.PlaySound(eSoundClips.minigameError);
        }


    }

    void TappingBubbles()
    {
        GetComponent<Animator>().SetTrigger("Pop");
        if (!isBomb)
        {
            SpriteController.instance.ChangeAnimationTo("Bubble Pop");

            // From itt 0 the fill steps through .16, .368, .577 and .784; the fifth pop resets
            // itt, spawns a coin sticker, and UpdateBar(5) falls to the default of 0.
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
        else
        {
            SpriteController.instance.ChangeAnimationTo("Shock");
            itt = 0;
            fill.fillAmount = itt;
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


    public void PopParticles()
    {
    }

    void ResetPositionAndColor()
    {
        canMove = true;
        int imageNum = UnityEngine.Random.Range(0, bubbles.Length);
        if (!isBomb)
        {
            GetComponent<SpriteRenderer>().sprite = bubbles[imageNum];
        }

        else
        {
            GetComponent<SpriteRenderer>().sprite = bombSprite;
        }
        speed = UnityEngine.Random.Range(minSpeed, maxSpeed);
        float xPosition = UnityEngine.Random.Range(-3.5f, 3.5f);
        // Height is -8 minus a random delay: with the defaults 1 and 9 the start is between -17
        // and -9, and lower starts need longer to rise.
        transform.localPosition = new Vector3(xPosition, -8 - UnityEngine.Random.Range(minDelay, maxDelay), -6);
    }

    public void ChangePopSprite()
    {
        GetComponent<SpriteRenderer>().sprite = popSprite;
    }
}
