/*
 * Shows the panel for one item: what it still needs for composing, and where to get more of it.
 * UIAccessPanel.init records the item and callbacks. For general chips it fills the icon, the
 * count and the cost, and looks up the item's acquisition route. Once the opening scale tween
 * ends, OnScaleAniFinished builds the table and calls RefreshWayInfo, which shows either a list of
 * stages or a text description. Each stage row is a UIAccessCell. Clicking a row opens that stage
 * through RPGManage, and StageCallback then calls UpdateView to refresh the counts.
 */
using UnityEngine;
using System;
using System.Collections;
using ixteTro;

/// <summary>
/// One row in the acquisition-stage list. It shows one common or elite stage and reports clicks
/// back by its row index.
/// </summary>
public class UIAccessCell : OWTableViewCell
{
    public UISprite _icon;
    public UILabel _label;

    private OnDelegateWithInt _delegate;
    private int _cellIndex;

    void Start()
    {

    }

    /// <summary>
    /// Wires the button message to Click and fills the row. If the stage id is missing from the
    /// container for that stage type, a modal error is shown and the label is left unset. For an
    /// open stage the icon is normal and remaining = _limitCount - _curCount; for example, limit 3
    /// with 1 used shows "(2/3)". For a locked stage the icon is greyed and the full limit is
    /// shown.
    /// </summary>
    public void init(WSAchieveWayStageType stageType, int stageId, int cellIndex, OnDelegateWithInt del)
    {
        WSUITools.GetOrAddUIButtonMessage(this.gameObject, this.gameObject, "Click");
        _cellIndex = cellIndex;
        _delegate = del;

        if (stageType == WSAchieveWayStageType.Common)
        {
            WSStageInfo stage = Game.getGame()._wsCommonStageContainer.GetPrototype(stageId);
            if(stage == null)
            {
                WSMessageDlg.DoModal(string.Format("掉落关卡配置错误，关卡id={0}，或者检查关卡类型", stageId) , true);
                return;
            }
            
            WSInstanceInfo instance = Game.getGame()._wsCommonInstanceContainer.GetPrototype(stage._instanceID);

            PlayerInfo playerInfo = Game.getGame()._playerInfo;

            int remainingCount = 0;

            //设置图标显示
            if (playerInfo.IsCommonStageOpen(stageId))
            {
                NGUITools.SetGrey(_icon.gameObject, false, true);
                PGStageInfo pg = playerInfo.GetCommonStage(stageId);
                remainingCount = stage._limitCount - pg._curCount;
            }
            else
            {
                NGUITools.SetGrey(_icon.gameObject, true, true);
                remainingCount = stage._limitCount;
            }

            //设置文字信息
            string str = Global.Black(Language.Get("普通关卡") + "(" + remainingCount + "/" + stage._limitCount + ")"
                + Environment.NewLine);
            str += Global.Brown(instance.GetChapterName() + "－" + stage._name);

            _label.text = str;
        }
        else if (stageType == WSAchieveWayStageType.Elite)
        {
            WSStageInfo stage = Game.getGame()._wsEliteStageContainer.GetPrototype(stageId);
            if (stage == null)
            {
                WSMessageDlg.DoModal(string.Format("掉落关卡配置错误，关卡id={0}，或者检查关卡类型", stageId), true);
                return;
            }

            WSInstanceInfo instance = Game.getGame()._wsCommonInstanceContainer.GetPrototype(stage._instanceID);

            PlayerInfo playerInfo = Game.getGame()._playerInfo;

            int remainingCount = 0;

            //设置图标显示
            if (playerInfo.IsEliteStageOpen(stageId))
            {
                NGUITools.SetGrey(_icon.gameObject, false, true);
                PGStageInfo pg = playerInfo.GetEliteStage(stageId);
                remainingCount = stage._limitCount - pg._curCount;
            }
            else
            {
                NGUITools.SetGrey(_icon.gameObject, true, true);
                remainingCount = stage._limitCount;
            }

            //设置文字信息
            string str = Global.Black(Language.Get("精英关卡") + "(" + remainingCount + "/" + stage._limitCount + ")"
                + Environment.NewLine);
            str += Global.Brown(instance.GetChapterName() + "－" + stage._name);

            _label.text = str;
        }
    }

    /// <summary>
    /// Passes this row's index to the owning panel, which maps it back to a stage id through its
    /// own _infoList.
    /// </summary>
    void Click()
    {
        if(_delegate != null)
            _delegate(_cellIndex);
    }
}

public class UIAccessPanel : MonoBehaviour, OWTableViewDelegate 
{
    public GameObject _btnSure;  
    public UISprite _background;
    public UISprite _icon;
    public UISprite _frame;
    public UILabel _count;
    public UISlider _slider;
    public UILabel _spendLabel;
    public OWTableView _tableView;
    public UILabel _decribe;
    public UIArmyDynamicDetail _generalInfoScript;

    /// <summary>
    /// The item being shown. init may replace it with the player's current entry for the same item
    /// id.
    /// </summary>
    private CItem _item;
    /// <summary>
    /// Item count captured in init, before the refresh. Close compares the current count against
    /// it.
    /// </summary>
    private int _curCount;
    /// <summary>
    /// Stage ids for the table rows. Set only when the route type is 2.
    /// </summary>
    private int[] _infoList;
    private WSAchieveWayStageType _stageType;
    private RPGManage _rpgDelegate;
    private OnDelegateWithItem _itemDelegate;
    private OnDelegateWithNoArgs _closeDelgate;
    private WSAchieveWayInfo _wayInfo;

    public TweenScale _tweenScale;

    void Start()
    {
       
    }

    /// <summary>
    /// Calls the close callback only when the item's count is now above the count recorded at init,
    /// which lets the owner refresh. The panel then plays its close animation and is destroyed.
    /// </summary>
    public void Close()
    {
        if (_curCount < _item._count && _closeDelgate != null)
            _closeDelgate();

        this.StartCoroutine(CloseViewDelay(0));
    }

    /// <summary>
    /// Reverses the scale tween and waits 0.3 seconds so it can finish before the object is
    /// destroyed.
    /// </summary>
    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);

        PGResouceManage.Instance.DestroyRes(this.gameObject);
        yield break;
    }

    /// <summary>
    /// Acts only when the target ended above 0.8 scale, so the table is built after the opening
    /// tween rather than the closing one. _wayInfo stays null for items that are not general chips,
    /// so those only get an empty table init.
    /// </summary>
    public void OnScaleAniFinished(Transform target)
    {
        if(target == null)
            return;
        if (target.localScale.x > 0.8f)
        {
            _tableView.Init(this);
            if (_wayInfo != null)
            {
                RefreshWayInfo(_wayInfo);
            }
        }
    }

    /// <summary>
    /// Stores the callbacks and hooks the confirm button to Compose. The item is reloaded from
    /// player data only when its count is positive. Every item that is not a general chip stops
    /// here, without icon, count or route.
    /// </summary>
    public void init(CItem item, RPGManage rpg, OnDelegateWithItem itemDelegate, OnDelegateWithNoArgs closeDel)
    {
        _item = item;
        _curCount = item._count;
        _rpgDelegate = rpg;
        _itemDelegate = itemDelegate;
        _closeDelgate = closeDel;

        WSUITools.GetOrAddUIButtonMessage(_btnSure, this.gameObject, "Compose");

        //更新数量
        if (_item._count > 0)
        {
            PlayerInfo playerInfo = Game.getGame()._playerInfo;
            _item = playerInfo.GetCItemInfoByItemId(_item._itemId);
        }

        //区分棋子
        if (_item._itemType != ItemType.generalChip)
        {
            return;
        }

        WSGeneralChipInfo chipInfo = (WSGeneralChipInfo)_item._baseItemInfo;
        _generalInfoScript.Init(chipInfo._tarGeneralInfo);
        _icon.spriteName = chipInfo._tarGeneralInfo._icon;
        _background.spriteName = Global.GetPieceBackground(OfficerQualityLevel.NORMAL);
        _frame.spriteName = Global.GetPieceFrame(OfficerQualityLevel.NORMAL);
        _spendLabel.text = string.Empty + chipInfo._composeSpend;
        RefreshItemCount();

        WSAchieveWayInfoContainer wayInfoContainer = Game.getGame()._wsAchieveWayInfoContainer;
        _wayInfo = wayInfoContainer.GetPrototype(_item._baseItemInfo._achieveWay);
    }

    /// <summary>
    /// Called by the owner, for example after a battle, to refresh with a new RPGManage. Like init,
    /// it does nothing further for items that are not chips.
    /// </summary>
    public void UpdateView(RPGManage rpg)
    { 
        _rpgDelegate = rpg;
        if(_item._itemType != ItemType.generalChip)
            return;

        RefreshItemCount();

        if (_wayInfo != null)
        {
            RefreshWayInfo(_wayInfo);
        }
    }

    /// <summary>
    /// Compares the owned count against the chip's required _value. With 3 of 10 it shows "(3/10)"
    /// in red, sets the slider to 0.3 and greys the confirm button. With 10 or more the count turns
    /// green and the button is enabled.
    /// </summary>
    private void RefreshItemCount()
    {
        WSGeneralChipInfo chipInfo = (WSGeneralChipInfo)_item._baseItemInfo;
        if (_item._count < chipInfo._value)
        {
            _count.text = "(" + Global.Red(_item._count) + "/" + chipInfo._value + ")";
        }
        else
        {
            _count.text = "(" + Global.Green(_item._count) + "/" + chipInfo._value + ")";
        }
        _slider.value = (float)_item._count / (float)chipInfo._value;

        if (_item._count < chipInfo._value)
        {
            NGUITools.SetGrey(_btnSure.gameObject, true, true);
        }
        else
        {
            NGUITools.SetGrey(_btnSure.gameObject, false, true);
        }
    }

    /// <summary>
    /// Route type 2 shows a table of stages: _value1 is cast to the stage type and _value2 holds
    /// the stage ids. Type 1 shows the _value3 text instead, or a fallback message when that text
    /// is null. Any other type leaves the view unchanged.
    /// </summary>
    private void RefreshWayInfo(WSAchieveWayInfo info)
    {
        //UI获取途径
        if (info._type == 2)
        {
            _decribe.gameObject.SetActive(false);
            _tableView.gameObject.SetActive(true);
            _stageType = (WSAchieveWayStageType)info._value1;
            _infoList = info._value2;

            _tableView.UpdateTable();
        }
        else if (info._type == 1)
        {
            _tableView.gameObject.SetActive(false);
            _decribe.gameObject.SetActive(true);
            _decribe.text = info._value3;
            if (info._value3 == null) //_value3获取途径文字描述存在null
            {
                 _decribe.text = Language.Get("途径表描述信息有误");
            }
           
        }

    }

    //table
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        // Returns one row per stage id and null past the end.
        if (index < _infoList.Length)
        {
            GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Card/UIAccessCell", ".prefab", typeof(GameObject), false);
            GameObject go = UIRootManage.AddChild(table._uiTable.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UIAccessCell it = go.GetComponent<UIAccessCell>();
            it.init(_stageType, _infoList[index], index, ClickCellCallback);

            return it;
        }

        return null;
    }

    //出战
    void ClickCellCallback(int n)
    {
        // Checks again at click time whether the stage is open, using the common or elite check to
        // match the list type. A locked stage only shows a notice.
        int stageId = _infoList[n];
        bool isOpen = false;
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        
        if (_stageType == WSAchieveWayStageType.Common)
        {
            isOpen = playerInfo.IsCommonStageOpen(stageId);
        }
        else if (_stageType == WSAchieveWayStageType.Elite)
        {
            isOpen = playerInfo.IsEliteStageOpen(stageId);
        }

        if (!isOpen)
        {
            WSMessageDlg.DoModal(Language.Get("关卡未开放"), true);
            return;
        }

        // StageCallback is passed so the counts refresh after the stage closes.
        _rpgDelegate.OpenAchieveWay(_stageType, stageId, StageCallback);
    }

    void StageCallback(int n)//关闭战斗回调
    {
        UpdateView(_rpgDelegate);
    }

    /// <summary>
    /// Needs at least one piece and at least the required count. The compose callback gets the
    /// item, and the panel removes itself whether or not that callback exists.
    /// </summary>
    void Compose()
    {
        if (_item._count < 1)
        {
            return;
        }

        WSGeneralChipInfo chipInfo = (WSGeneralChipInfo)_item._baseItemInfo;
        if (_item._count < chipInfo._value)
        {
            return;
        }

        if (_itemDelegate != null)
            _itemDelegate(_item);

        UIRootManage.DelChild(this.gameObject);
    }
}//class
