/*
 * Schedules local notifications when the app is paused and cancels them all when it resumes. On
 * pause it checks the three need timers and adds a forgot reminder if any has already run out. It
 * also adds one attention reminder one to two hours away and four comeback reminders at fixed hour
 * offsets. CreateNotification does the common work: it honours a lock preference, drops times in
 * the past, fills a default message and sets the badge from the ID.
 */
using Google2u;
using System;
using System.Collections;
using UnityEngine;
using VoxelBusters.NativePlugins;
using rowIds = Google2u.Game.rowIds;

//Notification en español
//https://developers.voxelbusters.com/assets/easymobileios/easymobile/3.0.0/documentation/Content/human/AboutThisProduct/ReleaseNotes/100_v1350.html

//Notification en ingles
//https://developers.voxelbusters.com/assets/easymobileios/easymobile/3.0.0/documentation/Content/human/NotificationService/NotificationService.html

public class NotificationController : MonoBehaviour
{
    /// <summary>
    /// Offsets in hours for the comeback reminders; each one gets ID 6 plus its index.
    /// </summary>
    int[] hoursToAskForComeback = { 23, 48, 120, 168 };

    rowIds forgotID = rowIds.Notification_Forgot;
    rowIds[] attentionID = { rowIds.Notification_Attention_0, rowIds.Notification_Attention_1, rowIds.Notification_Attention_2, rowIds.Notification_Attention_3, rowIds.Notification_Attention_4 };
    rowIds[] comebackID = { rowIds.Notification_Comeback_0, rowIds.Notification_Comeback_1, rowIds.Notification_Comeback_2, rowIds.Notification_Comeback_3, rowIds.Notification_Comeback_4 };

    public static void CreateNotification(DateTime returnTime, string message = null, int notificationID = -1)
    {
        // Setting NOTIFLOCK to 1 turns off all scheduling.
        if (PlayerPrefs.HasKey("NOTIFLOCK")) { if (PlayerPrefs.GetInt("NOTIFLOCK") == 1) { return; } }
        // Past dates are dropped unless the ID is -2, the one value that bypasses this check.
        if (DateTime.Now > returnTime && notificationID != -2) { return; }

        CrossPlatformNotification m_Notification = new CrossPlatformNotification();
        if (message == string.Empty || message == null)
        {
            message = GetRandomNotificationMessage();
        }
        //Android Notification Logic
        CrossPlatformNotification.AndroidSpecificProperties androidProperties = new CrossPlatformNotification.AndroidSpecificProperties();
        androidProperties.ContentTitle = "Axolichi!";

        // Badge equals the ID except below -1, where it is 0: -2 gives 0, while the default -1 is
        // passed through.
        androidProperties.BadgeCount = notificationID < -1 ? 0 : notificationID;

        //iOS Notification Logic
        CrossPlatformNotification.iOSSpecificProperties iosProperties = new CrossPlatformNotification.iOSSpecificProperties();
        iosProperties.HasAction = true;
        iosProperties.BadgeCount = notificationID < -1 ? 0 : notificationID;

        m_Notification.AndroidProperties = androidProperties;
        m_Notification.iOSProperties = iosProperties;

        m_Notification.AlertBody = message;
        m_Notification.FireDate = returnTime;
        m_Notification.RepeatInterval = eNotificationRepeatInterval.NONE;
        NPBinding.NotificationService.ScheduleLocalNotification(m_Notification);
        Debug.Log("DateSchedules: " + returnTime);
    }

    private void OnApplicationPause(bool isPaused)
    {
        if (isPaused)
        {
            ScheduleNotifications();
        }
        else
        {
            CancelNotifications();
        }
    }

    private IEnumerator Start()
    {
        // Asks for alert, badge and sound permission only once the FIRST_TUTORIAL_ key exists.
        if (PlayerPrefs.HasKey("FIRST_TUTORIAL_"))
        {
            NPBinding.NotificationService.RegisterNotificationTypes(NotificationType.Alert | NotificationType.Badge | NotificationType.Sound);
            yield return null;
        }
        yield return null;
    }

    void ScheduleNotifications()
    {
        #region LoveNotification
        // Seconds left is the timer length with cooldown minus the seconds since the stored date;
        // for example, 3600 minus 4000 elapsed gives -400.
        int loveTimeLeft = LoveTimer.totalTimeWithCooldown - (int)(UnbiasedTime.Instance.Now() - DateEvents.GetDate(LoveTimer.timerString)).TotalSeconds;

        int hungerTimeLeft = HungerTimer.totalTimeWithCooldown - (int)(UnbiasedTime.Instance.Now() - DateEvents.GetDate(HungerTimer.timerString)).TotalSeconds;

        int cleanTimeLeft = CleanTimer.totalTimeWithCooldown - (int)(UnbiasedTime.Instance.Now() - DateEvents.GetDate(CleanTimer.timerString)).TotalSeconds;

        // The smallest of the three decides; zero or less means at least one need has already run
        // out.
        int timeLeft = Mathf.Min(loveTimeLeft, Mathf.Min(hungerTimeLeft, cleanTimeLeft));

        if (timeLeft <= 0)
        {
            // Forgot reminder five minutes out with badge 1.
            CreateNotification(DateTime.Now.AddSeconds(300), $"{LanguageWizard.GetGameText(forgotID)}", 1);
        }
        #endregion

        #region AttentionNotification

        // Random int index 0 to 4 since the max is excluded; the float hours range gives a time
        // between one and two hours ahead.
        CreateNotification(DateTime.Now.AddHours(UnityEngine.Random.Range(1f, 2f)), $"{LanguageWizard.GetGameText(attentionID[UnityEngine.Random.Range(0, attentionID.Length)])}", 2);

        #endregion

        #region Come back notificacion logic
        for (int itt = 0; itt < hoursToAskForComeback.Length; itt++)
        {
            CreateNotification(DateTime.Now.AddHours(hoursToAskForComeback[itt]), $"{LanguageWizard.GetGameText(comebackID[UnityEngine.Random.Range(0, comebackID.Length)])}", itt + 6);
        }
        #endregion
    }

    public static void CancelNotifications()
    {
        UnityEngine.Debug.Log("Cancel notifications");
        NPBinding.NotificationService.CancelAllLocalNotification();
        NPBinding.NotificationService.ClearNotifications();
        NPBinding.Utility.SetApplicationIconBadgeNumber(0);
    }

    public static string GetRandomNotificationMessage()
    {
        // Fallback text used by CreateNotification when no message is given.
        return "Oh no your axolotl is hungry :(!";
    }
}
