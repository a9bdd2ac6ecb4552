/*
 * Popup that shows where an item can be obtained. init stores the item id and the RPGManage used
 * to open pages. When a scale tween ends above 0.8, OnScaleAniFinished looks up the item and its
 * achieve-way record, shows the name and intro, and has UpdateGetway turn the way into table rows
 * or a tip. Clicking a stage row maps the row index back into _value2 and opens that stage page if
 * it is unlocked, refreshing the RPG view when the page calls back. Close plays the tween
 * backward, waits 0.3 seconds, closes the base and removes the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 装备和道具信息
public class UIItemInfoPanel : UIBase, OWTableViewDelegate {

    // stage key
    public class StageInfo {
        /// <summary>
        /// One table row's sprite name and text, built by UpdateGetway and read by UIItemInfoCell.
        /// </summary>
        public StageInfo(string spName, string des) {
            spriteName = spName;
            describe = des;
        }

        public string spriteName;
        public string describe;
    }

    public UILabel _title;
    public UILabel _describe;
    public UILabel _tips;


    public OWTableView _tableView;
    /// <summary>
    /// Table rows rebuilt by UpdateGetway. For stage ways they follow the order of _value2, which
    /// ClickCellCallback relies on.
    /// </summary>
    private List<StageInfo> _infoList = new List<StageInfo>();

    /// <summary>
    /// Set only after a successful lookup. Until then, row clicks are ignored.
    /// </summary>
    private WSAchieveWayInfo _achieveWayInfo;
    private int _itemId;
    private RPGManage _rpgDelegate;

    public TweenScale _tweenScale;

    #region interface

    public void Close() {
        StartCoroutine(CloseViewDelay(0));
    }

    IEnumerator CloseViewDelay(int btIndex) {

        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);

        base.Close();
        UIRootManage.DelChild(gameObject);
    }

    public void OnScaleAniFinished(Transform target) {
        if (target == null) {
            return;
        }

        // Only a scale above 0.8 runs the setup, so the table wiring and data loading wait for a
        // tween that ends large.
        if (target.localScale.x > 0.8f) {
            _tableView.Init(this);
            WSItemSharedContainer container = Game.getGame()._wsItemSharedContainer;
            WSItemShared itemShared = container.GetPrototype(_itemId);
            if (itemShared == null) {
                return;
            }

            // A negative _achieveWay is logged, and the panel is left without a title or rows.
            if (itemShared._achieveWay < 0) {
                Debuger.LogError("途径有误 道具id：" + _itemId);
                return;
            }

            WSAchieveWayInfoContainer wayContainer = Game.getGame()._wsAchieveWayInfoContainer;
            WSAchieveWayInfo wayInfo = wayContainer.GetPrototype(itemShared._achieveWay);

            if (wayInfo == null) {
                Debuger.LogError("找不到相关途径idid：" + _itemId);
                return;
            }

            _achieveWayInfo = wayInfo;

            _title.text = itemShared._name;
            _describe.text = itemShared._intro;

            UpdateGetway(wayInfo);

        }
    }


    #endregion

    #region initialize

    // Use this for initialization
    void Start() {

    }

    public void init(int tag, OnDelegateWithInt closeDelegate, RPGManage del = null, int itemId = 0) {
        _itemId = itemId;
        UpdateView(tag, closeDelegate, del);
    }

    public void UpdateView(int tag, OnDelegateWithInt closeDelegate, RPGManage del = null) {
        InitBase(tag, closeDelegate);
        _rpgDelegate = del;
    }

    //读取数据
    void UpdateGetway(WSAchieveWayInfo info) {
        // The tip and rows are cleared first, so a way type that adds nothing leaves an empty
        // panel instead of old content.
        _tips.text = string.Empty;

        _infoList.Clear();
        switch (info._type) {
            // 描述
            case (int)GWType.Description:
                _tips.text = info._value3;
                break;
            // 关卡
            case (int)GWType.Stage: {
                    PlayerInfo playerInfo = Game.getGame()._playerInfo;
                    // _value1 selects the stage kind, 1 for common and 2 for elite. _value2 lists
                    // stage ids, and each one becomes a row in the same order.
                    if (info._value1 == 1) {

                        WSInstanceInfoContainer instanceContainer = Game.getGame()._wsCommonInstanceContainer;
                        WSCommonStageContainer stageContainer = Game.getGame()._wsCommonStageContainer;
                        for (int i = 0; i < info._value2.Length; i++) {
                            WSStageInfo temp = stageContainer.GetPrototype(info._value2[i]);
                            WSInstanceInfo tempInstance = instanceContainer.GetPrototype(temp._instanceID);
                            // Each stage row has a black header with the instance chapter name,
                            // then the stage name in brown, marked as not yet open when it is
                            // locked.
                            string tempStr = Global.Black(Language.Get("普通关卡") + "－" + tempInstance.GetChapterName() + Environment.NewLine);
                            bool open = playerInfo.IsCommonStageOpen(info._value2[i]);
                            if (!open) {
                                tempStr += Global.Brown(temp._name + "(" + Language.Get("尚未开放") + ")");
                            } else {
                                tempStr += Global.Brown(temp._name);
                            }
                            _infoList.Add(new StageInfo("sp_guanka", tempStr));
                        }

                    } else if (info._value1 == 2) {

                        WSInstanceInfoContainer instanceContainer = Game.getGame()._wsEliteInstanceContainer;
                        WSEliteStageContainer stageContainer = Game.getGame()._wsEliteStageContainer;
                        for (int i = 0; i < info._value2.Length; i++) {
                            WSStageInfo temp = stageContainer.GetPrototype(info._value2[i]);
                            WSInstanceInfo tempInstance = instanceContainer.GetPrototype(temp._instanceID);
                            string tempStr = Global.Black(Language.Get("精英关卡") + "-" + tempInstance.GetChapterName() + Environment.NewLine);
                            bool open = playerInfo.IsEliteStageOpen(info._value2[i]);
                            if (!open) {
                                tempStr += Global.Brown(temp._name + "(" + Language.Get("尚未开放") + ")");
                            } else {
                                tempStr += Global.Brown(temp._name);
                            }
                            _infoList.Add(new StageInfo("sp_guanka", tempStr));
                        }

                    } else {

                        _tips.text = Language.Get("暂时之支持普通关卡和精英关卡显示");

                    }
                } break;
            // A page way adds a single row from the RPG page chosen by _value1. ClickCellCallback
            // acts only on stage ways, so clicking this row does nothing.
            case (int)GWType.Page: {
                    // 页签
                    _infoList.Add(new StageInfo(Global.GetRPGPage(info._value1).spriteName, Global.GetRPGPage(info._value1).name));
                } break;
            default:
                break;

        }

        // Refreshes the table so it rebuilds its rows from the new _infoList.
        _tableView.UpdateTable();
    }


    #endregion

    #region OWTableViewDelegate

    /// <summary>
    /// Instantiates the cell prefab under the table and gives it its own index, which comes back
    /// through ClickCellCallback.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index) {
        if (index < _infoList.Count) {

            GameObject itemRes = (GameObject)PGResouceManage.Instance.InstantiateRes(
                                    "/package_UI/Package/UIItemInfoCell",
                                    ".prefab",
                                    typeof(GameObject),
                                    false);
            GameObject cell = UIRootManage.AddChild(
                                    table._uiTable.gameObject,
                                    itemRes,
                                    null,
                                    UIRootManage.UIType.UI_TYPE_DEFAULT);
            UIItemInfoCell ret = cell.GetComponent<UIItemInfoCell>();
            ret.UpdateInfo(_infoList[index], index, ClickCellCallback);
            return ret;
        }
        return null;
    }

    private void ClickCellCallback(int n) {
        if (_achieveWayInfo == null) {
            return;
        }

        if (_achieveWayInfo._type == (int)GWType.Stage) {
            // Stage rows were added in _value2 order, so row n maps to _value2[n]. For example,
            // row 1 opens the stage id in _value2[1].
            int stageId = _achieveWayInfo._value2[n];
            OpenStage(_achieveWayInfo, stageId);
        }
    }

    /// <summary>
    /// The unlock state is checked again at click time. This needs the RPGManage passed to init.
    /// </summary>
    public void OpenStage(WSAchieveWayInfo info, int stageId) {
        PlayerInfo pInfo = Game.getGame()._playerInfo;
        if (info._value1 == 1) {
            if (pInfo.IsCommonStageOpen(stageId)) {
                _rpgDelegate.OpenPage(UIPageName.StageAdd, stageId, OpenStageCallback);
            } else {
                WSMessageDlg.DoModal(Language.Get("尚未开放"), true);
            }
        } else if (info._value1 == 2) {
            if (pInfo.IsEliteStageOpen(stageId)) {
                _rpgDelegate.OpenPage(UIPageName.StageAdd, stageId, OpenStageCallback);
            } else {
                WSMessageDlg.DoModal(Language.Get("尚未开放"), true);
            }
        }
    }

    /// <summary>
    /// Refreshes the RPG view once the opened stage page calls back.
    /// </summary>
    private void OpenStageCallback(int n) {
        _rpgDelegate.RefreshView();
    }

    #endregion
}
