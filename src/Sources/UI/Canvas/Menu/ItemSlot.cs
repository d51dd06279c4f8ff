/*
 * Displays one collection item: unlocked items appear in full colour and can be tapped, while
 * locked ones are tinted black and not interactable. A tap forwards the slot to ItemLog.instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemSlot : MonoBehaviour {
    public Image display;
    public Button button;

    bool isUnlocked;
    public int itemID;

    public void DrawItem(int ItemID, int RoomID ,Sprite itemSprite)
    {
        isUnlocked = ItemController.isItemUnlocked(ItemID, RoomID);

        itemID = ItemID;

        display.enabled = true;
        display.sprite = itemSprite;

        if (isUnlocked)
        {
            button.interactable = true;
            display.color = Color.white;
        } else
        {
            button.interactable = false;
            display.color = Color.black;
        }
    }

    public void DisableSlot()
    {
        // Hides only the image; the button's interactable state stays as it was last drawn.
        display.enabled = false;
    }

    public void OnTap()
    {
       ItemLog.instance.SelectItem(this);
    }
}
