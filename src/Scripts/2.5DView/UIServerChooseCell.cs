/*
 * Shows one entry in a server-choice list, either a server's name and status or an index-range
 * label, and passes a stored id to a callback when clicked. Both init overloads register Click as
 * the cell's button handler.
 */
using UnityEngine;

public class UIServerChooseCell : OWTableViewCell
{
    public UILabel _name;
    public UILabel _state;
    private OnDelegateWithInt _delegate;
    private int _id;

    /// <summary>
    /// 最近登录区、试玩区
    /// </summary>
    public void init(LCClientConfig.ServerInfo info,OnDelegateWithInt del)
    {
        _id = info._id;
        _delegate = del;

        WSUITools.GetOrAddUIButtonMessage(this.gameObject, this.gameObject, "Click");

        UpdateInfo(info);
    }
    public void UpdateInfo(LCClientConfig.ServerInfo info)
    {
        _name.text = info._name;
        _state.text =  Global.GetServerStateDescribe(info._status);
    }

    //索引区间0-10、11-20等
    public void init(UIServerChoosePanel.IndexInfo info, int cellIndex, OnDelegateWithInt del)
    {
        // In this overload the id is the cell's position, not a server id.
        _id = cellIndex;
        _delegate = del;

        WSUITools.GetOrAddUIButtonMessage(this.gameObject, this.gameObject, "Click");

        _name.text = info.des;
        _state.text = string.Empty;
    }
    public void Click()
    {
        // Before either init runs, the callback is null, so a click does nothing.
        if (_delegate != null)
        {
            _delegate(_id);
        }
    }
}
