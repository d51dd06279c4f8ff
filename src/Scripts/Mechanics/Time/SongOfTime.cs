/*
 * Saves the time of a pause or quit under one DateEvents key, and on resume raises OnResume with
 * the local time so timers can account for the time away. pauseDate reads the saved value back, or
 * DateTime.MinValue if nothing was saved.
 */
using System;
using UnityEngine;


public class SongOfTime : MonoBehaviour
{
    private static string pauseKey = "PAUSE_KEY_";

    public static DateTime pauseDate
    {
        get
        {
            return DateEvents.GetDate(pauseKey);
        }
    }

    public delegate void SongOfTimeDel(DateTime date);

    public static event SongOfTimeDel OnResume;

    void Awake()
    {
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            DateEvents.UpdateDatePair(pauseKey, DateTime.Now);
        }
        else if (OnResume != null)
        {
            // The saved pause date is left in place after resume.
            OnResume(DateTime.Now);
        }
    }

    void OnApplicationQuit()
    {
        DateEvents.UpdateDatePair(pauseKey, DateTime.Now);
    }
}
