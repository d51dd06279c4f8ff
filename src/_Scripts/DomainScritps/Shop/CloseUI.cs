/*
 * Deactivates every window in UIWindows except the one passed in; a null argument closes nothing.
 */
using UnityEngine;

public class CloseUI : MonoBehaviour
{
    public GameObject[] UIWindows;

    public void CloseAllWindows(GameObject buttonTapped)
    {
        for (int i = 0; i < UIWindows.Length; i++)
        {
            if (buttonTapped != null && UIWindows[i] != buttonTapped.gameObject)
            {
                UIWindows[i].SetActive(false);
            }
        }
    }
}
