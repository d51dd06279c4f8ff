/*
 * Relays EventSystem pointer callbacks on this object to static events, so subscribers need no
 * reference to it. Each handler checks for subscribers first, so events with none are ignored.
 * Because the events are static, a subscriber receives input from every PetInput instance and
 * stays referenced until it unsubscribes.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PetInput : MonoBehaviour, IPointerClickHandler, IDragHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, IBeginDragHandler, IEventSystemHandler
{
    public delegate void AxolotlInputEvent(PointerEventData data);

    public static event AxolotlInputEvent TapInput;
    public static event AxolotlInputEvent DragInput;
    public static event AxolotlInputEvent DragEnterInput;

    public static event AxolotlInputEvent PointerUpInput;
    public static event AxolotlInputEvent PointerEnterInput;
    public static event AxolotlInputEvent PointerExitInput;

    public void OnPointerClick(PointerEventData data)
    {
        if (TapInput != null)
        {
            TapInput(data);
        }
    }

    public void OnDrag(PointerEventData data)
    {
        if (DragInput != null)
        {
            DragInput(data);
        }
    }

    public void OnPointerUp(PointerEventData data)
    {
        if (PointerUpInput != null)
        {
            PointerUpInput(data);
        }
    }

    public void OnPointerEnter(PointerEventData data)
    {
        if (PointerEnterInput != null)
        {
            PointerEnterInput(data);
        }
    }

    public void OnPointerExit(PointerEventData data)
    {
        if (PointerExitInput != null)
        {
            PointerExitInput(data);
        }
    }

    /// <summary>
    /// Begin-drag is raised as DragEnterInput, not under a begin-drag name.
    /// </summary>
    public void OnBeginDrag(PointerEventData data)
    {
        if (DragEnterInput != null)
        {
            DragEnterInput(data);
        }
    }
}
