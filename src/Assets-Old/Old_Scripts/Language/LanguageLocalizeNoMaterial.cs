/*
 * Sets a TextMeshPro label to the current language's text for id plus the addAtTheEnd suffix, then
 * raises TextChanged with itself; font and material are left as they are.
 */
using TMPro;
using UnityEngine;
public class LanguageLocalizeNoMaterial : MonoBehaviour {
    public TextMeshProUGUI label;
    public string id;
    public string addAtTheEnd;

    public int MaterialId = 0;

    public delegate void LanguageLocalizer(LanguageLocalizeNoMaterial LabelLocalizer);
    public event LanguageLocalizer TextChanged;

    private void OnEnable()
    {
        // Listens only while enabled, so the immediate redraw catches up on changes missed in the
        // meantime.
        LanguageWizard.LanguageChanged += DrawText;
        DrawText();
    }
    void DrawText()
    {
       label.UpdateText(LanguageWizard.GetGameText(id) + addAtTheEnd);
        if (TextChanged != null) { TextChanged(this); }
    }
    private void OnDisable()
    {
        LanguageWizard.LanguageChanged -= DrawText;
    }
}
