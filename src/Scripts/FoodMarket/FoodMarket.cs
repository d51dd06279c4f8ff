/*
 * Drives the food market panel, whose pages of FoodMarketSlot show unlocked foods first and locked
 * ones after. A purchase button unlocks a random locked food for coins, or for free while at most
 * one food is unlocked. FoodMarketSlot sets the static SlotToDrop when a slot is dragged or
 * tapped, and FoodMenuSlot reads it to equip the food; this class owns the floating drag image.
 * Each purchase blocks input and plays the chef animation for 3.25 seconds before the page is
 * redrawn.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;

public class FoodMarket : MonoBehaviour
{
    public FoodMenuSlot[] MenuSlots;

    public FoodMarketSlot[] slots;

    /// <summary>
    /// Market slot whose food is being dragged or tapped; null when nothing is picked.
    /// </summary>
    public static FoodMarketSlot SlotToDrop;

    public static FoodMarket instance;

    public GameObject PurchaseFoodButton;
    public Image newFoodBfdRenderer;
    public Animator ChefAnimator;

    public Image dragObject;
    public StandaloneInputModule system;
    public GameObject freeTXT;
    public GameObject priceTXT;
    public GameObject coinForPrice;

    int NewFoodPrice = 250;

    bool isDraging = false;

    [HideInInspector]
    public List<int> OrderedFoodIds = new List<int>();

    public GameObject raycastBlocker;

    public Image[] pages;
    public int PageID = 0;

    public Sprite UnselectedSprite;
    public Sprite SelectedSprite;

    void Start()
    {

        // The first market to start keeps the static instance, and later ones do not replace it.
        if (instance == null)
        {
            instance = this;
        }

        DrawPage();
        DrawCircles();
    }

    void OnDisable()
    {
        this.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // Clears the input blocker every time the panel opens.
        raycastBlocker.SetActive(false);
    }

    void DrawPage()
    {
        // Index into OrderedFoodIds for this page's first slot; with 6 slots, page 2 starts at
        // entry 12.
        int offset = PageID * slots.Length;
        CanvasManager.instance.ChangeHeadetText(Google2u.Game.rowIds.Market_1);
        //Ordenar alimento por si tienen o no:
        OrderedFoodIds.Clear();

        for (int i = 0; i < FoodDataManager.TotalFoods; i++)
        {
            if (FoodDataManager.isFoodUnlocked(i))
            {
                OrderedFoodIds.Add(i);
            }
        }

        // Shows the free label while unlocked foods (total minus locked) number one or fewer.
        if (FoodDataManager.TotalFoods - FoodDataManager.LockedFoodCount <= 1)
        {
            freeTXT.SetActive(true);

            priceTXT.SetActive(false);
            coinForPrice.SetActive(false);
        }
        else
        {
            freeTXT.SetActive(false);
            priceTXT.SetActive(true);
            coinForPrice.SetActive(true);
        }

        // Locked foods are appended after the unlocked ones, so they fill the later slots and
        // pages.
        for (int i = 0; i < FoodDataManager.TotalFoods; i++)
        {
            if (!FoodDataManager.isFoodUnlocked(i))
            {
                OrderedFoodIds.Add(i);
            }
        }

        for (int i = 0; i < slots.Length; i++)
        {
            // Slots past the end of the list are drawn empty.
            if ((i + offset) < OrderedFoodIds.Count)
            {
                slots[i].FoodId = OrderedFoodIds[i + offset];
                slots[i].DrawFood();
            }
            else
            {
                slots[i].DrawEmpty();
            }
        }

        // Hides the purchase button once nothing is left to unlock.
        PurchaseFoodButton.SetActive(FoodDataManager.LockedFoodCount == 0 ? false : true);
    }

    public void TryPurchaseNewFood()
    {
        // The || skips the coin charge whenever the free label is shown.
        if (freeTXT.activeSelf || Inventory.PurchaseWithCoins(NewFoodPrice))
        {
            AudioManager.instance.PlaySound(eSoundClips.pulpoFood);
            int id = FoodDataManager.GetRandomLockedFood();
            ChefAnimator.SetBool("Cook", true);
            FoodDataManager.UnlockFood(id);
            newFoodBfdRenderer.sprite = FoodDataManager.GetSprite(id);
            PurchaseFoodButton.SetActive(false);
            StartCoroutine(RenablePurchase());

            freeTXT.SetActive(false);
            priceTXT.SetActive(true);
            coinForPrice.SetActive(true);

            // Blocks input until RenablePurchase clears it.
            raycastBlocker.SetActive(true);
        }
        else
        {
            // When the food is neither free nor affordable, this closes the market and opens the
            // shop.
            this.gameObject.SetActive(false);
            CanvasManager.instance.OpenShop();
        }
    }

    public void EnableDragObject(int itemId)
    {
        dragObject.sprite = FoodDataManager.GetSprite(itemId);
        dragObject.gameObject.SetActive(true);
        // Projects the pointer to a point 5 units in front of the main camera.
        Vector3 touchPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5f));
        dragObject.transform.position = touchPos;
        isDraging = true;
    }

    public void DisbaleDragObject()
    {
        dragObject.gameObject.SetActive(false);
        isDraging = false;
    }

    void FixedUpdate()
    {
        if (isDraging)
        {
            // Keeps the drag image under the pointer for as long as isDraging is set.
            Vector3 touchPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5f));
            dragObject.transform.position = touchPos;
        }
    }

    IEnumerator RenablePurchase()
    {
        // Clears any picked slot, so a drop during the animation finds nothing to equip.
        SlotToDrop = null;
        yield return new WaitForSeconds(3.25f);
        // The redraw re-sorts the list with the new food and re-shows the button if locked foods
        // remain.
        DrawPage();
        ChefAnimator.SetBool("Cook", false);
        raycastBlocker.SetActive(false);
    }

    public void MoveNextPage()
    {
        // Wraps from the last page to the first; the page count is pages.Length.
        PageID = PageID + 1;
        if (PageID >= pages.Length)
        {
            PageID = 0;
        }
        DrawPage();
        DrawCircles();
    }
    public void MovePreviousPage()
    {
        PageID = PageID - 1;
        if (PageID < 0)
        {
            PageID = pages.Length - 1;
        }
        DrawPage();
        DrawCircles();
    }

    public void DrawCircles()
    {
        for (int i = 0; i < pages.Length; i++)
        {
            if (i == PageID)
            {
                pages[i].sprite = SelectedSprite;
            }
            else
            {
                pages[i].sprite = UnselectedSprite;
            }
        }
    }
}
