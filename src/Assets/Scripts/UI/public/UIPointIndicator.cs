/*
 * Lays out a row of indicator dots centred on this object and highlights one at a time. The anchor
 * sprite serves as the first dot and is cloned for the rest. init rebuilds the row and then
 * highlights the requested dot. SetCurrentIndex does nothing until init has filled the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPointIndicator : MonoBehaviour
{
    public GameObject _anchorPoint;
    public float _xPadding = 0;

    public string _spriteNameNormal;
    public string _spriteNameLight;

    private List<GameObject> _pointList = new List<GameObject>();
    /// <summary>
    /// -1 means no dot is lit, so the next highlight request is never skipped as a repeat.
    /// </summary>
    private int _current = -1;

    void Start()
    {

    }

    public void init(int total, int current = 0)
    {
        foreach (GameObject old in _pointList)
        {
            // The anchor is kept because it is reused as dot 0 on every rebuild.
            if (old != _anchorPoint)
                Object.Destroy(old);
        }
        _pointList.Clear();
        _current = -1;
        UISprite grid = _anchorPoint.GetComponent<UISprite>();

        UISprite point;
        float length = (grid.localSize.x + _xPadding * 2) * total;
        // Example: width 10, padding 2, total 3 gives length 42 and startx -19, so the dot centres
        // are -14, 0 and 14.
        float startx = -length / 2 + _xPadding;
        for (int i = 0; i < total; i++)
        {
            if (i == 0)
            {
                _pointList.Add(_anchorPoint);
            }
            else
            {
                GameObject p = Object.Instantiate(_anchorPoint) as GameObject;
                p.name = "Point" + (i + 1);
                p.transform.parent = this.gameObject.transform;
                p.transform.localScale = new Vector3(1, 1, 1);

                _pointList.Add(p);
            }
            Vector3 posi = new Vector3(startx + grid.localSize.x / 2 + i * (grid.localSize.x + _xPadding * 2), 0, 0);
            _pointList[i].transform.localPosition = posi;

            point = _pointList[i].GetComponent<UISprite>();
            point.spriteName = _spriteNameNormal;
        }
        SetCurrentIndex(current);
    }

    public void SetCurrentIndex(int n)
    {
        if (_pointList.Count < 1)
            return;

        if (n >= _pointList.Count)
            return;

        // Repeated requests for the lit dot return early.
        if (n == _current)
            return;

        _current = n;

        // Every dot is reset to normal first, so only dot n ends up lit.
        foreach (GameObject p in _pointList)
        {
            UISprite point = p.GetComponent<UISprite>();
            if (point.spriteName != _spriteNameNormal)
                point.spriteName = _spriteNameNormal;
        }

        UISprite temp = _pointList[n].GetComponent<UISprite>();

        temp.spriteName = _spriteNameLight;
    }
}
