/*
 * Makes a fixed set of GameObjects behave as a tab group in which one entry is selected at a time.
 * Init pairs each entry of _list with an index supplied by the caller. It routes each object's
 * click messages to Click, then selects the entry whose index matches selectedIndex. Click reports
 * the clicked index to the callback. When the selection changes, it marks the clicked object as
 * selected and every other as normal, either through a UIButtonSelect component or by swapping
 * sprite names and depths.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITAGSwitch : MonoBehaviour
{
    private OnDelegateWithInt _delegate;
    public List<GameObject> _list = new List<GameObject>();
    public string normalSpriteName = string.Empty;
    public string selectedSpriteName = string.Empty;
    public int _normalDepth = 20;
    public int _selectDepth = 98;
    /// <summary>
    /// -1 means nothing is selected yet, so the first Click restyles the entries unless its index
    /// is also -1.
    /// </summary>
    private int _curSelected = -1;
    private List<XObject> _xList = new List<XObject>();
    public void Init(OnDelegateWithInt del,List<int> indexlist,int selectedIndex)
    {
        // indexlist must have exactly one entry per object in _list; on a mismatch Init returns
        // and leaves the previous callback and pairs untouched.
        if (indexlist.Count != _list.Count)
        {
            return;
        }
        _delegate = del;
        _xList.Clear();
        for (int i = 0; i < _list.Count; i++)
        {
            GameObject go = _list[i];
            WSUITools.GetOrAddUIButtonMessage(go, gameObject, "Click");
            XObject xobject = new XObject(go, indexlist[i]);
            _xList.Add(xobject);
        }
        // If no pair has selectedIndex, nothing is selected and the callback is not called.
        XObject xo=GetObject(_xList,selectedIndex);
        if (xo != null)
        {
            Click(xo._obj);
        }
    }

    private void Click(GameObject sender)
    {
        XObject xobject = GetObject(_xList, sender);
        // A sender that is not found among the pairs is reported as index 0.
        int index = 0;
        if (xobject != null)
        {
            index = xobject._index;
        }
        // The callback runs before the same-selection check, so clicking the tab that is already
        // selected still reports its index.
        if (_delegate!=null)
        {
            _delegate(index);
        }
        if (index == _curSelected)
        {
            return;
        }
        _curSelected = index;
        for (int i = 0; i < _list.Count; i++)
        {
            GameObject go = _list[i];
            // Objects with a UIButtonSelect are toggled through it; the sprite names and depths
            // below are used only for objects without one.
            UIButtonSelect button = go.GetComponent<UIButtonSelect>();
            if (button != null)
            {
                if (go == sender)
                {
                    button.Select = true;
                }
                else
                {
                    button.Select = false;
                }
            }
            else
            {
                UISprite sp = go.GetComponent<UISprite>();
                if (sp == null)
                {
                    return;
                }
                if (go == sender)
                {
                    // An empty sprite name leaves that object's sprite, depth and button sprite as
                    // they are; otherwise the UIButton's normalSprite is changed too, so the
                    // button's resting sprite matches the new state.
                    if (!string.IsNullOrEmpty(selectedSpriteName))
                    {
                        sp.spriteName = selectedSpriteName;
                        sp.depth = _selectDepth;
                        UIButton btn = go.GetComponent<UIButton>();
                        if (btn != null)
                        {
                            btn.normalSprite = selectedSpriteName;
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(normalSpriteName))
                    {
                        sp.spriteName = normalSpriteName;
                        sp.depth = _normalDepth;
                        UIButton btn = go.GetComponent<UIButton>();
                        if (btn != null)
                        {
                            btn.normalSprite = normalSpriteName;
                        }
                    }
                }
            }
            
        }
    }

    /// <summary>
    /// Linear search that returns the first pair with the given index, or null; duplicate indices
    /// resolve to the earliest entry.
    /// </summary>
    private XObject GetObject(List<XObject> list,int index)
    {
        for (int i = 0; i < list.Count; i++)
        {
            XObject xobject = list[i];
            if (xobject._index == index)
            {
                return xobject;
            }
        }
        return null;
    }

    private XObject GetObject(List<XObject> list, GameObject obj)
    {
        for (int i = 0; i < list.Count; i++)
        {
            XObject xobject = list[i];
            if (xobject._obj == obj)
            {
                return xobject;
            }
        }
        return null;
    }

    /// <summary>
    /// Pairs a tab object with the index that is reported for it.
    /// </summary>
    class XObject
    {
        public GameObject _obj;
        public int _index;
        public XObject(GameObject obj, int index)
        {
            _obj = obj;
            _index = index;
        }
    }
}
