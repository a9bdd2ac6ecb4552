using UnityEngine;

/// <summary>
/// A table cell of fixed size (made by WSTools.InstanceEmptyCell) whose content is built by the
/// owner's callback under it; the content comes from the table's prefab pool.
/// </summary>
public class EmptyCell : OWTableViewCell
{
    private OnDelegateWithGOInt _createDel;
    private OWTableView _table;
    private bool _isFilled;

    public void Init(OnDelegateWithGOInt createDel, OWTableView table, int index)
    {
        _createDel = createDel;
        _table = table;
        Index = index;
        _isFilled = false;
        Fill();
    }

    /// <summary>
    /// Builds the content once.
    /// </summary>
    public void Fill()
    {
        if (_isFilled || _createDel == null)
        {
            return;
        }
        _isFilled = true;
        _createDel(gameObject, Index);
    }
}
