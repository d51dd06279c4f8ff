// Stand-in for Unity's UI, EventSystem and UnityEvent (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's UI components, pointer-event interfaces and UnityEvent, running listeners
    /// and persistent calls through PlayerHost; Button and Toggle answer a click only when active
    /// and IsInteractable holds, and Slider maps the pointer's world x onto its value.
    /// </summary>
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string method;
        public object argument;
        internal void Invoke(object[] eventArgs)
        {
            if (target == null) return;
            object[] args = argument != null ? new[] { argument } : eventArgs;
            PlayerHost.Invoke(target, method, PlayerHost.HasMethod(target, method, args.Length) ? args : new object[0]);
        }
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        internal List<PersistentCall> persistent = new List<PersistentCall>();
        internal void InvokePersistent(params object[] args) { foreach (PersistentCall c in persistent.ToList()) c.Invoke(args); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke()
        {
            InvokePersistent();
            foreach (UnityAction a in calls.ToList()) PlayerHost.Call(() => { a(); return null; });
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg)
        {
            InvokePersistent(arg);
            foreach (UnityAction<T0> a in calls.ToList()) PlayerHost.Call(() => { a(arg); return null; });
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

    public class BaseEventData
    {
        /// <summary>
        /// The event system is dropped here, where Unity keeps it on the event data.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position;
    }

    public class UIBehaviour : MonoBehaviour { }
    /// <summary>
    /// IsPointerOverGameObject here only checks whether the last pointer target's own transform is
    /// a RectTransform, where Unity asks its raycasters about the current pointer.
    /// </summary>
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current => FindObjectOfType<EventSystem>();
        /// <summary>Whether the last pointer went to a UI object.</summary>
        public bool IsPointerOverGameObject() => PlayerHost.lastPointerTarget != null && PlayerHost.lastPointerTarget.transform is RectTransform;
    }
    public enum EventTriggerType { Drop = 6, BeginDrag = 13, EndDrag = 14 }
    /// <summary>Calls set in the inspector for the pointer's events on this object.</summary>
    public class EventTrigger : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDropHandler
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }
        [Serializable] public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }
        /// <summary>
        /// Only begin-drag, end-drag and drop reach these entries here, while Unity's EventTrigger
        /// handles every pointer event type.
        /// </summary>
        public List<Entry> triggers = new List<Entry>();
        void Execute(EventTriggerType id, BaseEventData data)
        {
            foreach (Entry e in triggers.ToList()) if (e.eventID == id) e.callback.Invoke(data);
        }
        public void OnBeginDrag(PointerEventData eventData) => Execute(EventTriggerType.BeginDrag, eventData);
        public void OnEndDrag(PointerEventData eventData) => Execute(EventTriggerType.EndDrag, eventData);
        public void OnDrop(PointerEventData eventData) => Execute(EventTriggerType.Drop, eventData);
    }
    public class BaseInputModule : UIBehaviour { }
    public class StandaloneInputModule : BaseInputModule { }
}

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        /// <summary>
        /// Does nothing here; Unity's empties its vertex and index lists.
        /// </summary>
        public void Clear() { }
    }

    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public Material material;
        public bool raycastTarget = true;
        /// <summary>
        /// Both dirty calls do nothing here, where Unity queues the graphic for a rebuild.
        /// </summary>
        public virtual void SetMaterialDirty() { }
        public virtual void SetVerticesDirty() { }
        protected virtual void OnPopulateMesh(VertexHelper vh) { }
    }
    public class MaskableGraphic : Graphic { }
    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }
    public class RawImage : MaskableGraphic
    {
        public Texture texture;
        public Rect uvRect = new Rect(0, 0, 1, 1);
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        /// <summary>Interactable itself and in every CanvasGroup above it, as Unity's.</summary>
        public bool IsInteractable()
        {
            if (!interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
                foreach (CanvasGroup g in t.gameObject.components.OfType<CanvasGroup>())
                {
                    if (g.enabled && !g.interactable) return false;
                    if (g.ignoreParentGroups) return true;
                }
            return true;
        }
    }
    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && IsInteractable()) onClick.Invoke();
        }
    }
    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on = true;
        public bool isOn
        {
            get => on;
            set { if (on != value) { on = value; onValueChanged.Invoke(value); } }
        }
        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && IsInteractable()) isOn = !isOn;
        }
    }
    /// <summary>A horizontal slider: a press or drag sets the value from the pointer's place along its width.</summary>
    public class Slider : Selectable, IPointerDownHandler, IDragHandler
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue, maxValue = 1;
        float current;
        public float value
        {
            get => current;
            set { float v = Mathf.Clamp(value, minValue, maxValue); if (v != current) { current = v; onValueChanged.Invoke(v); } }
        }
        void Follow(PointerEventData e)
        {
            if (!IsInteractable()) return;
            float width = (transform as RectTransform)?.rect.width * transform.lossyScale.x ?? 1;
            float x = Camera.main.ScreenToWorldPoint(e.position).x - transform.position.x;
            value = Mathf.Lerp(minValue, maxValue, x / width + 0.5f);
        }
        public void OnPointerDown(PointerEventData eventData) => Follow(eventData);
        public void OnDrag(PointerEventData eventData) => Follow(eventData);
    }
    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
    }
}
