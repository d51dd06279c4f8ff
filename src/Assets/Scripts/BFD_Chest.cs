/*
 * Chest reward popup for one item. TriggerBFD fills in the image and localized description and
 * shows the share button. GiveReward clears WorldItemsManager.startBFDShowItemRoutine, spawns 5
 * coin particles and calls Inventory.AddCoins(5). ExitBFD hides the popup, sets the flag back and
 * reinitializes the world.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BFD_Chest : MonoBehaviour
{
	[SerializeField] private Image itemImage;
	[SerializeField] private TextMeshProUGUI itemDescription;
	public WorldItemsManager itemsWorldManagerRef;
	public GameObject shareButton;
	public RectTransform screenshotRect;

	public void TriggerBFD(int ItemID)
	{
		itemImage.sprite = ItemController.GetSprite(ItemID, 0);
		gameObject.SetActive(true);

		itemDescription.UpdateText(LanguageWizard.GetItemDescription(ItemID, 0));
		shareButton.SetActive(true);
	}

	public void GiveReward()
	{
		WorldItemsManager.startBFDShowItemRoutine = false;
		ParticleManager.instance.SpawnBunch(5, itemImage.transform.position,
			ParticleManager.instance.ParticleSprites[4], eParticleTarget.coins, Color.white, 0.1f);
		Inventory.AddCoins(5);
	}

	public void ExitBFD()
	{
		gameObject.SetActive(false);
		WorldItemsManager.startBFDShowItemRoutine = true;
		itemsWorldManagerRef.InitializeWorld();
	}

	public void ShareScreen()
	{
		AxolScreenShare.instance.TakeScreenshotRect(screenshotRect, true, 1);
		// Hidden after capture, so sharing is offered once until TriggerBFD runs again.
		shareButton.SetActive(false);
	}
}
