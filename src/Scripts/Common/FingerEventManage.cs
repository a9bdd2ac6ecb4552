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
