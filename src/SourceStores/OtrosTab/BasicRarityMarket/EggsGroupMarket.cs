/*
 * Runs the egg group market: pages of slots that show unlocked groups first and locked ones after,
 * and a purchase that unlocks a random locked group. A purchase is free while only group 0 is
 * unlocked, and costs gems otherwise. After a purchase the chef cooks, input is blocked, and a
 * coroutine jumps to the page holding the new group and redraws it 3.5 seconds later. DrawPage is
 * the one place that rebuilds slot contents, the price display and the page marker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class EggsGroupMarket : MonoBehaviour
{

    public EggsGroupPage[] pages;
    public EggsGroupPage mainPage;
    int PageID = 0;
    int EggGroupPrice = 20;

    EggsGroupMarketSlot[] slots;
    public static eRaces SlotToDrop;

    public static EggsGroupMarket instance;

    public GameObject PurchaseEggGroupButton;
    public Image newEggBfdRenderer;
    public Animator ChefAnimator;

    public Image dragObject;

    public StandaloneInputModule system;

    bool isDraging;

    public List<int> OrderedEggGroupsIds = new List<int>();

    public Transform[] PageNodes;
    public Transform currentNodeMark;

    public GameObject freeTXT;
    public GameObject priceTXT;
    public GameObject coinForPrice;

    public GameObject raycastBlocker;

    public GashaponManager gashaponMngr;

    void Start()
    {

        // Only the first market to start becomes the shared instance.
        if (EggsGroupMarket.instance == null)
        {
            instance = this;
        }
        DrawPage();
    }


    void OnDisable()
    {
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // Clears a blocker that may have stayed on if the market closed during the purchase delay.
        raycastBlocker.SetActive(false);
    }

    void DrawPage()
    {

        if (mainPage != null)
        {
            mainPage.gameObject.SetActive(false);
        }
        mainPage = pages[PageID];
        slots = pages[PageID].slots;
        mainPage.gameObject.SetActive(true);
        CanvasManager.instance.ChangeHeadetText(Google2u.Game.rowIds.Market_2);
        OrderedEggGroupsIds.Clear();

        // Pages overlap by three slots: with five slots per page, page 0 shows list entries 0 to
        // 4, and page 1 starts at 5 minus 3, showing entries 2 to 6.
        int offset = Mathf.Clamp((PageID * slots.Length) - 3, 0, 100);
        for (int i = 0; i < EggsGroupDataManager.TotalGroups; i++)
        {
            // Unlocked groups go first; group 0 is left out of both passes.
            if (EggsGroupDataManager.isEggUnlocked((eRaces)i) && i != 0)
            {
                OrderedEggGroupsIds.Add(i);
            }
        }
        // If no group besides 0 is unlocked, the next purchase is free; TryPurchase reads freeTXT
        // to decide that.
        if (OrderedEggGroupsIds.Count <= 0)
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
        for (int i = 0; i < EggsGroupDataManager.TotalGroups; i++)
        {
            if (!EggsGroupDataManager.isEggUnlocked((eRaces)i) && i != 0)
            {
                OrderedEggGroupsIds.Add(i);
            }
        }

        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].GroupID = OrderedEggGroupsIds[i + offset];
            slots[i].DrawEggGroup();
        }
        PurchaseEggGroupButton.SetActive(!(EggsGroupDataManager.LockedGroupCount == 0));

        // Moves the marker under this page's node and zeros its local position so it sits on the
        // node.
        currentNodeMark.transform.parent = PageNodes[PageID];
        currentNodeMark.transform.localPosition = Vector3.zero;
    }

    public void TryPurchase()
    {
        // A free purchase skips the gem charge; a failed charge closes the market and opens the
        // shop.
        if (freeTXT.activeSelf || Inventory.PurchaseWithGems(EggGroupPrice))
        {
            AudioManager.instance.PlaySound(eSoundClips.pulpoResearch);
            eRaces boughtEggGroup = EggsGroupDataManager.GetRandomLockedGroup();
            ChefAnimator.SetBool("Cook", true);
            EggsGroupDataManager.UnlockEggGroup(boughtEggGroup);
            newEggBfdRenderer.sprite = EggsGroupDataManager.GetSprite(boughtEggGroup);
            PurchaseEggGroupButton.SetActive(false);
            // Stored so that RenablePurchase can find which page holds the new group.
            SlotToDrop = boughtEggGroup;
            this.StartCoroutine(RenablePurchase());
            freeTXT.SetActive(false);
            priceTXT.SetActive(true);
            coinForPrice.SetActive(true);
            raycastBlocker.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
            CanvasManager.instance.OpenShop();
        }
    }

    public void MoveNextPage()
    {
        PageID++;
        if (PageID >= pages.Length)
        {
            PageID = 0;
        }
        DrawPage();
    }

    public void MovePreviousPage()
    {
        PageID--;
        if (PageID < 0)
        {
            PageID = pages.Length - 1;
        }
        DrawPage();
    }

    private IEnumerator RenablePurchase()
    {

        for (int i = 0; i < pages.Length; i++)
        {
            for (int j = 0; j < pages[i].slots.Length; j++)
            {
                // Break leaves only the inner loop, so when several pages hold the group the last
                // one scanned wins.
                if (pages[i].slots[j].EggGroup == SlotToDrop)
                {
                    PageID = i;
                    break;
                }
            }
        }

        // Waits while the chef's Cook state is on; redrawing afterwards reveals the newly unlocked
        // slot.
        yield return new WaitForSeconds(3.5f);
        DrawPage();
        raycastBlocker.SetActive(false);
        ChefAnimator.SetBool("Cook", false);
        gashaponMngr.ShowMoreEggs();
    }

}
