/*
 * A coin that alternates between hidden off-screen and shown at a random spot. HideCoin parks it
 * 100 units beyond the top-left corner for 10 to 20 seconds, then MoveToRandomPosition shows it
 * for timeShown seconds before hiding it again. Touching the player adds 5 to the saved money
 * count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Coin : MonoBehaviour
{
    private bool isHidden;

    public float padding = 0.4f;

    public float minTimeHidden = 10f, maxTimeHidden = 20f;

    public float timeShown = 8f;

    // Start is called before the first frame update
    void Start()
    {
        isHidden = false;
        StartCoroutine(HideCoin());
    }


    IEnumerator MoveToRandomPosition()
    {

        float x = Random.Range(InputManager.topLeftCorner.x + padding, InputManager.botRightCorner.x - padding);
        float y = Random.Range(InputManager.topLeftCorner.y - padding, InputManager.botRightCorner.y + padding);
        transform.position = new Vector3(x, y, 0);
        isHidden = false;

        yield return new WaitForSeconds(timeShown);
        // If the coin was collected while shown, HideCoin is already running and isHidden is true,
        // so a second hide is not started.
        if (!isHidden)
        {
            StartCoroutine(HideCoin());
        }
        
    }

    public IEnumerator HideCoin()
    {
        isHidden = true;
        transform.position = new Vector3(InputManager.topLeftCorner.x - 100, InputManager.topLeftCorner.y - 100, 1);


        yield return new WaitForSeconds(Random.Range(minTimeHidden, maxTimeHidden));
        StartCoroutine(MoveToRandomPosition());
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            PlayerPrefs.SetInt("MONEY_AMMOUNT_", PlayerPrefs.GetInt("MONEY_AMMOUNT_") + 5);
        }
    }
}
