// Replacement for NGUI: UIInput, a text field: its value is shown in its label (or the default text when empty).
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    /// <summary>The input whose onChange/onSubmit is running.</summary>
    public static UIInput current;

    public UILabel label;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] private string mValue = "";
    [SerializeField] private string mDefaultText;

    public string value
    {
        get { return mValue; }
        set
        {
            string v = value ?? "";
            if (v == mValue)
            {
                return;
            }
            mValue = v;
            UpdateLabel();
            Run(onChange);
        }
    }

    /// <summary>Text shown while the value is empty (the label's own text when not set).</summary>
    public string defaultText
    {
        get
        {
            if (mDefaultText == null && label != null && string.IsNullOrEmpty(mValue))
            {
                mDefaultText = label.text;
            }
            return mDefaultText ?? "";
        }
        set
        {
            mDefaultText = value;
            UpdateLabel();
        }
    }

    private void UpdateLabel()
    {
        if (label != null)
        {
            label.text = string.IsNullOrEmpty(mValue) ? (mDefaultText ?? "") : mValue;
        }
    }

    private void Run(List<EventDelegate> list)
    {
        // Unlike NGUI, onChange still runs here while another input's delegates are running.
        UIInput before = current;
        current = this;
        try
        {
            EventDelegate.Execute(list);
        }
        finally
        {
            current = before;
        }
    }
}
