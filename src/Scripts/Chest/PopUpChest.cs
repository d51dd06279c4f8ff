/*
 * Sets up a chest popup from its slot states and acts on the first matching slot. On enable, Open
 * shows if any slot is Ready. Trigger shows only if none is Ready but one is Brewing. Unlock is
 * interactable if any slot is Locked. Each Try method taps the first slot in its state and closes
 * the popup; with no match, it does nothing and the popup stays open.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpChest : MonoBehaviour
{
    public ChestSlot[] slots;
    public Button OpenButton;
    public Button TriggerButton;
    public Button UnlockButton;

    public void OnEnable()
    {
        OpenButton.gameObject.SetActive(false);
        TriggerButton.gameObject.SetActive(false);
        for (int i = 0; i < slots.Length; i++)
        {
            if (slots[i].state == eChestSlotState.Ready)
            {
                OpenButton.gameObject.SetActive(true);
            }
        }
        // Reads the result of the Ready scan above, so Trigger can appear only when Open did not.
        if (!OpenButton.gameObject.activeInHierarchy)
        {
            for (int j = 0; j < slots.Length; j++)
            {
                if (slots[j].state == eChestSlotState.Brewing)
                {
                    TriggerButton.gameObject.SetActive(true);
                    break;
                }
            }
        }
        else
        {
            TriggerButton.gameObject.SetActive(false);
        }
        UnlockButton.interactable = false;
        for (int k = 0; k < slots.Length; k++)
        {
            if (slots[k].state == eChestSlotState.Locked)
            {
                UnlockButton.interactable = true;
                break;
            }
        }
    }

    public void TryOpenSlot()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            if (slots[i].state == eChestSlotState.Ready)
            {
                slots[i].OnTap();
                Disable();
                break;
            }
        }
    }

    public void TryTriggerSlot()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            if (slots[i].state == eChestSlotState.Brewing)
            {
                slots[i].OnTap();
                Disable();
                break;
            }
        }
    }

    public void TryUnlockSlot()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            if (slots[i].state == eChestSlotState.Locked)
            {
                slots[i].OnTap();
                Disable();
                break;
            }
        }
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }
}
