/*
 * Lets the player pick one id from the base infos of the generals they own, and reports the choice
 * through a callback. init fills a list with no repeats from the player's general list and
 * preselects the given id. During the CHANGE_MODEL guide it picks a random entry instead. The
 * table is filled only after the opening scale animation ends, and its cells call back with their
 * row index. Sure sends the chosen id to the sure delegate and Close calls the cancel delegate.
 * Both finish an active guide first, then shrink and destroy the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;

public class UIChooseIconPanel : MonoBehaviour , OWTableViewDelegate
{
    public GameObject _btnSure;
    public UILabel _labelTitle;
    public OWTableView _tableView;
    /// <summary>
    /// Id of the selected entry, compared against WSGeneralInfo._id to decide which cell shows its
    /// selected state.
    /// </summary>
    private int _curModelId;
    /// <summary>
    /// Cell whose _state marker is shown, kept so that marker can be hidden when another cell is
    /// clicked.
    /// </summary>
    private UIIconCell _lastCell;
    private OnDelegateWithInt _sureDelegate;
    private OnDelegateWithNoArgs _cancelDelegate;
    public TweenScale _tweenScale;
    /// <summary>
    /// Rows of the table; a row index here is the same index passed to ClickCallback and used in
    /// _tableView._cellList.
    /// </summary>
    private List<WSGeneralInfo> _gList = new List<WSGeneralInfo>();

    public UIChooseIconPanel() { }

    /// <summary>
    /// Cancel path: finishes an active CHANGE_MODEL guide, notifies the cancel delegate if one was
    /// given, then starts the closing animation.
    /// </summary>
    public void Close()
    {
        PGGuideManage _guide = Game.getGame()._playerInfo._guideManage;
        if(_guide.CheckCurGuide(WSGuideType.CHANGE_MODEL))
        {
            _guide.SendGuideFinish();
            _guide.FinishCurGuide();
        }
        if (_cancelDelegate != null)
        {
            _cancelDelegate();
        }
        StartCoroutine(CloseViewDelay(0));
    }

    /// <summary>
    /// Plays the scale tween backwards and waits 0.3 seconds so the shrink can run before the
    /// object is destroyed.
    /// </summary>
    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }

    public void OnScaleAniFinished(Transform target)
    {
        if(target == null)
        {
            return;
        }
        // The table is built only when the finished animation left the panel near full size, so a
        // finished shrink does not rebuild it.
        if(target.localScale.x > 0.8f)
        {
            _tableView.Init(this);
            _tableView.UpdateTable();
        }
    }

    /// <summary>
    /// Must run before the table is built, since ConfigCellAtTable reads _gList and _curModelId;
    /// also wires the confirm button to call Sure on this object by name.
    /// </summary>
    public void init(OnDelegateWithInt sureDel , OnDelegateWithNoArgs cancelDel , int iconId , string title)
    {
        _sureDelegate = sureDel;
        _cancelDelegate = cancelDel;
        _curModelId = iconId;
        _labelTitle.text = title;

        WSUITools.GetOrAddUIButtonMessage(_btnSure, gameObject, "Sure");
        PlayerInfo pInfo = Game.getGame()._playerInfo;
        foreach (GeneralInfo g in pInfo._generalList)
        {
            // Several owned generals can share one base info; Contains keeps each base info in the
            // list once.
            if (!_gList.Contains(g._baseGeneralInfo))
            {
                _gList.Add(g._baseGeneralInfo);
            }
        }
        PGGuideManage _guide = Game.getGame()._playerInfo._guideManage;
        // In the guide the preselection is random: with 5 entries Random.Range(0, 5) returns 0 to
        // 4, and that entry's id replaces iconId.
        if (_guide.CheckCurGuide(WSGuideType.CHANGE_MODEL))
        {
            int n = Random.Range(0, _gList.Count);
            WSGeneralInfo info = _gList[n];
            if(info != null)
            {
                _curModelId = info._id;
            }
            else
            {
                _curModelId = pInfo.IconId;
            }
        }
    }

    /// <summary>
    /// Returns null past the end of _gList; otherwise instantiates a cell prefab under the table
    /// and marks it selected when its id matches, remembering it as _lastCell.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if(index < _gList.Count)
        {
            GameObject ep = (GameObject)PGResouceManage.Instance.InstantiateRes(@"/package_UI/Player/UIIconCell", ".prefab", typeof(GameObject), false);
            GameObject go = UIRootManage.AddChild(table._uiTable.gameObject, ep, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UIIconCell cell = go.GetComponent<UIIconCell>();
            WSGeneralInfo info = _gList[index];
            if (info._id == _curModelId)
            {
                cell.init(info, index, ClickCallback , true);
                _lastCell = cell;
            }
            else
            {
                cell.init(info, index, ClickCallback , false);
            }
            return cell;
        }
        return null;
    }

    /// <summary>
    /// Clicking the entry already selected does nothing; otherwise the highlight moves from
    /// _lastCell to the clicked cell.
    /// </summary>
    private void ClickCallback(int n)
    {
        WSGeneralInfo info = _gList[n];
        if (info._id == _curModelId)
        {
            return;
        }
        _curModelId = info._id;
        if(_lastCell != null)
        {
            _lastCell._state.SetActive(false);
        }
        UIIconCell cell = (UIIconCell)_tableView._cellList[n];
        cell._state.SetActive(true);
        _lastCell = cell;
        PGGuideManage _guide = Game.getGame()._playerInfo._guideManage;
        // During the guide a click confirms at once, without waiting for the confirm button.
        if(_guide.CheckCurGuide(WSGuideType.CHANGE_MODEL))
        {
            Sure();
        }
    }

    /// <summary>
    /// Confirm path: finishes an active guide, hands the selected id to the sure delegate if
    /// present, then closes.
    /// </summary>
    private void Sure()
    {
        PGGuideManage _guide = Game.getGame()._playerInfo._guideManage;
        if(_guide.CheckCurGuide(WSGuideType.CHANGE_MODEL))
        {
            _guide.SendGuideFinish();
            _guide.FinishCurGuide();
        }
        if (_sureDelegate != null)
        {
            _sureDelegate(_curModelId);
        }
        StartCoroutine(CloseViewDelay(0));
    }
}
