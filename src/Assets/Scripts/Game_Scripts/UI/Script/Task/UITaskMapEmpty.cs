/*
 * A table-view cell that builds its chapter map only on demand. Init stores the callbacks,
 * instance id, mode and target stage. ShowChild(true) creates the chapter prefab and passes those
 * values to its UITaskMapItem, and ShowChild(false) destroys it. This way only cells asked to show
 * keep a child. RefreshCell and IsLoadFinish forward to the child when one exists.
 */
using UnityEngine;

public class UITaskMapEmpty : OWTableViewCell
{
    /// <summary>
    /// Holds -1 until Init sets it. It is passed through to the child map, which marks the stage
    /// with this id using an arrow.
    /// </summary>
    private int _targetStage = -1;
    public int _instanceID;

    private OnDelegateWithInt _selectTask;

    private OnDelegateWithInt _boxCallback;

    private bool _isCommon;

    public GameObject		_childObj;

    public void Init(OnDelegateWithInt del, OnDelegateWithInt delBox, int instanceID, bool common, int targetStage)
    {
        _selectTask = del;
        _boxCallback = delBox;

        _instanceID = instanceID;
        _isCommon = common;
        _targetStage = targetStage;
    }

    public void ShowChild(bool visible)
    {
        if (visible)
        {
            // The null check stops repeated ShowChild(true) calls from stacking duplicate chapter
            // maps.
            if (this._childObj == null)
            {
                // (Index - 1) % 6 + 1 cycles through six chapter layouts. Index 1 gives Chapter1,
                // Index 6 gives Chapter6, and Index 7 gives Chapter1 again.
                GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Task/UI_Task_Map_Chapter" + ((Index - 1) % 6 + 1), ".prefab", typeof(GameObject));
                GameObject item = UIRootManage.AddChild(this.gameObject, obj, null);
                UITaskMapItem itemScript = item.GetComponent<UITaskMapItem>();
                itemScript.Init(_selectTask, _boxCallback, _instanceID, _isCommon, _targetStage);
                this._childObj = itemScript.gameObject;
            }
        }
        else
        {
            if (this._childObj != null)
            {
                GameObject.Destroy(this._childObj);
                // The field is cleared so a later ShowChild(true) builds a fresh child.
                this._childObj = null;
            }
        }
    }

    public void RefreshCell()
    {
        if (this._childObj != null)
        {
            UITaskMapItem item = this._childObj.GetComponent<UITaskMapItem>();
            if (item != null)
            {
                item.RefreshBox();
            }
        }
    }

    public bool IsLoadFinish()
    {
        if (this._childObj != null)
        {
            UITaskMapItem item = this._childObj.GetComponent<UITaskMapItem>();
            if (item != null)
            {
                return item.IsLoadFinish();
            }
        }
        // A cell with no child counts as loaded, so hidden cells never hold up a caller that waits
        // on loading.
        return true;
    }
}
