/*
 * Draws one habitat slot. Show enables the face and the sprite swapper and applies the adult
 * material for the given family and local IDs. Hide disables them and shows the locked sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class HabitatAxolotl : MonoBehaviour {
	private Image _mainRenderer;
	public CanvasGroup group;
	public Sprite LockedSprite;
	public Image face;
	public SpriteSwaper swaper;
	/// <summary>
	/// Looks up the Image on first access and caches it for later calls.
	/// </summary>
	public Image mainRenderer
	{
		get {
			if (_mainRenderer == null) {
				_mainRenderer = GetComponent<UnityEngine.UI.Image>();
			}
			return _mainRenderer;
		}
	}

	public void Show(int FamiltyID,int LocalID)
	{
		if (face != null) {
			face.enabled = true;
		}
		swaper.enabled = true;

		mainRenderer.material = Skinner.instance.GetRawAdultMaterial(FamiltyID, LocalID).main;
	}
	public void Hide()
	{
		if (face != null) {
			face.enabled = false;
		}
		if (swaper != null) {
			swaper.enabled = false;
		}
		mainRenderer.sprite = LockedSprite;
	}
}
