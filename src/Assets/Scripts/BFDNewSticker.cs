/*
 * Sticker reward popup: Trigger shows it with a sprite, and every enable brings the share button
 * back. During the main tutorial, TutorialStep advances to the serpent reward step.
 */
using Google2u;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BFDNewSticker : MonoBehaviour
{
    public Image itemDisplay;
    public GameObject shareBTN;
 

    private void OnEnable()
    {
        shareBTN.SetActive(true);
    }

    public void Trigger(int ItemID, int RoomID, Sprite displaySprite)
    {
        gameObject.SetActive(true);
        itemDisplay.sprite = displaySprite;
    }

	public void TutorialStep() {
		if (TutorialManager.OnMainTutorial) {
			FirstTutorial.instance.PlayStep(eTutorialStep.SERPENT_REWARD_TUTORIAL);	
		}
	}

    public void ShareScreen()
    {
        AxolScreenShare.instance.TakeScreenshot(true, 2);
    }
}
