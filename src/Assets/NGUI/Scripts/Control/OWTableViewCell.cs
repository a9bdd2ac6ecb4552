/*
 * Base table-row component holding its row position and a selection flag, both only set from
 * outside.
 */
using UnityEngine;

public class OWTableViewCell : MonoBehaviour
{
    private int _index;
    private bool _selected = false;

    public bool Selected
    {
        get { return _selected; }
        set { _selected = value; }
    }

    public int Index
    {
        get { return this._index; }
        set { this._index = value; }
    }
}
