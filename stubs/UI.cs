// A stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems), not the
// engine: controls hold what the scripts set, fire their events, and the EventSystem selects,
// submits and navigates; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// Selection runs through EventSystem.Update, which each frame turns the axes into one push per
    /// change of direction, clicks a selected Button on Submit and moves selection via
    /// Selectable.FindSelectable; SetSelectedGameObject tells the old control's deselect handlers
    /// before the new one's select handlers.
    /// </summary>
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>A listener's exception is logged and the other listeners still run.</summary>
    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
                try { call(); } catch (Exception e) { Engine.LogException(e); }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
                try { call(arg0); } catch (Exception e) { Engine.LogException(e); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface ISelectHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler { void OnDeselect(BaseEventData eventData); }
    public class BaseEventData { }

    /// <summary>
    /// Selection, Submit (clicks the selected Button) and Horizontal/Vertical navigation along the
    /// selected control's Navigation, once per push.
    /// </summary>
    public class EventSystem : MonoBehaviour
    {
        GameObject selected;
        Vector2 lastPush;

        public static EventSystem current
        {
            get
            {
                foreach (Object o in Engine.FindAll(typeof(EventSystem)))
                    if (((EventSystem)o).enabled) return (EventSystem)o;
                return null;
            }
        }

        public GameObject currentSelectedGameObject { get { return selected; } }

        public void SetSelectedGameObject(GameObject selected)
        {
            if (this.selected == selected) return;
            GameObject old = this.selected;
            this.selected = selected;
            BaseEventData data = new BaseEventData();
            if (old != null)
                foreach (Component c in old.components.ToArray())
                    if (c is IDeselectHandler h && !c.destroyed) Handle(() => h.OnDeselect(data));
            if (selected != null)
                foreach (Component c in selected.components.ToArray())
                    if (c is ISelectHandler h && !c.destroyed) Handle(() => h.OnSelect(data));
        }

        static void Handle(Action a) { try { a(); } catch (Exception e) { Engine.LogException(e); } }

        void Update()
        {
            float h = Input.GetAxisRaw("Horizontal"), v = Input.GetAxisRaw("Vertical");
            Vector2 push = Math.Abs(h) > 0.5f && Math.Abs(h) >= Math.Abs(v) ? new Vector2(Math.Sign(h), 0)
                         : Math.Abs(v) > 0.5f ? new Vector2(0, Math.Sign(v)) : Vector2.zero;
            Vector2 last = lastPush;
            lastPush = push;
            if (selected == null || !selected.activeInHierarchy) return;
            UI.Selectable s = selected.GetComponent<UI.Selectable>();
            if (Input.GetButtonDown("Submit") && s is UI.Button b) b.onClick.Invoke();
            if (push != last && push != Vector2.zero && s != null)
            {
                UI.Selectable next = s.FindSelectable(push);
                if (next != null) SetSelectedGameObject(next.gameObject);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public struct Navigation
    {
        public enum Mode { Automatic, Explicit }
        public Mode mode { get; set; }
        public Selectable selectOnLeft { get; set; }
        public Selectable selectOnRight { get; set; }
    }

    public class Selectable : MonoBehaviour
    {
        public Navigation navigation { get; set; }

        /// <summary>Explicit links, or else the nearest active control in that direction.</summary>
        internal Selectable FindSelectable(Vector2 dir)
        {
            Navigation n = navigation;
            if (n.mode == Navigation.Mode.Explicit)
            {
                // Explicit links exist only for left and right here, so a vertical push in
                // Explicit mode selects nothing, while Unity's Navigation also holds up and down
                // links.
                Selectable s = dir.x < 0 ? n.selectOnLeft : dir.x > 0 ? n.selectOnRight : null;
                return s != null && s.isActiveAndEnabled ? s : null;
            }
            Selectable best = null;
            float bestScore = 0f;
            Vector2 here = transform.position;
            foreach (Object o in Engine.FindAll(typeof(Selectable)))
            {
                Selectable s = (Selectable)o;
                if (s == this || !s.enabled) continue;
                Vector2 d = (Vector2)s.transform.position - here;
                float dot = d.x * dir.x + d.y * dir.y;
                if (dot <= 0f) continue;
                float score = dot / d.sqrMagnitude;
                if (score > bestScore) { bestScore = score; best = s; }
            }
            return best;
        }
    }

    public class Button : Selectable
    {
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : Events.UnityEvent<float> { }
        float current;
        public SliderEvent onValueChanged { get; } = new SliderEvent();
        public float value
        {
            get { return current; }
            set
            {
                // Bounds are fixed at 0 to 1, the defaults of Unity's Slider, which also has
                // adjustable minValue and maxValue.
                float v = Math.Clamp(value, 0f, 1f);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : Events.UnityEvent<bool> { }
        bool on;
        public ToggleEvent onValueChanged { get; } = new ToggleEvent();
        public bool isOn
        {
            get { return on; }
            set { if (value == on) return; on = value; onValueChanged.Invoke(value); }
        }
    }

    public abstract class Graphic : MonoBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public abstract class MaskableGraphic : Graphic { }
    public class Image : MaskableGraphic { }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }
}
