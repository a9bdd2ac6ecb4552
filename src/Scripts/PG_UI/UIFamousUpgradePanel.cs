/*
 * Slide-in panel for levelling one famous general with soul chips. UpdateInfo stores the
 * PGFamousItem, fills the card and labels, rebuilds the chip list through UpdateUI and slides the
 * panel in; the OWTableView asks ConfigCellAtTable for one cell per chip, and a cell click or the
 * quick button sends an upgrade request once CheckFamousLevel passes. _curLevel holds the level
 * seen before each request, so OnReceiveEvent can tell whether a reply crossed a level and play
 * the attribute popup and growth effect. Replies also reduce the player's chip stacks before the
 * view is rebuilt.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using System.IO;
using System;
using ixteTro;

public class UIFamousUpgradePanel : MonoBehaviour, OWTableViewDelegate
{
    public UICard _card;
    public OWTableView _tableView;
    public UISprite _type;
    public UILabel _typeLabel;
    public UISprite _nameBorder;
    public UILabel _name;

    public UILabel _level;
    public UILabel _value;
    public UILabel _sliderValue;

    public FProgress _fprogress;
    public GameObject _btnQuiklyUp;

    public GameObject _btnLeft;
    public GameObject _btnRight;

    public TweenPosition _move;

    private PGFamousItem _famousItem;
    private int _curLevel;

    private GameObject _effect;
    /// <summary>
    /// Starts true so the first Disappear, called from UIFamousPanel.Init, really plays the tween
    /// backward.
    /// </summary>
    private bool _appear = true;
    /// <summary>
    /// The player's soul-chip items sorted by chip type; the table's cell indices index into this
    /// list.
    /// </summary>
    private List<CItem> _itemList = new List<CItem>();

    public void Appear()
    {
        // The guards make repeated Appear or Disappear calls no-ops, so the tween is never
        // replayed in the same direction.
        if (_appear)
        {
            return;
        }
        _appear = true;
        _move.Play(true);
        _card._modelCamera.enabled = true;
    }

    public void Disappear()
    {
        if (!_appear)
        {
            return;
        }
        _appear = false;
        _move.Play(false);
        _card._modelCamera.enabled = false;
    }

    /// <summary>
    /// Must run before the table is used, since _tableView.Init registers this object as the
    /// delegate that ConfigCellAtTable serves.
    /// </summary>
    public void init()
    {
        WSUITools.GetOrAddUIButtonMessage(_btnQuiklyUp, gameObject, "QuicklyUp");
        WSUITools.GetOrAddUIButtonMessage(_btnLeft, gameObject, "ClickLeft");
        WSUITools.GetOrAddUIButtonMessage(_btnRight, gameObject, "ClickRight");
        _tableView.Init(this);
    }

    public void UpdateInfo(PGFamousItem item)
    {
        _famousItem = item;
        _curLevel = item._level;
        _card.UpdateGeneralInfo(_famousItem._general, false);

        _type.spriteName = Global.GetArmyTypeSpriteName(OfficerQualityLevel.NORMAL);
        _typeLabel.text = Global.GetArmyTypeName(_famousItem._general._armyType);

        _nameBorder.spriteName = Global.GetNameBorderSpriteName(QualityType.QUALITY_TYPE_GREEN);
        _name.text = _famousItem._general._name;

        UpdateUI(false);

        // Runs after UpdateUI so it walks the cells the table holds now; a level 0 general gets a
        // greyed quick button and chips, matching CheckFamousLevel's refusal below level 1.
        if(item._level > 0)
        {
            NGUITools.SetGrey(_btnQuiklyUp, false);
            foreach (OWTableViewCell cell in _tableView._cellList)
            {
                NGUITools.SetGrey(cell.gameObject, false);
            }
        }
        else
        {
            NGUITools.SetGrey(_btnQuiklyUp, true);
            foreach (OWTableViewCell cell in _tableView._cellList)
            {
                NGUITools.SetGrey(cell.gameObject, true);
            }
        }

        Appear();
    }

    private void UpdateUI(bool animated)
    {
        // Rebuilt from scratch on each call so counts changed by replies are picked up.
        _itemList.Clear();
        List<CItem> list = Game.getGame()._playerInfo.GetPlayerItemList();
        foreach (CItem item in list)
        {
            if (item._itemType == ItemType.soulChip)
            {
                _itemList.Add(item);
            }
        }

        _itemList.Sort(SortSoulChip);
        _tableView.UpdateTable();

        // Scroll arrows show only with more than three chips, e.g. four chips show them and three
        // hide them.
        if (_itemList.Count > 3)
        {
            NGUITools.SetActive(_btnLeft, true);
            NGUITools.SetActive(_btnRight, true);
        }
        else
        {
            NGUITools.SetActive(_btnLeft, false);
            NGUITools.SetActive(_btnRight, false);
        }

        int max = _famousItem.GetMaxExpNeed();
        _level.text = _famousItem._level.ToString();
        _value.text = _famousItem.GetCurAdd();
        _sliderValue.text = _famousItem._curExp.ToString() + "/" + max;

        // Multiplying by 1f forces float division: 30 exp of 120 gives 0.25 rather than integer 0.
        float value = _famousItem._curExp * 1f / max;
        _fprogress.SetValue(value, 0.1f, animated);
    }

    /// <summary>
    /// Acts only once UpdateInfo has set an item; it then resets the card camera and, during the
    /// FAMOUS guide, points at the quick upgrade button.
    /// </summary>
    public void OnMoveAniFinished()
    {
        if (_famousItem != null)
        {
            _card.InitCamer();
            PGGuideManage guideMgr = Game.getGame()._playerInfo._guideManage;
            if (guideMgr.CheckCurGuide(WSGuideType.FAMOUS))
            {
                UIGuideNewManage.Show(string.Empty, _btnQuiklyUp);
            }
        }
    }

    /// <summary>
    /// Orders chips by ascending soul-chip type; both items must carry WSSoulChipInfo.
    /// </summary>
    private int SortSoulChip(CItem a, CItem b)
    {
        WSSoulChipInfo a1 = (WSSoulChipInfo)a._baseItemInfo;
        WSSoulChipInfo a2 = (WSSoulChipInfo)b._baseItemInfo;
        return a1._soulChipType.CompareTo(a2._soulChipType);
    }

    #region OWTableView
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        // Indices past the chip list yield no cell. Each cell is a fresh prefab instance under the
        // table's grid and reports its index back to OnItemClick.
        if (index < _itemList.Count)
        {
            GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Famous/UIFamousTonic", ".prefab", typeof(GameObject), false);
            GameObject uiTonic = UIRootManage.AddChild(table._uiTable.gameObject, prefab);
            UIFamousTonic uiTonicItem = uiTonic.GetComponent<UIFamousTonic>();
            uiTonicItem.Init(_itemList[index], index, OnItemClick);
            return uiTonicItem;
        }
        return null;
    }
    #endregion

    #region UI按键

    private void ClickLeft()
    {
    }

    private void ClickRight()
    {
    }
    
    private void OnItemClick(int n)
    {
        // Records once that the player has used the famous upgrade.
        if (PGPlayerData.GetBool(PGPlayerData.KEY_FAMOUS) == false)
        {
            PGPlayerData.SetBool(PGPlayerData.KEY_FAMOUS, true);
        }
        if (!CheckFamousLevel())
        {
            return;
        }
        // Captures the level before the request so the reply can detect a level-up.
        _curLevel = _famousItem._level;
        SendFamousUpgrade(_itemList[n]._itemId, _famousItem._id);
    }

    private void QuicklyUp()
    {
        if (PGPlayerData.GetBool(PGPlayerData.KEY_FAMOUS) == false)
        {
            PGPlayerData.SetBool(PGPlayerData.KEY_FAMOUS, true);
        }

        PGGuideManage guideMgr = Game.getGame()._playerInfo._guideManage;
        // The guide step finishes on pressing, before the level and chip checks, so it completes
        // even if no request is sent.
        if (guideMgr.CheckCurGuide(WSGuideType.FAMOUS))
        {
            UIGuideNewManage.ResetParent(_btnQuiklyUp);
            guideMgr.FinishCurGuide();
        }

        if (!CheckFamousLevel())
        {
            return;
        }

        if (_itemList.Count < 1)
        {
            WSMessageDlg.DoModal(Language.Get("道具不足"), true);
            return;
        }
        _curLevel = _famousItem._level;
        UpdateUI(false);
        SendFamousQuickUpgrade(_famousItem._id);
    }

    private bool CheckFamousLevel()
    {
        // A level below 1 fails with no message. The maximum is the last entry of _prototypeList:
        // if that entry's level is 50 and the item is at 50, the player is told and no request
        // goes out.
        if (_famousItem._level < 1)
        {
            return false;
        }

        WSFamousUpgradeInfoContainer container = Game.getGame()._wsFamousUpgradeInfoContainer;
        WSFamousUpgradeInfo level = container._prototypeList[container._prototypeList.Count - 1];
        if (_famousItem._level >= level._level)
        {
            WSMessageDlg.DoModal(Language.Get("当前名将已培养到最高等级"), true);
            return false;
        }
        return true;
    }

    #endregion

    #region 请求过程
    public void SendFamousUpgrade(int itemId, int famousId)
    {
        FamousUpgradeRequest req = new FamousUpgradeRequest();
        req.famousId = famousId;
        req.itemId = itemId;

        // Rewinds after serializing; otherwise the stream would be read from its end and send
        // nothing.
        Stream stream = new MemoryStream();
        Serializer.Serialize(stream, req);
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send(3013, stream, true);
    }

    public void SendFamousQuickUpgrade(int famousId)
    {
        FamousUpgradeYiJianRequest req = new FamousUpgradeYiJianRequest();
        req.famousId = famousId;

        Stream stream = new MemoryStream();
        Serializer.Serialize(stream, req);
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send(3014, stream, true);
    }

    /// <summary>
    /// Receives replies only while enabled; UIFamousPanel receives the same commands and updates
    /// the stored item's level and experience.
    /// </summary>
    public void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.FAMOUS_UPGRADE:    //武将升级接口
                FamousUpgradeResponse upgradeResponse = Serializer.Deserialize<FamousUpgradeResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.FAMOUS_UPGRADE, upgradeResponse, 1);
                if (upgradeResponse.messageResponse.state == 0)
                {
                    PlayerInfo player = Game.getGame()._playerInfo;
                    // A single upgrade uses one chip of the id the server returns.
                    player.RemovePlayerItem(upgradeResponse.itemId, 1, false);
                    UpdateUI(true);
                    // A level above the one captured before the request means the upgrade crossed
                    // a level.
                    if (_famousItem._level > _curLevel)
                    {
                        PlayAttributeUp(upgradeResponse.famousInfo.id);
                    }
                }
                else
                {
                    WSMessageDlg.DoModal(upgradeResponse.messageResponse.msg, true);
                }
                break;
            case CMD.FAMOUS_QUICK_UPGRADE:   //武将一键升级接口
                FamousUpgradeYiJianResponse quickResponse = Serializer.Deserialize<FamousUpgradeYiJianResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.FAMOUS_QUICK_UPGRADE, quickResponse, 1);
                if (quickResponse.messageResponse.state == 0)
                {
                    // Chips named in the reply take the new count and chips not named are removed
                    // entirely, e.g. stacks A(5) and B(3) with a reply listing A at 2 leave A at 2
                    // and drop B; UpdateUI then rebuilds the list from the player's items.
                    foreach (CItem item in _itemList)
                    {
                        bool flag = false;
                        foreach (FamousItemInfo fitem in quickResponse.famousItemInfo)
                        {
                            if (fitem.itemId == item._itemId)
                            {
                                flag = true;
                                item._count = fitem.itemNum;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            PlayerInfo player = Game.getGame()._playerInfo;
                            player.RemovePlayerItem(item._itemId, item._count, false);
                        }
                    }

                    UpdateUI(true);
                    if (_famousItem._level > _curLevel)
                    {
                        PlayAttributeUp(quickResponse.famousInfo.id);
                    }
                }
                else
                {
                    WSMessageDlg.DoModal(quickResponse.messageResponse.msg, true);
                }
                break;
        }
    }

    private void PlayAttributeUp(int famousId)
    {
        WSFamousInfoContainer famousContainer = Game.getGame()._wsFamousInfoContainer;
        WSFamousInfo famousInfo = famousContainer.GetPrototypeByGeneralId(famousId);
        List<string> list = new List<string>();
        list.Add(Language.Get("好感度提升"));

        // Adds one stat line by faction: Wei uses _levelForce, Shu _levelIntellect and Wu
        // _levelTroops, each with one decimal.
        if (famousInfo._type == WSFamousType.WEI)
        {
            list.Add(Language.Get("武力") + " +" + string.Format("{0:F1}", famousInfo._levelForce));
        }
        else if (famousInfo._type == WSFamousType.SHU)
        {
            list.Add(Language.Get("智力") + " +" + string.Format("{0:F1}", famousInfo._levelIntellect));
        }
        else if(famousInfo._type == WSFamousType.WU)
        {
            list.Add(Language.Get("兵力") + " +" + string.Format("{0:F1}", famousInfo._levelTroops));
        }

        // The growth effect is loaded on first use and kept in _effect; later level-ups replay
        // that instance.
        if (_effect == null)
        {
            StartCoroutine(LoadEffect());            
        }
        else
        {
            EffectManage em = _effect.GetComponent<EffectManage>();
            em.Play(null, 1);
        }

        UIAttributeUp.Play(list);
    }

    private IEnumerator LoadEffect()
    {
        string ePath = "/package_Effect_chengzhang/Prefab/chengzhang";

        PGResultObject refRes = new PGResultObject();
        // Waits for the asynchronous instantiate to fill refRes before touching the object.
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, ePath, ".prefab", typeof(GameObject), true));

        GameObject obj = (GameObject)refRes.Obj;
        // Parents the effect to the card's model node with an identity local transform and that
        // node's layer, so it shows together with the model.
        obj.transform.parent = _card._modelNode.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.transform.localRotation = Quaternion.Euler(Vector3.zero);

        NGUITools.SetLayer(obj, _card._modelNode.layer);
        EffectManage em = obj.GetComponent<EffectManage>();
        em.Play(null, 1);
        _effect = obj;
    }
    #endregion
}
