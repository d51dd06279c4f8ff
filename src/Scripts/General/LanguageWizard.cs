/*
 * Central point for localisation. It picks the active language from a saved PlayerPrefs value or
 * the device language, maps that language to TextMeshPro font and material-pack resource paths,
 * and reads the matching column of the Google2u text tables. Fonts and the material pack load
 * lazily from those paths, so they match whichever language is current at their first read.
 * SetLanguage saves the new language, releases the cached current font and material pack, reloads
 * the pack and raises LanguageChanged so listeners can refresh their text.
 */
using TMPro;
using UnityEngine;

public static class LanguageWizard
{
    public delegate void LanguageEvent();
    /// <summary>
    /// Raised at the end of SetLanguage, after the new material pack is loaded.
    /// </summary>
    public static event LanguageEvent LanguageChanged;

    public static FontMaterialPack _MaterialPack;
    public static TMP_FontAsset _MainFont;
    public static TMP_FontAsset _CurrentFont;

    /// <summary>
    /// Checked only against the device language in IsSystemLanguageSupported, not against the saved
    /// choice.
    /// </summary>
    public static SystemLanguage[] supportedLanguages = new SystemLanguage[]
    {
        SystemLanguage.English,
        SystemLanguage.Spanish,
        SystemLanguage.Japanese,
        SystemLanguage.Korean,
        SystemLanguage.French,
        SystemLanguage.German,
        SystemLanguage.Italian,
        SystemLanguage.Russian,
        SystemLanguage.Portuguese,
        SystemLanguage.Thai
    };

    public static SystemLanguage[] nonSpaces = new SystemLanguage[]
    {
        SystemLanguage.Chinese,
        SystemLanguage.Japanese,
        SystemLanguage.ChineseSimplified,
        SystemLanguage.ChineseTraditional,
        SystemLanguage.Faroese
    };

    /// <summary>
    /// Loaded on first read from the current language's pack path; SetLanguage reloads it directly.
    /// </summary>
    public static FontMaterialPack MaterialPack
    {
        get
        {
            if (_MaterialPack == null)
            {
                _MaterialPack = Resources.Load<FontMaterialPack>(GetResourcesFontPackPath());
            }
            return _MaterialPack;
        }
    }

    /// <summary>
    /// Never cleared here, so it keeps the font of the language that was current at its first read.
    /// </summary>
    public static TMP_FontAsset MainFont
    {
        get
        {
            if (_MainFont == null)
            {
                _MainFont = Resources.Load<TMP_FontAsset>(GetResourcesFontPath());
            }
            return _MainFont;
        }
    }

    /// <summary>
    /// SetLanguage nulls this, so the next read loads the new language's font.
    /// </summary>
    public static TMP_FontAsset CurrentFont
    {
        get
        {
            if (_CurrentFont == null)
            {
                _CurrentFont = Resources.Load<TMP_FontAsset>(GetResourcesFontPath());
            }
            return _CurrentFont;
        }
    }

    public static SystemLanguage currentLanguage
    {
        get
        {
            // A saved choice wins over the device language; the stored int is cast straight back
            // to the enum.
            if (PlayerPrefs.HasKey("SAVED_LANGUAGE"))
            {
                return (SystemLanguage)PlayerPrefs.GetInt("SAVED_LANGUAGE");
            }
            return Application.systemLanguage;
        }
        set
        {
            // Persisted as the enum's int value; SetLanguage uses this setter and then refreshes
            // the fonts.
            PlayerPrefs.SetInt("SAVED_LANGUAGE", (int)value);
        }
    }

    public static string GetResourcesFontPackPath()
    {
        // Chinese variants and Faroese share one pack; every language not listed uses the main
        // pack.
        switch (currentLanguage)
        {
            case SystemLanguage.Japanese:
                return "TmProFonts/Japan/MaterialPack";
            case SystemLanguage.Thai:
                return "TmProFonts/Thai/MaterialPack";
            case SystemLanguage.Korean:
                return "TmProFonts/Korean/MaterialPack";
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
            case SystemLanguage.Faroese:
                return "TmProFonts/Chinesse/MaterialPack";
            case SystemLanguage.Russian:
                return "TmProFonts/Russian/MaterialPack";
            default:
                return "TmProFonts/MainFont/MaterialPack";
        }
    }

    public static string GetResourcesFontPath()
    {
        // Grouped the same way as GetResourcesFontPackPath, so the font and the material pack stay
        // matched.
        switch (currentLanguage)
        {
            case SystemLanguage.Japanese:
                return "TmProFonts/Japan/Boku2-Bold SDF";
            case SystemLanguage.Thai:
                return "TmProFonts/Thai/TH-Kodchasal-Regular SDF";
            case SystemLanguage.Korean:
                return "TmProFonts/Korean/Typo_DodamM SDF";
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
            case SystemLanguage.Faroese:
                return "TmProFonts/Chinesse/DroidSansFallback SDF";
            case SystemLanguage.Russian:
                return "TmProFonts/Russian/Bitter-Bold SDF";
            default:
                return "TmProFonts/MainFont/Relay-Bold SDF";
        }
    }

    public static string GetGameText(Google2u.Game.rowIds id)
    {
        var row = Google2u.Game.Instance.GetRow(id);
        // Each case picks one language column of the row; unlisted languages, English included,
        // fall through to _EN.
        switch (currentLanguage)
        {
            case SystemLanguage.Spanish:
                return row._SP;
            case SystemLanguage.French:
                return row._FR;
            case SystemLanguage.Portuguese:
                return row._pt_BR;
            case SystemLanguage.Russian:
                return row._RU;
            case SystemLanguage.German:
                return row._GER;
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.Chinese:
                return row._CN_Simplified;
            case SystemLanguage.ChineseTraditional:
                return row._CN_Taiwan;
            case SystemLanguage.Japanese:
                return row._JPN;
            case SystemLanguage.Italian:
                return row._ITA;
            case SystemLanguage.Korean:
                return row._KOR;
            case SystemLanguage.Thai:
                return row._THAI;
            case SystemLanguage.Catalan:
                return row._MY;
            default:
                return row._EN;
        }
    }

    /// <summary>
    /// Same column choice as the row-id overload, but the row is looked up by its string key.
    /// </summary>
    public static string GetGameText(string id)
    {
        var row = Google2u.Game.Instance.GetRow(id);
        switch (currentLanguage)
        {
            case SystemLanguage.Spanish:
                return row._SP;
            case SystemLanguage.French:
                return row._FR;
            case SystemLanguage.Portuguese:
                return row._pt_BR;
            case SystemLanguage.Russian:
                return row._RU;
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.Chinese:
                return row._CN_Simplified;
            case SystemLanguage.ChineseTraditional:
                return row._CN_Taiwan;
            case SystemLanguage.Japanese:
                return row._JPN;
            case SystemLanguage.Italian:
                return row._ITA;
            case SystemLanguage.Korean:
                return row._KOR;
            case SystemLanguage.German:
                return row._GER;
            case SystemLanguage.Thai:
                return row._THAI;
            case SystemLanguage.Catalan:
                return row._MY;
            default:
                return row._EN;
        }
    }

    public static string GetItemDescription(int id, int room)
    {
        if (room == 0)
        {
            if (id < Google2u.Treasures.Instance.Rows.Count)
            {
                // Language IDs start at 0, so the column index is shifted by one; for Korean, ID
                // 10 reads column 11.
                return Google2u.Treasures.Instance.Rows[id].GetStringDataByIndex(GetCurrentLanguageID() + 1);
            }
            // Out-of-range ids return a visible message instead of throwing.
            return "Missing id description: " + id;
        }
        return "Cute cats am I right?";
    }

    public static string GetShareHash()
    {
        // Any platform other than Android gets the iOS tag.
        string platformTag = Application.platform == RuntimePlatform.Android ? "#Android" : "#iOS";
        return " #Chichens @GameStudio www.studio.example/game/chichens/install " + platformTag;
    }

    public static void SetLanguage(SystemLanguage LanguageID)
    {
        // Saved first so that the path getters below already return the new language's resources.
        currentLanguage = LanguageID;
        Debug.LogWarning("REMEMBER TO ADD FONTS FOR OTHER LANGUAGES!!!");
        Debug.Log(_CurrentFont.name);
        // The default font asset is only dropped from the cache; any other font, and the material
        // pack if loaded, are unloaded from memory.
        if (_CurrentFont.name == "Relay-Bold SDF")
        {
            _CurrentFont = null;
        }
        else
        {
            Resources.UnloadAsset(_CurrentFont);
            _CurrentFont = null;
            if (_MaterialPack != null)
            {
                Resources.UnloadAsset(_MaterialPack);
            }
        }
        // Reloaded at once for the new language; CurrentFont instead reloads lazily on its next
        // read.
        _MaterialPack = Resources.Load<FontMaterialPack>(GetResourcesFontPackPath());
        // Checked for null because a static event with no subscribers is null.
        if (LanguageChanged != null)
        {
            LanguageChanged();
        }
    }

    public static int GetLanguageID(SystemLanguage language)
    {
        // Chinese and ChineseSimplified share ID 5; any language not listed maps to 0, the English
        // ID.
        switch (language)
        {
            case SystemLanguage.English:
                return 0;
            case SystemLanguage.Spanish:
                return 1;
            case SystemLanguage.French:
                return 2;
            case SystemLanguage.Portuguese:
                return 3;
            case SystemLanguage.Russian:
                return 4;
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.Chinese:
                return 5;
            case SystemLanguage.ChineseTraditional:
                return 6;
            case SystemLanguage.Japanese:
                return 7;
            case SystemLanguage.German:
                return 8;
            case SystemLanguage.Italian:
                return 9;
            case SystemLanguage.Korean:
                return 10;
            case SystemLanguage.Thai:
                return 11;
            case SystemLanguage.Catalan:
                return 12;
            default:
                return 0;
        }
    }

    public static int GetCurrentLanguageID()
    {
        return GetLanguageID(currentLanguage);
    }

    public static bool IsSystemLanguageSupported()
    {
        // Returns true on the first match; the loop only compares, so the array's order does not
        // matter.
        foreach (SystemLanguage language in supportedLanguages)
        {
            if (Application.systemLanguage == language)
            {
                return true;
            }
        }
        return false;
    }
}
