using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the FingerEvent receivers that are enabled (camera drag, formation drag, world map ...),
/// highest priority first, and hands a gesture to them in that order until one takes it.
/// </summary>
public class FingerEventManage : MonoBehaviour
{
    private static FingerEventManage _instance;

    // true while the manager goes away (scene end, quit): receivers must not touch Instance then
    public static bool IsDestroying = false;

    private List<FingerEvent> _events = new List<FingerEvent>();

    public static FingerEventManage Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("FingerEventManage");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<FingerEventManage>();
                IsDestroying = false;
            }
            return _instance;
        }
    }

    public void AddFingerEvent(FingerEvent e)
    {
        if (_events.Contains(e))
        {
            return;
        }
        // FINGER_EVENT_PROIORITY_ONE is the highest value
        int index = 0;
        while (index < _events.Count && _events[index].Priority >= e.Priority)
        {
            index++;
        }
        _events.Insert(index, e);
    }

    public void RemoveFingerEvent(FingerEvent e)
    {
        _events.Remove(e);
    }

    // the gestures of the touch screen (FingerGestures' events), each handed on until a receiver takes it
    public bool OnFingerDown(int finger, Vector2 pos) { return Dispatch(e => e.OnFingerDown(finger, pos)); }
    public bool OnFingerUp(int finger, Vector2 pos, float timeHeldDown) { return Dispatch(e => e.OnFingerUp(finger, pos, timeHeldDown)); }
    public bool OnFingerTap(int finger, Vector2 pos) { return Dispatch(e => e.OnFingerTap(finger, pos, 1)) | Dispatch(e => e.OnTap(pos, 1)); }
    public bool OnFingerDragBegin(int finger, Vector2 pos, Vector2 startPos) { return Dispatch(e => e.OnFingerDragBegin(finger, pos, startPos)) | Dispatch(e => e.OnDragBegin(pos, startPos)); }
    public bool OnFingerDragMove(int finger, Vector2 pos, Vector2 delta) { return Dispatch(e => e.OnFingerDragMove(finger, pos, delta)) | Dispatch(e => e.OnDragMove(pos, delta)); }
    public bool OnFingerDragEnd(int finger, Vector2 pos) { return Dispatch(e => e.OnFingerDragEnd(finger, pos)) | Dispatch(e => e.OnDragEnd(pos)); }

    private bool Dispatch(System.Func<FingerEvent, bool> gesture)
    {
        foreach (FingerEvent e in _events.ToArray())
        {
            if (e != null && e.enabled && e.gameObject.activeInHierarchy && gesture(e))
            {
                return true;
            }
        }
        return false;
    }

    void OnApplicationQuit()
    {
        IsDestroying = true;
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            IsDestroying = true;
            _instance = null;
        }
    }
}
