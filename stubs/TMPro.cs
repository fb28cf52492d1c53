// A stand-in for TextMeshPro, not TextMeshPro: texts hold what the scripts set, and the dropdown
// keeps its options and value; nothing is drawn.
using System;
using System.Collections.Generic;

namespace TMPro
{
    public abstract class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        public virtual string text { get; set; } = "";
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_Dropdown : UnityEngine.UI.Selectable
    {
        public class DropdownEvent : UnityEngine.Events.UnityEvent<int> { }
        public class OptionData { public string text; }
        int current;
        public List<OptionData> options = new List<OptionData>();
        /// <summary>Shows the picked option's text, when set.</summary>
        public TMP_Text captionText;
        public DropdownEvent onValueChanged { get; } = new DropdownEvent();

        public int value
        {
            get { return current; }
            set
            {
                int v = Math.Clamp(value, 0, Math.Max(0, options.Count - 1));
                if (v == current) return;
                current = v;
                RefreshShownValue();
                onValueChanged.Invoke(v);
            }
        }

        public void ClearOptions() { options.Clear(); current = 0; RefreshShownValue(); }

        public void AddOptions(List<string> options)
        {
            foreach (string o in options) this.options.Add(new OptionData { text = o });
            RefreshShownValue();
        }

        /// <summary>
        /// Only the caption's text is set here; TextMeshPro's dropdown also refreshes its caption
        /// image and placeholder, which this stub does not have.
        /// </summary>
        public void RefreshShownValue()
        {
            if (captionText != null) captionText.text = current < options.Count ? options[current].text : "";
        }
    }
}
