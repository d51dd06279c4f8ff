/*
 * Captures the screen, or part of it, through ScreenTaker and opens the native share sheet with
 * the image and a localized message, optionally granting coins. SocialShareState keeps a share
 * flag backed by PlayerPrefs. It also holds, in static fields, the callback and canvas for the
 * share in progress. AxolScreenShare picks the message and toggles objects around the capture. For
 * each captured image it waits one frame, opens the sheet, and pays the reward if hasReward was
 * set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using VoxelBusters.NativePlugins;
using NOTIF = VoxelBusters.NativePlugins.NotificationService;






public static class SocialShareState
{
    public const string SOCIAL_SHARE_ENABLED_KEY = "SOCIAL_SHARE_ENABLED";

    /// <summary>
    /// Caches the PlayerPrefs value; it stays null until the first read or write.
    /// </summary>
    private static bool? _socialShareEnabled;
    public static bool socialShareEnabled
    {
        get
        {
            // On the first read with no stored key, 0 is written because the cache is still null,
            // so the flag defaults to false. Later reads use the cache.
            if (!_socialShareEnabled.HasValue)
            {
                if (!PlayerPrefs.HasKey(SOCIAL_SHARE_ENABLED_KEY))
                {
                    PlayerPrefs.SetInt(SOCIAL_SHARE_ENABLED_KEY, _socialShareEnabled == true ? 1 : 0);
                }
                _socialShareEnabled = PlayerPrefs.GetInt(SOCIAL_SHARE_ENABLED_KEY) == 1 ? true : false;
            }
            return _socialShareEnabled.Value;
        }
        set
        {
            _socialShareEnabled = value;
            PlayerPrefs.SetInt(SOCIAL_SHARE_ENABLED_KEY, _socialShareEnabled.Value ? 1 : 0);
        }
    }


    /// <summary>
    /// Each ShareMedia call overwrites these statics, so a second share before the first finishes
    /// replaces the first one's callback and canvas.
    /// </summary>
    static System.Action rewardCallback;
    static CanvasGroup canvasToDisable = null;
    public static void ShareMedia(
        string message,
        Texture2D texture,
        CanvasGroup toDisable = null,
        System.Action endCallback = null)
    {
        rewardCallback = endCallback;
        canvasToDisable = toDisable;

        // Create share sheet
        ShareSheet _shareSheet = new ShareSheet();

        _shareSheet.Text = message;
        _shareSheet.AttachImage(texture);
        _shareSheet.URL = null;
        // Set additional params
        NPBinding.UI.SetPopoverPointAtLastTouchPosition();

        // Show sharesheet
        NPBinding.Sharing.ShowView(_shareSheet, FinishedShare);
    }


    static VoxelBusters.NativePlugins.Sharing.SharingCompletion fp;

    /// <summary>
    /// Runs for any share result, so the callback fires and the canvas is hidden whether the user
    /// shared or cancelled.
    /// </summary>
    public static void FinishedShare(eShareResult _result)
    {
        if (rewardCallback != null)
            rewardCallback();

        if (canvasToDisable != null)
        {
            canvasToDisable.alpha = 0;
            canvasToDisable.interactable = false;
        }
    }
}

public class AxolScreenShare : MonoBehaviour
{
    public static AxolScreenShare instance = null;

    public GameObject[] goToHide;
    public GameObject[] goToShow;
    public CanvasGroup[] canvasToHide;
    public RectTransform screeenShotArea;
    public CanvasGroup toDisableAtEnd;
    public GameObject logo;
    int coinReward;
    public Camera screenshotCamera;
    private RenderTexture roomCameraTexture;

    /// <summary>
    /// Static, so it is shared by all instances and read when the captured image comes back.
    /// </summary>
    public static bool hasReward;

    private Google2u.Game.rowIds[] shareMessage = new Google2u.Game.rowIds[]{
        Google2u.Game.rowIds.ShareMessage_0,
        Google2u.Game.rowIds.ShareMessage_1,
        Google2u.Game.rowIds.ShareMessage_2,
        Google2u.Game.rowIds.ShareMessage_3,
        Google2u.Game.rowIds.ShareMessage_4,
    };

    public string toShare="what a cute axolochi  ≽(♥ ᴗ ♥)≼";

    void Awake()          {             instance = this;          }
    /// <summary>
    /// Keeps whatever toShare message was set before.
    /// </summary>
    public void TakeRectScreenshot(bool hasReward)
    {
        AxolScreenShare.hasReward = hasReward;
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

        logo.SetActive(true);
        

		ScreenTaker.instance.CaptureRect(screeenShotArea, ImageTaken, TextureFormat.RGB24, Camera.main);
	}

	public void TakeScreenRect(RectTransform rect, bool reward){
		if (reward) {			hasReward = true;		} else {			hasReward = false;		}
		ScreenTaker.instance.CaptureRect(rect, ImageTaken, TextureFormat.RGB24);
	}

	public void TakeScreenshot(bool reward, int notificationIDText){
		if (reward) {			hasReward = true;		} else {			hasReward = false;		}
		// A value of 0 picks one of the five share messages at random, 1 the treasure text and 2
		// the decoration text. Any other value keeps the previous message.
		if (notificationIDText == 0) {
            toShare = LanguageWizard.GetGameText(shareMessage[Random.Range(0, shareMessage.Length)]);
		} else if (notificationIDText == 1) {
            toShare = LanguageWizard.GetGameText(Google2u.Game.rowIds.shareTreasure_0);
		} else if (notificationIDText == 2) {
            toShare = LanguageWizard.GetGameText(Google2u.Game.rowIds.shareDecoration_0); }
		ScreenTaker.instance.CaptureScreen(ImageTaken, TextureFormat.RGB24);
	}

	public void TakeScreenshotRect(RectTransform rect, bool reward, int notificationIDText){
		if (reward) {			hasReward = true;		} else {			hasReward = false;		}
		if (notificationIDText == 0) {
            toShare = LanguageWizard.GetGameText(shareMessage[Random.Range(0, shareMessage.Length)]);
		} else if (notificationIDText == 1) {
            toShare = LanguageWizard.GetGameText(Google2u.Game.rowIds.shareTreasure_0);
		} else if (notificationIDText == 2) {
            toShare = LanguageWizard.GetGameText(Google2u.Game.rowIds.shareDecoration_0); }
		ScreenTaker.instance.CaptureRect(rect, ImageTaken, TextureFormat.RGB24, Camera.main);
	}

    public void TakeFullRoomScreenShot()
    {
    }

    private void FullRoomImageTaken()
    {
    }

    void ImageTaken(Texture2D screenshot)
    {
        StartCoroutine(ImageTakenCo(screenshot));
    }

    /// <summary>
    /// Waits one frame before sharing. The amount is fixed at 15 here, so GiveReward adds 15 and
    /// TriggerCoinsToGemsReward adds 10.
    /// </summary>
    IEnumerator ImageTakenCo(Texture2D screenshot)
    {
        yield return null;
        coinReward = 15;
        SocialShareState.ShareMedia(toShare, screenshot, toDisableAtEnd);
        // The reward is paid right after the sheet is opened, not in FinishedShare, since
        // ShareMedia gets no callback here.
        if (hasReward)
            GiveReward();
    }


    void GiveReward()
    {
        Debug.LogWarning("NEED TO ANIMATE DE SPAWN PARTICLES!!!");
        Inventory.AddCoins(coinReward);
    }

    void TriggerCoinsToGemsReward()
    {
        Inventory.AddCoins(coinReward - 5);
    }

    void AddSingleCoin()
    {
        Inventory.AddCoins(1);
    }
}
