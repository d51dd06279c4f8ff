// Stand-in for Voxel Busters Cross Platform Native Plugins: the device's share sheet, local notifications, icon badge and store link, recorded and printed one line each.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    /// <summary>
    /// Imitates the plug-in's share sheet, local notifications, icon badge and store link by
    /// printing one console line for each call, and keeps scheduled notifications in a list that
    /// cancelling empties.
    /// </summary>
    public enum eShareResult
    {
        CLOSED
    }

    [Flags]
    public enum NotificationType
    {
        None = 0,
        Badge = 1,
        Sound = 2,
        Alert = 4
    }

    public enum eNotificationRepeatInterval
    {
        NONE,
        MINUTE,
        HOUR,
        DAY,
        WEEK,
        MONTH,
        YEAR
    }

    public class ShareSheet
    {
        public string Text { get; set; }
        public string URL { get; set; }
        public Texture2D Image { get; private set; }

        public void AttachImage(Texture2D texture)
        {
            Image = texture;
        }
    }

    public class CrossPlatformNotification
    {
        public class AndroidSpecificProperties
        {
            public string ContentTitle { get; set; }
            public int BadgeCount { get; set; }
        }

        public class iOSSpecificProperties
        {
            public bool HasAction { get; set; }
            public int BadgeCount { get; set; }
        }

        public string AlertBody { get; set; }
        public DateTime FireDate { get; set; }
        public eNotificationRepeatInterval RepeatInterval { get; set; }
        public AndroidSpecificProperties AndroidProperties { get; set; }
        public iOSSpecificProperties iOSProperties { get; set; }
    }

    public class UI
    {
        public void SetPopoverPointAtLastTouchPosition()
        {
        }
    }

    public class Sharing
    {
        public delegate void SharingCompletion(eShareResult _result);

        /// <summary>
        /// Prints the sheet and reports CLOSED at once, where the plug-in shows a native sheet and
        /// reports how the user left it.
        /// </summary>
        public void ShowView(ShareSheet _shareView, SharingCompletion _onCompletion)
        {
            string line = "share: " + _shareView.Text;
            if (!string.IsNullOrEmpty(_shareView.URL))
                line += " " + _shareView.URL;
            if (_shareView.Image != null)
                line += " [image " + _shareView.Image.width + "x" + _shareView.Image.height + "]";
            Console.WriteLine(line);
            // The user closes the sheet.
            if (_onCompletion != null)
                _onCompletion(eShareResult.CLOSED);
        }
    }

    public class NotificationService
    {
        /// <summary>The local notifications scheduled and not cancelled, in order.</summary>
        public readonly List<CrossPlatformNotification> ScheduledNotifications = new List<CrossPlatformNotification>();

        public void RegisterNotificationTypes(NotificationType _notificationTypes)
        {
            Console.WriteLine("notifications: registered " + _notificationTypes);
        }

        public string ScheduleLocalNotification(CrossPlatformNotification _notification)
        {
            ScheduledNotifications.Add(_notification);
            int badge = _notification.iOSProperties != null ? _notification.iOSProperties.BadgeCount
                : _notification.AndroidProperties != null ? _notification.AndroidProperties.BadgeCount : 0;
            Console.WriteLine("notification scheduled: " + _notification.FireDate.ToString("yyyy-MM-dd HH:mm:ss")
                + " badge " + badge + ": " + _notification.AlertBody);
            return (ScheduledNotifications.Count - 1).ToString();
        }

        public void CancelAllLocalNotification()
        {
            Console.WriteLine("notifications: " + ScheduledNotifications.Count + " scheduled cancelled");
            ScheduledNotifications.Clear();
        }

        public void ClearNotifications()
        {
            Console.WriteLine("notifications: tray cleared");
        }
    }

    public class Utility
    {
        public void SetApplicationIconBadgeNumber(int _badgeNumber)
        {
            Console.WriteLine("badge: " + _badgeNumber);
        }

        /// <summary>
        /// Only prints the id here, where the plug-in opens the store page.
        /// </summary>
        public void OpenStoreLink(string _applicationID)
        {
            Console.WriteLine("store link: " + _applicationID);
        }
    }

    public static class NPBinding
    {
        public static UI UI { get; } = new UI();
        public static Sharing Sharing { get; } = new Sharing();
        public static NotificationService NotificationService { get; } = new NotificationService();
        public static Utility Utility { get; } = new Utility();
    }

    public static class NPSettings
    {
        public class ApplicationSettings
        {
            /// <summary>The app's id on the store, as set in the plug-in's settings (the host may set it).</summary>
            public string StoreIdentifier = string.Empty;
        }

        public static ApplicationSettings Application { get; } = new ApplicationSettings();
    }
}
