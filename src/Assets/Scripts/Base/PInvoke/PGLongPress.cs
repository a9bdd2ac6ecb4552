/*
 * Turns press and release events from a UIEventTrigger, added if missing, into long-press begin
 * and end callbacks. A press records the real time; Update fires _onLongPressBegin once the press
 * has lasted longer than _longPressTime, and release fires _onLongPressEnd only if begin already
 * fired, then resets the state.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 长按
/// </summary>
public class PGLongPress : MonoBehaviour
{
    public float _longPressTime = 0.2f;
    public EventDelegate _onLongPressBegin;
    public EventDelegate _onLongPressEnd;

    private bool _inLongPress = false;

    private float _pressBeginTime = -1;
    
    // Use this for initialization
    void Start()
    {
        UIEventTrigger ut = this.gameObject.GetComponent<UIEventTrigger>();
        if (ut == null)
        {
            ut = this.gameObject.AddComponent<UIEventTrigger>();
        }

        // EventDelegate binds by method name, so these strings must match the methods below.
        EventDelegate onpress = new EventDelegate(this, "OnThePress");
        ut.onPress.Add(onpress);

        EventDelegate onrelease = new EventDelegate(this, "OnTheRelease");
        ut.onRelease.Add(onrelease);
    }

    public void OnThePress()
    {
        // A press during an active long press keeps the original start time.
        if (!_inLongPress)
        {
            _pressBeginTime = Time.realtimeSinceStartup;
        }
        
    }

    public void OnTheRelease()
    {
        if (_inLongPress)
        {
            List<EventDelegate> list = new List<EventDelegate>();
            list.Add(_onLongPressEnd);
            EventDelegate.Execute(list);
        }
        _inLongPress = false;

        // -1 marks no press in progress, since Update only starts timing when the value is above
        // 0.
        _pressBeginTime = -1;
    }

    void Update()
    {
        if (_inLongPress)
        {
        }
        else
        {
            if (_inLongPress == false && _pressBeginTime>0)
            {
                if ((Time.realtimeSinceStartup - _pressBeginTime) > _longPressTime)
                {
                    _inLongPress = true;
                    List<EventDelegate> list = new List<EventDelegate>();
                    list.Add(_onLongPressBegin);
                    EventDelegate.Execute(list);
                }
            }
        }
    }
}
