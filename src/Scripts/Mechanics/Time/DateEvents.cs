using UnityEngine;
using System;
using System.Text;
using System.Globalization;
using System.Collections.Generic;

/// <summary>
/// Named dates kept in a dictionary and written to PlayerPrefs after every update.
/// </summary>
public static class DateEvents{

    public static bool DataLoaded;
    public static Dictionary<string, DateTime> dates = null;

    public static string DateToString(DateTime iDate)
    {
        // The "o" round-trip format keeps full ticks and the DateTimeKind.
        string str = iDate.ToString("o", CultureInfo.InvariantCulture);

        return str;
    }

    public static DateTime StringToDate(string iDate)
    {
        DateTime date;
        // Falls back to parsing in the current culture; DateTime.Parse throws if that also fails.
        if (DateTime.TryParseExact(iDate, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out date))
            return date;
        //A date saved before in the device's culture
        return DateTime.Parse(iDate, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal);
    }

    public static void UpdateDatePair(string Key, DateTime date)
    {
        if (dates == null)
            LoadDateData();

        if (!dates.ContainsKey(Key))
            dates.Add(Key, date);
        else
            dates[Key] = date;

        SaveDates();
    }

    //Add a new date Pair to the dictionary, using a date string and a key, ignored if the key already exists
    static void AddDatePair(string Key, string dateString)
    {
        // Duplicate keys keep the first date loaded.
        if (!dates.ContainsKey(Key))
            dates.Add(Key, StringToDate(dateString));
    }

    //Returns the date of a key, if the key doesnt exist it returns the minimum datetime value possible
    public static DateTime GetDate(string Key)
    {
        // Loads lazily on first read; dates that were never set come back as DateTime.MinValue.
        if (!DataLoaded)
            LoadDateData();

        if (dates.ContainsKey(Key))
            return dates[Key];
        else
            return DateTime.MinValue;
    }

    //Save the dictionary in PlayerPrefs, as its a dictionary and PlayerPrefs only support String values, It saves the dictionaries keys in the player pref "SavedTime_Key_'index'"
    //Then every key gets its own PlayerPref holding the date, so, you can only save dates with a string value key
    static void SaveDates()
    {
        int x = 0;
        // The index keys are rewritten from 0 on every save. Each date is also stored under its
        // own key name, so that name must not clash with other PlayerPrefs keys.
        foreach(KeyValuePair<string, DateTime> pair in dates)
        {
            PlayerPrefs.SetString("SavedTime_Key_" + x, pair.Key);
            PlayerPrefs.SetString(pair.Key, DateToString(pair.Value));
            x++;
        }

        if(PlayerPrefs.HasKey("SavedTime_Key_" + (x + 1)))
        {
            PlayerPrefs.DeleteKey(PlayerPrefs.GetString("SavedTime_Key_" + (x + 1)));
            PlayerPrefs.DeleteKey("SavedTime_Key_" + (x + 1));
        }
    }

    //Load the data from PlayerPrefs to the dictionary Dates
    public static void LoadDateData()
    {
        bool done = false;
        int index = 0;
        dates = new Dictionary<string, DateTime>();

        //Read every key until an index has no saved key
        while(!done)
        {
            // Loading stops at the first missing index, so any entries after a gap are not read.
            if (PlayerPrefs.HasKey("SavedTime_Key_" + index))
            {
                // An index whose date key is missing is skipped, but the index still advances.
                if(PlayerPrefs.HasKey(PlayerPrefs.GetString("SavedTime_Key_" + index)))
                    AddDatePair(PlayerPrefs.GetString("SavedTime_Key_" + index), PlayerPrefs.GetString(PlayerPrefs.GetString("SavedTime_Key_" + index)));
            }
            else
            {
                break;
            }
            index++;
        }
        DataLoaded = true;
    }
}
