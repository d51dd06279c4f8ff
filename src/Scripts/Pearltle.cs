/*
 * Shows the daily reward object on request unless the static canOpen flag, cleared during parties,
 * blocks it.
 */
using UnityEngine;

public class Pearltle : MonoBehaviour
{
    public static bool canOpen = true;
    public GameObject dailyReward;

    public void OpenPearltle()
    {
        if (canOpen)
        {
            dailyReward.SetActive(true);
        }
    }
}
