/*
 * Steers the snake minigame player. While mode is on and the player is not hurt, it moves forward
 * along its local up axis each frame, turns while the input manager's hold-left or hold-right
 * events fire, and wraps across screen edges. Triggers decide the outcome of each touch:
 * collectibles relocate and add fun, hazards are removed and spin the player out of control, and
 * coins are sent into hiding.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SnakePlayer : MonoBehaviour
{
    public InputManager input;
    public float maxSpeed = 1f;
    public float maxRot = 90f;

    public bool mode = false;

    private Vector3 topLeftCorner;
    private Vector3 botRightCorner;

    private float width, height, radius;

    private float angleDelta;

    bool isHurt;
    Coroutine hurt;


    void OnEnable()
    {
        input.holdLeft += TurnLeft;
        input.holdRight += TurnRight;
    }

    void OnDisable()
    {
        input.holdLeft -= TurnLeft;
        input.holdRight -= TurnRight;
    }

    void Start()
    {
        topLeftCorner = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, 0));
        botRightCorner = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 0));

        width = Mathf.Abs(topLeftCorner.x) + botRightCorner.x;
        height = topLeftCorner.y + Mathf.Abs(botRightCorner.y);

        isHurt = false;


        // The collider width is used as the margin past each edge before the position wraps.
        radius = GetComponent<CapsuleCollider2D>().size.x;

    }

    // Update is called once per frame
    void Update()
    {

        if (mode && !isHurt)
        {
            Vector3 screenPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            screenPos.z = 0;

            transform.position += transform.up * maxSpeed * Time.deltaTime;
            // angleDelta is in degrees per second; it is reset to 0 at the end of the frame, so
            // turning needs a hold event every frame.
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, transform.eulerAngles.z + (angleDelta * Time.deltaTime)));


            // Wrap example: with botRight.x at 3 and radius 0.5, passing x 3.5 moves the player to
            // topLeft.x - 0.5 on the left side.
            if (transform.position.x > botRightCorner.x + radius)
            {
                transform.position = (new Vector3(topLeftCorner.x - radius, transform.position.y));
            }
            else if (transform.position.x < topLeftCorner.x - radius)
            {
                transform.position = (new Vector3(botRightCorner.x + radius, transform.position.y));
            }
            if (transform.position.y > topLeftCorner.y + radius)
            {
                transform.position = new Vector3(transform.position.x, botRightCorner.y - radius);
            }
            else if (transform.position.y < botRightCorner.y - radius)
            {
                transform.position = new Vector3(transform.position.x, topLeftCorner.y + radius);
            }

            angleDelta = 0;
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Collectible")
        {
            collision.gameObject.GetComponent<Collectible>().MoveToRandomPosition();
            FunBehaviour.funValue += 3;
        }
        else if (collision.gameObject.tag == "Hazard")
        {
            collision.gameObject.GetComponent<Hazard>().RemoveHazard();
            // Stopping the previous spin lets a new hit restart the 2-second timer; isHurt stays
            // true across the swap.
            if (hurt != null)
                StopCoroutine(hurt);
            hurt = StartCoroutine(HurtPlayer());
        }
        else if (collision.gameObject.tag == "Coin")
        {
            StartCoroutine(collision.gameObject.GetComponent<Coin>().HideCoin());
        }
    }

    void TurnRight()
    {

        angleDelta = -maxRot;

    }

    void TurnLeft()
    {

        angleDelta = maxRot;
    }

    IEnumerator HurtPlayer()
    {
        float time = 2;
        float angleSpeed = Random.Range(5f, 10f);

        isHurt = true;

        while (time > 0)
        {
            // Spins angleSpeed degrees each frame for 2 seconds, then control returns half a
            // second later.
            transform.Rotate(new Vector3(0, 0, angleSpeed));
            time -= Time.deltaTime;
            yield return null;
        }

        yield return new WaitForSeconds(.5f);
        isHurt = false;
    }

    public void LoadMainScene()
    {
        SceneManager.LoadScene(1);
    }
}
