/*
 * Shows one page of item slots for a room in the Axolog menu. The slots are the ItemSlot children,
 * found once and cached, and the page number times the slot count gives the first item index.
 * DrawItemsOnPage must run first, since it stores the room that PageLimit and the page-turning
 * methods use. Paging wraps around at both ends.
 */
using UnityEngine;

public class AxologPage : MonoBehaviour
{
    public int PageID;
	int DisplayRoom;

	public int PageLimit{
		get{
			// Gives the last valid page index: with 10 items and 4 slots, ceil(10/4) - 1 = 2,
			// giving pages 0, 1 and 2.
			return Mathf.CeilToInt((float)ItemController.ItemLimits[DisplayRoom] / slots.Length) - 1;
		}
	}
    public ItemSlot[] _slots;

    public ItemSlot[] slots
    {
        get {
            // Also rescans when the serialized array is empty, not only when it is null; inactive
            // children are included.
            if (_slots == null || _slots.Length == 0)
            {
                _slots = this.GetComponentsInChildren<ItemSlot>(true);
            }
            return _slots;
        }
    }

    public void DrawItemsOnPage(int RoomID)
    {
        int base_id = PageID * slots.Length;
		DisplayRoom = RoomID;

        for (int i = 0; i < slots.Length; i++)
        {
            // Slots past the room's item count are disabled: on page 2 with 10 items and 4 slots,
            // items 8 and 9 are drawn and slots 2 and 3 are disabled.
            if (base_id + i < ItemController.ItemLimits[DisplayRoom])
            {
                slots[i].DrawItem(base_id + i, RoomID, ItemController.GetSprite(base_id + i, ItemController.CurrentRoom));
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
        if (PageID > PageLimit)
        {
            PageID = 0;
        }
        DrawItemsOnPage(DisplayRoom);
    }

    public void MovePreviousPage()
    {
        PageID--;
        if (PageID < 0)
        {
            PageID = PageLimit;
        }
        DrawItemsOnPage(DisplayRoom);
    }
}
