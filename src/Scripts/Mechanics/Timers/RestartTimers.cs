/*
 * Keyboard shortcuts that drive the timers directly: A raises love by 5, D raises hunger by 5, F
 * calls AddTime on the sleep timer, and G sets clean, love and hunger to 0 percent.
 */
using UnityEngine;

public class RestartTimers : MonoBehaviour
{

    public LoveTimer love;
    public HungerTimer hunger;
    public FunTimer fun;
    public SleepTimer sleep;

    public void Update()
    {

        // The else-if chain handles at most one key per frame, checked in the order A, D, F, G.
        if (Input.GetKeyDown(KeyCode.A))
        {
            love.AddValue(5);
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            hunger.AddValue(5);
        }
        else if (Input.GetKeyDown(KeyCode.F))
        {
            sleep.AddTime();
        }
        else if (Input.GetKeyDown(KeyCode.G))
        {
            CleanTimer.instance.SetValuePerPercentage(0);
            love.SetValuePerPercentage(0);
            hunger.SetValuePerPercentage(0);
        }

    }
}
