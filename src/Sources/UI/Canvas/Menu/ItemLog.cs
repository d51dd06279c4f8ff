/*
 * Drives the item collection menu. On enable it has mainPage draw the current room's items, marks
 * the current page among the dots and hides dots past the last page. The arrows page through with
 * wrap-around, and tapping an unlocked slot shows its sprite and localized description.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemLog : MonoBehaviour {

    public ItemPage mainPage;
    public Sprite UnselectedSprite;
    public Sprite SelectedSprite;

    public Image selectedRenderer;
    public TextMeshProUGUI selectedDescription;

    [SerializeField]
    private Image[] dots;

    public static ItemLog instance;

    public void OnEnable()
    {
        if (instance == null)
            instance = this;

        mainPage.DrawItemsOnPage(ItemController.CurrentRoom);
        DrawCircles();
        for (int i = 0; i < dots.Length; i++)
        {
            // PageLimit is the last page index, so with 60 items and 12 slots (PageLimit 4), dots
            // 0–4 stay visible.
            if (i > mainPage.PageLimit)
            {
                dots[i].gameObject.SetActive(false);
            } else
            {
                dots[i].gameObject.SetActive(true);
            }

        }
    }

    public void MovePagesForward()
    {
        mainPage.MoveNextPage();
        DrawCircles();
    }

    public void MovePagesBackward()
    {
        mainPage.MovePreviousPage();
        DrawCircles();
    }

    public void DrawCircles() {
        for (int i = 0; i < dots.Length; i++)
        {
            if (i == mainPage.PageID)
            {
                dots[i].sprite = SelectedSprite;
            } else
            {
                dots[i].sprite = UnselectedSprite;
            }
        }
    }

    public void SelectItem(ItemSlot slot)
    {
        // Checks room 0 whatever CurrentRoom is; a locked item leaves the previous selection on
        // show.
        if (ItemController.isItemUnlocked(slot.itemID,0)) {
            selectedRenderer.sprite = slot.display.sprite;
            selectedDescription.text = LanguageWizard.GetItemDescription(slot.itemID, 0);
        }
    }
}
