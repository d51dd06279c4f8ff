/*
 * Captures the full screen or one rect through ScreenTaker with the scene staged for the shot,
 * then restores the scene and hands the image to SocialShareState along with a random localized
 * message. Both capture methods hide goToHide, show goToShow, fade and lock canvasToHide, and show
 * the logo. ImageTaken is passed as the capture callback and undoes those steps in a coroutine
 * before sharing. GiveReward goes to the share call as its callback and adds coinReward coins.
 * Null entries in the object arrays are skipped by every loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BFDTakeScreenshotAndShare : MonoBehaviour
{
    public eTheftTypes rewardType;
    public GameObject[] goToHide;
    public GameObject[] goToShow;
    /// <summary>
    /// These groups are set to alpha 0 and made non-interactable for the capture, then set back to
    /// alpha 1 and interactable afterwards, whatever their state was before.
    /// </summary>
    public CanvasGroup[] canvasToHide;
    public Camera screenshotCamera;
    public RectTransform screeenShotArea;
    public CanvasGroup toDisableAtEnd;
    public GameObject logo;
    public bool disableButtonAtEnd;
    /// <summary>
    /// Set to 50 just before sharing, then read by GiveReward and TriggerCoinsToGemsReward.
    /// </summary>
    private int coinReward;
    /// <summary>
    /// Overwritten with a localized message on every share.
    /// </summary>
    public string toShare = "this is a kc2 share";

    /// <summary>
    /// Localization rows, one picked at random for each share.
    /// </summary>
    private Google2u.Game.rowIds[] shareMessage = new []
    {
    Google2u.Game.rowIds.ShareMessage_0,
    Google2u.Game.rowIds.ShareMessage_1,
    Google2u.Game.rowIds.ShareMessage_2,
    Google2u.Game.rowIds.ShareMessage_3,
    Google2u.Game.rowIds.ShareMessage_4
    };
    private eSoundClips[] allCoins = new[]{
        eSoundClips.monedas
    };

    /// <summary>
    /// Captures only screeenShotArea in RGB24, after staging the scene the same way TakeScreenshot
    /// does.
    /// </summary>
    public void TakeRectScreenshot()
    {
        for (int i = 0; i < goToHide.Length; i++)
        {
            if (goToHide[i] != null)
            {
                goToHide[i].SetActive(false);
            }
        }

        for (int i = 0; i < goToShow.Length; i++)
        {
            if (goToShow[i] != null)
            {
                goToShow[i].SetActive(true);
            }
        }

        for (int i = 0; i < canvasToHide.Length; i++)
        {
            if (canvasToHide[i] != null)
            {
                canvasToHide[i].alpha = 0;
                canvasToHide[i].interactable = false;
            }
        }

        if (logo != null)
        {
            logo.SetActive(true);
        }

        ScreenTaker.instance.CaptureRect(screeenShotArea,ImageTaken,TextureFormat.RGB24, Camera.main);

    }
    
         public void TakeScreenshot()
        {
            for (int i = 0; i < goToHide.Length; i++)
            {
                if (goToHide[i] != null)
                {
                    goToHide[i].SetActive(false);
                }
            }

            for (int i = 0; i < goToShow.Length; i++)
            {
                if (goToShow[i] != null)
                {
                    goToShow[i].SetActive(true);
                }
            }

            for (int i = 0; i < canvasToHide.Length; i++)
            {
                if (canvasToHide[i] != null)
                {
                    canvasToHide[i].alpha = 0;
                    canvasToHide[i].interactable = false;
                }
            }

            if (logo != null)
            {
                logo.SetActive(true);
            }

            // Full-screen capture; ImageTaken is the callback handed the texture.
            ScreenTaker.instance.CaptureScreen(ImageTaken, TextureFormat.RGB24);

        }

        private void ImageTaken(Texture2D screenshot)
        {
            // StartCoroutine needs this GameObject to be active, so the restore and share run only
            // while it is.
            StartCoroutine(ImageTakenCo(screenshot));
        }

        IEnumerator ImageTakenCo(Texture2D screenshot)
        {
            if (logo != null)
            {
                logo.SetActive(false);
            }
            // The logo is hidden first, and everything else is restored one frame later.
            yield return null;
            for (int i = 0; i < goToHide.Length; i++)
            {
                if (goToHide[i] != null)
                {
                    goToHide[i].SetActive(true);
                }
            }

            for (int i = 0; i < goToShow.Length; i++)
            {
                if (goToShow[i] != null)
                {
                    goToShow[i].SetActive(false);
                }
            }

            for (int i = 0; i < canvasToHide.Length; i++)
            {
                if (canvasToHide[i] != null)
                {
                    canvasToHide[i].alpha = 1;
                    canvasToHide[i].interactable = true;
                }
            }

            coinReward = 50;

		    // Random.Range with int bounds excludes the upper bound, so any of the five rows 0..4
		    // can be chosen.
		    toShare = LanguageWizard.GetGameText(shareMessage[UnityEngine.Random.Range(0,shareMessage.Length)]);
            // GiveReward is passed as the completion callback, with toDisableAtEnd for the share
            // flow to use.
            SocialShareState.ShareMedia(toShare, screenshot, toDisableAtEnd, GiveReward);
        }

        void GiveReward()
        {
            Debug.LogWarning("NEED TO ANIMATE DE SPAWN PARTICLES!!!");
            Inventory.AddCoins(coinReward);
        }

        void TriggerCoinsToGemsReward()
        {
            // coinReward minus five, which is 45 after a share.
            Inventory.AddCoins(coinReward -5);
        }

        void AddSingleCoin()
        {
            Inventory.AddCoins(1);
            // Random index over allCoins; because the array has a single entry, the same coin clip
            // always plays.
            AudioManager.instance.PlaySound(allCoins[UnityEngine.Random.Range(0, allCoins.Length)]);
        }
       
}
