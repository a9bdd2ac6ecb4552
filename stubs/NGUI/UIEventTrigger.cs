// Replacement for NGUI: UIEventTrigger, runs delegate lists when its object is pressed, released or clicked.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
    /// <summary>The trigger whose delegates are running.</summary>
    public static UIEventTrigger current;

    public List<EventDelegate> onPress = new List<EventDelegate>();
    public List<EventDelegate> onRelease = new List<EventDelegate>();
    public List<EventDelegate> onClick = new List<EventDelegate>();

    private void OnPress(bool pressed)
    {
        Run(pressed ? onPress : onRelease);
    }

    private void OnClick()
    {
        Run(onClick);
    }

    private void Run(List<EventDelegate> list)
    {
        if (!enabled)
        {
            return;
        }
        // Unlike NGUI, a nested event still runs here rather than being dropped.
        UIEventTrigger before = current;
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
