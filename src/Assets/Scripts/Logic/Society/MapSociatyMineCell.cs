/*
 * Behaviour attached to one mine model on the society mine map. Init binds the cell info. While
 * the mine is being collected, Init creates a title label once and ticks a countdown on it every
 * second through InvokeRepeating; otherwise it removes the label. ClickMine runs when the model is
 * tapped. It opens the detail panel, reports a lock or occupy limit, or asks for confirmation and
 * then sends a collect request, with a general picked first for chip mines. ClearRes destroys the
 * label and the model.
 */
using ixteTro;
using UnityEngine;
using ProtoBuf;

public class MapSociatyMineCell : MonoBehaviour
{
    /// <summary>
    /// Created once by GenerateTitle and reused by later Init calls.
    /// </summary>
    MapSociatyMineTitle _titleUI;
    PGSocietyMineCellInfo _info;
    /// <summary>
    /// Seconds left on the collect countdown, decremented on each UpdateTime tick.
    /// </summary>
    int _collectLeftSeconds = 0;
    MapSociatyMineCollectEffect _collectEffect;

    /// <summary>
    /// Runs once; the parameterless GetComponentInChildren also checks this object, and it skips
    /// inactive children.
    /// </summary>
    void Awake()
    {
        _collectEffect = gameObject.GetComponentInChildren<MapSociatyMineCollectEffect>();
    }

    /// <summary>
    /// Can be called again on the same cell when its state changes; it rebinds the info and
    /// restarts the countdown.
    /// </summary>
    public void Init(PGSocietyMineCellInfo info, Camera camera, GameObject titleObj)
	{
        _info = info;

        if (_info._isCollect)
        {
            GenerateTitle(camera, titleObj);

            // Cancelling first stops repeated Init calls from stacking several repeating timers.
            CancelInvoke("UpdateTime");
            _collectLeftSeconds = _info.GetCollectLeftSeconds();
            // The first repeat comes after one second, and the direct call shows a value at once.
            // Example: with 3 seconds left, the label shows 3 now, then 2, then 1, and then it is
            // cleared and the timer stops.
            InvokeRepeating("UpdateTime", 1.0f, 1.0f);
            UpdateTime();
        }
        else
        {
            ClearTitle();
        }

        if (_collectEffect != null)
        {
            // The effect object is active only while the mine is being collected.
            _collectEffect.gameObject.SetActive(_info._isCollect);
        }
	}

    /// <summary>
    /// Does nothing if a title already exists. Otherwise it instantiates the label prefab under
    /// titleObj at the mine's world position, on the mine's layer, and points its 3D control at the
    /// camera.
    /// </summary>
    void GenerateTitle(Camera camera, GameObject titleObj)
    {
        if (_titleUI == null)
        {
            GameObject uiObj = PGResouceManage.Instance.InstantiateRes("/package_UI/Society/Map_Society_Mine_Label", ".prefab", typeof(GameObject), false) as GameObject;
            var titleObj2 = UIRootManage.AddChild(titleObj, uiObj);
            titleObj2.transform.position = gameObject.transform.position;
            titleObj2.transform.localEulerAngles = Vector3.zero;
            titleObj2.transform.localScale = Vector3.one;
            NGUITools.SetLayer(titleObj2, gameObject.layer);

            _titleUI = titleObj2.GetComponent<MapSociatyMineTitle>();
            _titleUI._3dControl._targetCamera = camera;
        }
    }

    /// <summary>
    /// Shows the formatted remaining time and then decrements it; at zero it clears the label and
    /// stops the repeating call.
    /// </summary>
    void UpdateTime()
    {
        if (_collectLeftSeconds > 0)
        {
            _titleUI.SetLabel(Global.FormatTimeCountdown(_collectLeftSeconds));
            --_collectLeftSeconds;
        }
        else
        {
            _titleUI.SetLabel(string.Empty);
            CancelInvoke("UpdateTime");
        }
    }

    /// <summary>
    /// Checks run in order: no info, locked mine, already collecting (opens the details), occupy
    /// limit, then confirmation.
    /// </summary>
    public void ClickMine()
    {
        if (_info == null) { return; }
        if (!_info._isOpen)
        {
            WSMessageDlg.DoModal(Language.Get("提升矿区科技后可以解锁"), true);
            return;
        }

        if (_info._isCollect)
        {
            GameObject uiObj = PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Mine_Detail", ".prefab", typeof(GameObject), false) as GameObject;
            var operateUIObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, uiObj );

            UISocietyMineDetail operateUI = operateUIObj.GetComponent<UISocietyMineDetail>();
            operateUI.Init(_info);
        }
        else
        {
            // Compares the number of mines already occupied with the current VIP level's
            // allowance.
            PGSocietyMineInfo mineInfo = Game.getGame()._playerInfo._societyInfo._mineInfo;
            int occpuyCount = mineInfo.GetOccupyCount();
            PlayerInfo playerInfo = Game.getGame()._playerInfo;
            WSVIPInfoContainer vipContainer = Game.getGame()._wsVipInfoContainer;
            WSVIPInfo curInfo = vipContainer.GetPrototype(playerInfo._VIP);

            // A missing VIP entry skips the limit check. Example: 2 occupied with an allowance of
            // 2 blocks the tap and suggests the next VIP level that allows more, or reports the
            // maximum.
            if (curInfo != null && occpuyCount >= curInfo._societyMineOccupyCount)
            {
                WSVIPInfo nextInfo = vipContainer.GetInfoByMoreSocietyMineOccupy(occpuyCount);
                if (nextInfo == null)
                {
                    WSMessageDlg.DoModal(Language.Get("已达到最大占领数量"), true);
                    return;
                }
                else
                {
                    string msg = Language.Get("升级到VIP{0}，可以同时占领{1}个军团矿", nextInfo._level, nextInfo._societyMineOccupyCount);
                    WSMessageDlg.DoModal(msg, true);
                    return;
                }
            }

            // Passes dataId 0 to the box; MineOccupyConfirm receives it but does not use it.
            WSMessageBox.DoModal(MineOccupyConfirm, 0, Language.Get("提示"), Language.Get("是否要进入此矿采集"), Language.Get("确定"), Language.Get("取消"), false);
        }
    }

    void MineOccupyConfirm(int dataId, int btnIndex)
    {
        // Button index 1 counts as confirmation; any other index does nothing.
        if (btnIndex == 1 && _info != null)
        {
            // Chip mines need a general picked first, and ChooseChipBack sends the request with
            // that id. Other mines send 0 as the general id.
            if (_info._baseInfo._type == MineralType.Chip)
            {
                GameObject uiObj = PGResouceManage.Instance.InstantiateRes("/package_UI/Player/UIChooseIconPanel", ".prefab", typeof(GameObject), false) as GameObject;
                var UIChooseIconPanelParent = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, uiObj);
                var UIChooseIconPanel = UIChooseIconPanelParent.GetComponent<UIChooseIconPanel>();
                UIChooseIconPanel.init(ChooseChipBack, null, Game.getGame()._playerInfo.IconId, Language.Get("选择点将的武将")); 
            }
            else
            {
                Game.getGame().SendSocietyCollectRequest(_info._id, 0);
            }
        }
    }

    void ChooseChipBack(int gId)
    {
        Game.getGame().SendSocietyCollectRequest(_info._id, gId);
    }

    /// <summary>
    /// The title lives under a separate parent, so it must be destroyed on its own, before the mine
    /// object.
    /// </summary>
    public void ClearRes()
    {
        ClearTitle();
        PGResouceManage.Instance.DestroyRes(gameObject, 0.0f);
    }

    void ClearTitle()
    {
        if (_titleUI != null)
        {
            PGResouceManage.Instance.DestroyRes(_titleUI.gameObject, 0.0f);
        }
    }

    /// <summary>
    /// Returns 0 when no info is bound, so an unbound cell matches a response only if that
    /// response's id is 0.
    /// </summary>
    public int GetId()
    {
        if (_info != null)
        {
            return _info._id;
        }

        return 0;
    }
}
