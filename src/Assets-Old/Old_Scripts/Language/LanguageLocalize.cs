/*
 * Fills a TextMeshPro label with the current language's text for id plus the addAtTheEnd suffix.
 * It also applies the language's font and the MaterialPack material chosen by MaterialId, then
 * raises TextChanged with itself.
 */
using TMPro;
using UnityEngine;
public class LanguageLocalize : MonoBehaviour {
	public TextMeshProUGUI label;
	public string id;
    public string addAtTheEnd;

    public int MaterialId = 0;

    public delegate void LanguageLocalizer(LanguageLocalize LabelLocalizer);
    public event LanguageLocalizer TextChanged;

    private void OnEnable()
    {
        // Listens only while enabled, so this immediate redraw catches up on any change missed
        // while disabled.
        LanguageWizard.LanguageChanged += DrawText;
        DrawText();
    }
    void DrawText()
    {
       label.font = LanguageWizard.CurrentFont;
       label.fontSharedMaterial = LanguageWizard.MaterialPack.GetMaterial(MaterialId);
       label.UpdateText(LanguageWizard.GetGameText(id) + addAtTheEnd);
        if (TextChanged != null) { TextChanged(this); }
    }
    private void OnDisable()
    {
        LanguageWizard.LanguageChanged-=DrawText;
    }
}
