/*
 * Toggles the minigame menu and its animator's exit flag; closing always works, while opening also
 * needs the static canOpen flag set and the current time to have reached lastTick.
 */
using UnityEngine;

public class MiniGameMenu : MonoBehaviour
{
    public static bool canOpen = true;
    /// <summary>
    /// Game time in seconds before which the menu may not open.
    /// </summary>
    public static float lastTick;

    public GameObject menu;

    private string exitKey = "Exit";

    public void Toggle()
    {
        Animator animator = GetComponent<Animator>();

        if (menu.activeSelf)
        {
            menu.SetActive(false);
            animator.SetBool(exitKey, true);
        }
        else if (canOpen && Time.time >= lastTick)
        {
            menu.SetActive(true);
            animator.SetBool(exitKey, false);
        }
    }
}
