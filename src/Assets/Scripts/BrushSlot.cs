/*
 * One paid color choice in the recolor window. Enable stores the color and draws its sprite and
 * price. A tap that PurchaseWithCoins(Price) accepts flies the brush sprite to the evolution
 * image. On arrival, OnColorChanged applies the color, triggers the color break and hides the
 * object two levels up.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BrushSlot : MonoBehaviour
{
	public Image brushRenderer;
	public TextMeshProUGUI priceLabel;
	public GameObject Lock;
	public eAxolType color;
	public Color LockedColor;
	public int Price = 100;

	public void Enable(eAxolType colorToDraw)
	{
		gameObject.SetActive(true);
		color = colorToDraw;
		Draw(color);
	}

	public void Disable()
	{
		gameObject.SetActive(false);
	}

	void Draw(eAxolType Color)
	{
		// Reads the field color, which Enable sets just before calling this method.
		brushRenderer.sprite = ColorDataController.GetSprite(color);

		priceLabel.text = Price.ToString();
	}

	public void OnBrushTap()
	{
		if (Inventory.PurchaseWithCoins(Price))
		{
			ParticleManager.instance.SpawnParticle(transform.position, brushRenderer.sprite,
				ExperienceBehaviour.instance.evoStrongestImage.transform, OnColorChanged);
		}
		else
		{
			CanvasManager.instance.OpenShop();
		}
	}

	private void OnColorChanged()
	{
		AxolotlEvolution.SetAxolotlIdentifier(color);

		ExperienceBehaviour.instance.CallColorBreak();

		transform.parent.parent.gameObject.SetActive(false);
	}
}
