/*
 * Switches the renderer between sprites a and b, in edit mode as well as in play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class HabitatSpriteSwap : MonoBehaviour {
	public Sprite a,b;
	public SpriteRenderer render;


	void SwapA () {
		render.sprite = a;
	}
	void SwapB () {
		render.sprite = b;
	}
}
