/*
 * Shows this popup with the given sprite over the opened book; OpenBook(true) runs first, which
 * hides the main UI.
 */
using Google2u;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BFDNewItem : MonoBehaviour
{
    public Image itemDisplay;

    public void Trigger(int ItemID, int RoomID, Sprite displaySprite)
    {
        CanvasManager.instance.OpenBook(true);
        gameObject.SetActive(true);
        itemDisplay.sprite = displaySprite;
    }
}
