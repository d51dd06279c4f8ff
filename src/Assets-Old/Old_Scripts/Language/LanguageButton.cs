/*
 * Tints this button's own Image with isActive when its language is LanguageWizard's current one
 * and notActive otherwise, and on tap asks LanguageWizard to switch to that language. It redraws
 * on every enable and on each LanguageChanged event, which it listens to from Start until it is
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageButton : MonoBehaviour {
    public SystemLanguage language;
    public Button button;

    Image flag;
    public Color notActive;
    public Color isActive;
    private void Start()
    {
        if (button == null)
        {
            button = GetComponent<Button>();
        }
        button.onClick.AddListener(OnTap);
        LanguageWizard.LanguageChanged += DrawLanguage;
    }

    private void OnDestroy()
    {
        LanguageWizard.LanguageChanged -= DrawLanguage;
    }

    private void OnEnable()
    {
        DrawLanguage();
    }
    void DrawLanguage()
    {

        bool status = (language == LanguageWizard.currentLanguage) ? false : true;
        if (flag == null) { flag = GetComponent<Image>(); }
        if (status) { flag.color = notActive; } else { flag.color = isActive; }
 
    }

    public void OnTap()
    {
        LanguageWizard.SetLanguage(language);
    }
}
