/*
 * Opens and closes a bubble minigame. OnPointerClick centres the pet, activates the minigame half
 * a unit right of the pet in x, marks onPlay, hides the menu and other UI, and locks the camera.
 * FinishGame reverses each of these and lets the pet resume moving.
 */
using UnityEngine;

public class MinigameBubble : MonoBehaviour
{
    public static MinigameBubble instance;
    public GameObject miniGame;
    public MiniGameMenu miniGameMenu;

    public static bool onPlay;

    void Start()
    {
        // The last instance to start becomes the shared reference.
        instance = this;
    }

    public void OnPointerClick()
    {
        PetBehaviour.instance.CallCenterAxolotl(null);

        miniGame.SetActive(true);
        miniGame.transform.position = new Vector3(PetBehaviour.instance.gameObject.transform.position.x + .5f, miniGame.transform.position.y, miniGame.transform.position.z);
        onPlay = true;
        
        miniGameMenu.GetComponent<Animator>().SetBool("Exit", false);
        CanvasManager.instance.MinigameUI(false);
        miniGameMenu.gameObject.SetActive(false);
        CameraDrag.Locked = true;
        CanvasManager.instance.uppperButtons.SetActive(false);
        CanvasManager.instance.EnableActivitiesUI(false);

        Pearltle.canOpen = false;
    }


    public void FinishGame()
    {
        miniGame.SetActive(false);
        onPlay = false;
        CanvasManager.instance.MinigameUI(true);
        PetBehaviour.instance.ResumeMoving();
        miniGameMenu.gameObject.SetActive(true);
        CameraDrag.Locked = false;
        CanvasManager.instance.EnableActivitiesUI(true);
        CanvasManager.instance.uppperButtons.SetActive(true);

        Pearltle.canOpen = true;
    }
}
