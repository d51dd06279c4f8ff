// Stand-in for TextMesh Pro (TMPro): a UI text with its font asset and material.
using UnityEngine;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject { }
    public class TextMeshProUGUI : UnityEngine.UI.MaskableGraphic
    {
        public string text = "";
        public TMP_FontAsset font;
        public Material fontSharedMaterial;
    }
}
