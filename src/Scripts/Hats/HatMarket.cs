/*
 * Runs the hat market panel in the same way as the food market. Pages of HatsMarketSlot list
 * unlocked hats first, and a button unlocks a random locked hat for gems, or for free while no hat
 * is unlocked. Each purchase plays a 3.25-second chef animation with input blocked. HatsMarketSlot
 * sets the static SlotToDrop on drag or tap, and HatsEquipedSlot reads it to equip. UnequipHat
 * clears hat slot 0, then re-enables the pet and this panel so they redraw.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System.Collections;
public class HatMarket : MonoBehaviour
{

    public HatsEquipedSlot[] MenuSlots;
    public HatsMarketSlot[] slots;
    /// <summary>
    /// Market slot whose hat is being dragged or tapped; null when none.
    /// </summary>
    public static HatsMarketSlot SlotToDrop;
    public static HatMarket instance;
    public GameObject PurchaseHatButton;
    public Image newHatBfdRenderer;
    public Animator ChefAnimator;

    public Image dragObject;

    public StandaloneInputModule system;

    bool isDraging = false;

    public Image[] pages;
    public int PageID = 0;

    public Sprite UnselectedSprite;
    public Sprite SelectedSprite;
    public GameObject freeTXT;
    public GameObject priceTXT;
    public GameObject coinForPrice;

    /// <summary>
    /// Charged in gems, not coins.
    /// </summary>
    int NewHatPrice = 2;
    [HideInInspector]
    public List<int> OrderedHatIds = new List<int>();

    public GameObject raycastBlocker;

    void Start()
    {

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
        // Start index into OrderedHatIds for this page's first slot.
        int offset = PageID * slots.Length;
        Debug.Log(offset);
        //Ordenar Hates por si tienen o no:
        CanvasManager.instance.ChangeHeadetText(Google2u.Game.rowIds.Market_3);
        OrderedHatIds.Clear();
        for (int i = 0; i < HatsDataManager.TotalHats; i++)
        {
            if (HatsDataManager.isHatUnlocked(i))
            {
                OrderedHatIds.Add(i);
            }
        }

        // Free only while no hat is unlocked.
        if (OrderedHatIds.Count <= 0)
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

        // Locked hats follow unlocked ones, so OrderedHatIds holds every id from 0 to TotalHats -
        // 1 exactly once.
        for (int i = 0; i < HatsDataManager.TotalHats; i++)
        {
            if (!HatsDataManager.isHatUnlocked(i))
            {
                OrderedHatIds.Add(i);
            }
        }

        for (int i = 0; i < slots.Length; i++)
        {
            // Positions past TotalHats are blanked; because the list holds every hat, this matches
            // its count.
            if ((i + offset) >= HatsDataManager.TotalHats)
            {
                slots[i].DisableHats();
            }
            else
            {
                slots[i].HatId = OrderedHatIds[i + offset];
                slots[i].DrawHat();
            }
        }

        // Hidden once every hat is unlocked.
        PurchaseHatButton.SetActive(HatsDataManager.LockedHatCount == 0 ? false : true);
    }

    public void TryPurchaseNewHat()
    {
        // The || skips the gem charge when the hat is free.
        if (freeTXT.activeSelf || Inventory.PurchaseWithGems(NewHatPrice))
        {
            AudioManager.instance.PlaySound(eSoundClips.pulpoHats);
            int id = HatsDataManager.GetRandomLockedHat();
            ChefAnimator.SetBool("Cook", true);
            HatsDataManager.UnlockHat(id);
            newHatBfdRenderer.sprite = HatsDataManager.GetSprite(id);
            PurchaseHatButton.SetActive(false);
            StartCoroutine(RenablePurchase());

            freeTXT.SetActive(false);
            priceTXT.SetActive(true);
            coinForPrice.SetActive(true);

            raycastBlocker.SetActive(true);
        }
        else
        {
            // When the hat is not affordable, this closes the market and opens the shop.
            this.gameObject.SetActive(false);
            CanvasManager.instance.OpenShop();
        }
    }

    public void EnableDragObject(int itemId)
    {
        dragObject.sprite = HatsDataManager.GetSprite(itemId);
        dragObject.gameObject.SetActive(true);
        // The drag image sits under the pointer, 5 units in front of the main camera.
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
            Vector3 touchPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5f));
            dragObject.transform.position = touchPos;
        }
    }

    IEnumerator RenablePurchase()
    {
        // Clears any picked slot, so drops during the animation do nothing.
        SlotToDrop = null;
        yield return new WaitForSeconds(3.25f);
        // The redraw re-sorts the list and re-shows the button if locked hats remain.
        DrawPage();
        raycastBlocker.SetActive(false);
        ChefAnimator.SetBool("Cook", false);
    }

    public void MoveNextPage()
    {
        // Wraps around at pages.Length.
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

    public void UnequipHat()
    {
        // Writes -99 to slot 0, which DrawHat treats as empty like any negative value.
        HatsDataManager.RemoveCurrentHat(0);
        // Deactivating and then reactivating the pet re-runs its OnDisable and OnEnable.
        PetBehaviour.instance.gameObject.SetActive(false);
        PetBehaviour.instance.gameObject.SetActive(true);

        // The same toggle here re-runs OnEnable on this panel and its active children, so their
        // views redraw.
        this.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
    }
}
