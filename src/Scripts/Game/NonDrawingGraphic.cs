// More info about image masks: https://docs.unity3d.com/ScriptReference/UI.Mask.html

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Graphic that renders nothing: its mesh is always cleared, and its material and vertex dirty
/// calls do nothing.
/// </summary>
public class NonDrawingGraphic : Graphic
{
    public override void SetMaterialDirty() { return; }
    public override void SetVerticesDirty() { return; }

    protected override void OnPopulateMesh(VertexHelper vh) { vh.Clear(); return; }

}
