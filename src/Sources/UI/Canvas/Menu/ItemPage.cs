/*
 * Shows one page of item slots for a room and flips pages with wrap-around, from the last page
 * back to the first and the other way.
 */
using UnityEngine;

public class ItemPage : MonoBehaviour
{
    public int PageID;
    private int DisplayRoom;

    public ItemSlot[] _slots;
    /// <summary>
    /// The last page index: 60 items over 16 slots is ceil(3.75) - 1 = 3.
    /// </summary>
    public int PageLimit { get { return Mathf.CeilToInt((float)ItemController.ItemLimits[DisplayRoom] / slots.Length) - 1; } }

    public ItemSlot[] slots
    {
        get
        {
            // Falls back to child slots, inactive ones included, when the array is unset or empty.
            if (_slots == null || _slots.Length == 0) { _slots = GetComponentsInChildren<ItemSlot>(true); }
            return _slots;
        }
    }

    public void DrawItemsOnPage(int RoomID)
    {
        // For example, page 3 with 16 slots covers items 48–63, so the slots for 60–63 are
        // disabled.
        int offset = PageID * slots.Length;

        DisplayRoom = RoomID;

        for (int i = 0; i < slots.Length; i++)
        {
            if (offset + i < ItemController.ItemLimits[DisplayRoom])
            {
                // The sprite is looked up with ItemController.CurrentRoom, while the unlock state
                // uses RoomID.
                slots[i].DrawItem(offset + i, RoomID, ItemController.GetSprite(offset + i,ItemController.CurrentRoom));
      
            }
            else
            {
                slots[i].DisableSlot();
            }
        }
    }

    public void MoveNextPage()
    {
        PageID++;
        if (PageID > PageLimit) { PageID = 0; };
        DrawItemsOnPage(DisplayRoom);

    }
    public void MovePreviousPage()
    {
        PageID--;
        if (PageID < 0) { PageID = PageLimit; };
        DrawItemsOnPage(DisplayRoom);
    }
}
