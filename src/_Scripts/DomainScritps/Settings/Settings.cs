/*
 * Settings panel that loads and saves the music volume and the notification preference in
 * PlayerPrefs and shows the current language.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Settings : MonoBehaviour
{
	public Slider VolumeSlider;
	public Toggle NotificationToggle;

	public languageFlag[] allFlags;
	public Sprite englishFlag;
	public Image flag;
	public TextMeshProUGUI languageText;
	public TextMeshProUGUI[] languagesTexts;

	void OnEnable()
	{
		VolumeSlider.value = PlayerPrefs.GetFloat("MUSIC_LEVEL", 0.8f);
		// NOTIFLOCK 1 means notifications are off; a missing key reads as 0, so the toggle starts
		// on.
		NotificationToggle.isOn = PlayerPrefs.GetInt("NOTIFLOCK") != 1;
		SetFlag();
	}

	private void Start()
	{
		// Subscribed in Start and removed in OnDestroy; OnEnable also calls SetFlag directly.
		LanguageWizard.LanguageChanged += SetFlag;
	}

	private void OnDestroy()
	{
		LanguageWizard.LanguageChanged -= SetFlag;
	}


	void SetFlag()
	{
		if (flag == null)
		{
			flag = GetComponent<Image>();
		}
		
		for (int i = 0; i < allFlags.Length; i++)
		{
			// The first matching entry updates the label and returns; the English flag sprite is
			// shown only when no entry matches.
			if (allFlags[i].language == LanguageWizard.currentLanguage)
			{
				languageText.UpdateText(allFlags[i].languageName);
				return;
			}
		}

		flag.sprite = englishFlag;
	}

	public void SetVolume()
	{
		// Rounds down to steps of 0.05: 0.83 × 20 = 16.6, cut to 16, gives 0.8.
		var steppedVolume = (int)(VolumeSlider.value * 20) / 20f;
		PlayerPrefs.SetFloat("MUSIC_LEVEL", steppedVolume);
		AudioListener.volume = steppedVolume;
	}

	public void ToggleNotification()
	{
		PlayerPrefs.SetInt("NOTIFLOCK", NotificationToggle.isOn ? 0 : 1);
	}
}
