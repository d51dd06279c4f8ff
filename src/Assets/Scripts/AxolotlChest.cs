/*
 * A chest that waits for one tap after TriggerChestInteraction, then hands the chest over to the
 * treasure hunt and hides itself.
 */
using Google2u;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AxolotlChest : MonoBehaviour
{
    public SpriteRenderer chestRenderer;
	public void TriggerChestInteraction()
	{
		PetInput.TapInput += RedeemChest;
	}

    public void EnableVisual(Sprite sprite = null)
    {
        // A null sprite keeps the renderer's current sprite.
        if(sprite != null)
            chestRenderer.sprite = sprite;

        this.gameObject.SetActive(true);
    }

	private void RedeemChest(PointerEventData data)
	{
        // Unsubscribing first means each subscription handles a single tap.
        PetInput.TapInput -= RedeemChest;

        if (TreasureHuntBehaviour.instance.CarriesChest)
        {
            TreasureHuntBehaviour.instance.SendMessage("OnChestDeliver");
        }

        this.gameObject.SetActive(false);
    }
}
