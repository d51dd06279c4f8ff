/*
 * Sets a label's text and, only when the material id is above zero, swaps in a shared font
 * material from the language material pack.
 */
using TMPro;

public static class ExtensionMethods
{
    public static void UpdateText(this TextMeshProUGUI label, string text, int materialID = 0)
    {
        label.text = text;
        if (materialID > 0)
            label.fontSharedMaterial = LanguageWizard.MaterialPack.GetMaterial(materialID);
    }
}
