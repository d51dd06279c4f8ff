/*
 * Turns mouse button 0 into press, hold, tap and swipe events, using state kept across frames. A
 * press records its position and time and fires touch events for its screen half. While the button
 * is held, hold events fire each frame until a mid-gesture half-swipe direction is reported. On
 * release, touchEnd fires, followed by tap events for short, small movements and by four- and
 * eight-direction swipe events for longer ones. Thresholds are set in Start, and the static
 * corners come from Camera.main.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
    public delegate void InputEvent();

    public delegate void DirectionEvent(eSwipeDirection direction);

    /// <summary>
    /// In seconds: a swipe must pass the minimum distance before this much time has passed since
    /// the press.
    /// </summary>
    public float maxTimeToCountAsSwipe = 1f;
    /// <summary>
    /// Starts true so the held-button block does nothing before the first press. It is cleared on
    /// each press and set once a half-swipe fires, which also stops the hold events for that press.
    /// </summary>
    private bool swipeChosen = true;
    private float touchStarted;

    private Vector2 mouseStartPosition;

    /// <summary>
    /// Both are in screen pixels, set in Start from integer division of Screen.width. For example,
    /// a width of 1080 gives 120 and 540.
    /// </summary>
    private float minDistanceForSwipe;
    private float halfHorizontalScreen;

    public static Vector3 topLeftCorner;
    public static Vector3 botRightCorner;

    /// <summary>
    /// Recomputes the world-space corners of the main camera view, as Start does. Viewport (0,1) is
    /// top-left and (1,0) is bottom-right.
    /// </summary>
    public static void InitializeCorners(){
        topLeftCorner = Camera.main.ViewportToWorldPoint(new Vector3(0, 1));
        botRightCorner = Camera.main.ViewportToWorldPoint(new Vector3(1, 0));
    }
    private void OnEnable()
    {
    }

    // Use this for initialization
    private void Start()
    {
        minDistanceForSwipe = Screen.width / 9;
        halfHorizontalScreen = Screen.width / 2;
        topLeftCorner = Camera.main.ViewportToWorldPoint(new Vector3(0, 1));
        botRightCorner = Camera.main.ViewportToWorldPoint(new Vector3(1, 0));
    }

    // Update is called once per frame
    private void Update()
    {
        if((Input.GetMouseButtonDown(0))){
            mouseStartPosition = Input.mousePosition;
            touchStarted = Time.time;

            if (touchStart != null)
            {
                touchStart();
            }

            // The side is taken from the press position, and exactly half the width counts as
            // right.
            if (mouseStartPosition.x < halfHorizontalScreen)
            {
                if (touchLeft != null)
                {
                    touchLeft();
                }

            }
            else
            {
                if (touchRight != null)
                {
                    touchRight();
                }
            }
            swipeChosen = false;
        }

        if ((Input.GetMouseButton(0)) && !swipeChosen)
        {
            // A half-swipe needs to be within the time limit and farther than the minimum distance
            // from the press point.
            if (maxTimeToCountAsSwipe > Time.time - touchStarted && Vector2.Distance(mouseStartPosition, Input.mousePosition) > minDistanceForSwipe)
            {
                var currentSwipeAngle = Mathf.Atan2(
                            Input.mousePosition.y - mouseStartPosition.y,
                            Input.mousePosition.x - mouseStartPosition.x) * Mathf.Rad2Deg;
                // Atan2 measures counterclockwise from +x, so 90 minus it gives a clockwise
                // bearing from up. Right: 0 becomes 90. Down: -90 becomes 180. Left: 180 becomes
                // -90, and the loop adds 360 to give 270.
                currentSwipeAngle = 90 - currentSwipeAngle;
                while (currentSwipeAngle < 0) { currentSwipeAngle += 360; }

                while (currentSwipeAngle > 360) { currentSwipeAngle -= 360; }

                if (fourDirectionsHalfSwipe != null)
                {
                    // Each 90-degree sector is centred on its direction and includes its upper
                    // edge. For example, exactly 45 counts as Up and 135 as Right.
                    if (currentSwipeAngle >= 315 || currentSwipeAngle <= 45)
                    {
                        fourDirectionsHalfSwipe(eSwipeDirection.Up);
                    }
                    else if (currentSwipeAngle <= 135)
                    {
                        fourDirectionsHalfSwipe(eSwipeDirection.Right);
                    }
                    else if (currentSwipeAngle <= 225)
                    {
                        fourDirectionsHalfSwipe(eSwipeDirection.Down);
                    }
                    else if (currentSwipeAngle <= 315)
                    {
                        fourDirectionsHalfSwipe(eSwipeDirection.Left);
                    }

                    // This is reached only when the event has a listener. Without one, the
                    // half-swipe check and the hold events keep running for the whole press.
                    swipeChosen = true;
                }
            }
            // Fires every frame while held, using the side of the original press rather than the
            // current pointer position.
            if (mouseStartPosition.x < halfHorizontalScreen)
            {
                if (holdLeft != null)
                {
                    holdLeft();
                }

            }
            else
            {
                if (holdRight != null)
                {
                    holdRight();
                }
            }
        }

        if ((Input.GetMouseButtonUp(0)))
        {

            if (touchEnd != null)
            {
                touchEnd();
            }

            // A tap needs release within 0.2 s and less than minDistanceForSwipe of travel. For
            // example, 50 px in 0.1 s on a 1080-wide screen counts as a tap.
            if (Time.time - touchStarted < 0.2f && Vector2.Distance(mouseStartPosition, Input.mousePosition) < minDistanceForSwipe)
            {

                if (tap != null)
                {
                    tap();
                }

                if (mouseStartPosition.x < halfHorizontalScreen)
                {
                    if (tapLeft != null)
                    {
                        tapLeft();
                    }

                }
                else
                {
                    if (tapRight != null)
                    {
                        tapRight();
                    }

                }

            }


            // This does not check swipeChosen, so one gesture can raise both a half-swipe while
            // held and a full swipe on release.
            if (maxTimeToCountAsSwipe > Time.time - touchStarted && Vector2.Distance(mouseStartPosition, Input.mousePosition) > minDistanceForSwipe)
            {
                var currentSwipeAngle = Mathf.Atan2(
                            Input.mousePosition.y - mouseStartPosition.y,
                            Input.mousePosition.x - mouseStartPosition.x) * Mathf.Rad2Deg;
                currentSwipeAngle = 90 - currentSwipeAngle;
                while (currentSwipeAngle < 0) { currentSwipeAngle += 360; }

                while (currentSwipeAngle > 360) { currentSwipeAngle -= 360; }

                if (fourDirections != null)
                {
                    if (currentSwipeAngle >= 315 || currentSwipeAngle <= 45)
                    {
                        fourDirections(eSwipeDirection.Up);
                    }
                    else if (currentSwipeAngle <= 135)
                    {
                        fourDirections(eSwipeDirection.Right);
                    }
                    else if (currentSwipeAngle <= 225)
                    {
                        fourDirections(eSwipeDirection.Down);
                    }
                    else if (currentSwipeAngle <= 315)
                    {
                        fourDirections(eSwipeDirection.Left);
                    }
                }
                if (eightDirections != null)
                {
                    // Eight 45-degree sectors centred on each direction. For example, a bearing of
                    // 60 gives UpRight and 340 gives Up.
                    if ((currentSwipeAngle >= 337.5f) || (currentSwipeAngle <= 22.5))
                    {
                        eightDirections(eSwipeDirection.Up);
                    }
                    else if (currentSwipeAngle <= 67.5f)
                    {
                        eightDirections(eSwipeDirection.UpRight);
                    }
                    else if (currentSwipeAngle <= 112.5f)
                    {
                        eightDirections(eSwipeDirection.Right);
                    }
                    else if (currentSwipeAngle <= 157.5f)
                    {
                        eightDirections(eSwipeDirection.RightDown);
                    } 
                    else if (currentSwipeAngle <= 202.5f)
                    {
                            eightDirections(eSwipeDirection.Down);
                    }
                    else if (currentSwipeAngle <= 247.5f)
                    {
                        eightDirections(eSwipeDirection.DownLeft);
                    }
                    else if (currentSwipeAngle <= 292.5f)
                    {
                        eightDirections(eSwipeDirection.Left);
                    }
                    else if (currentSwipeAngle <= 337.5f)
                    {
                        eightDirections(eSwipeDirection.LeftUp);
                    }
                }

            }



        }


    }

    // Invoked events

    public event DirectionEvent fourDirections;

    /// <summary>
    /// Raised at most once per press, while the button is still held.
    /// </summary>
    public event DirectionEvent fourDirectionsHalfSwipe;

    /// <summary>
    /// Raised on release, for the same swipes as fourDirections.
    /// </summary>
    public event DirectionEvent eightDirections;

    public event InputEvent tap;

    public event InputEvent tapRight;

    public event InputEvent tapLeft;

    /// <summary>
    /// Raised on every press, before touchLeft or touchRight.
    /// </summary>
    public event InputEvent touchStart;

    public event InputEvent touchEnd;

    public event InputEvent touchRight;

    public event InputEvent touchLeft;

    /// <summary>
    /// Raised every frame of a hold on the right half, until a half-swipe is chosen.
    /// </summary>
    public event InputEvent holdRight;

    public event InputEvent holdLeft;
}
