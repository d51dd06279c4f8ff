/*
 * Returns the material at Index, or the first material when Index is past the end. A negative
 * Index still throws.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "FontMaterialPack", menuName = "TextMeshPro/Matieral Pack", order = 0)]
public class FontMaterialPack : ScriptableObject {

	public Material[] materials;

	public Material GetMaterial(int Index) {
		if (Index >= materials.Length) {
			return materials[0];
		}
		return materials[Index];
	}
}
