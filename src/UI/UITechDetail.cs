/*
 * Technology detail screen. UITechDetail builds a horizontal table of three UITechDetailItem
 * cells, for archer, pike and cavalry technology, centers the one for the army type passed to
 * Init, and moves between cells with left and right buttons. Each item shows its army's bonus
 * totals and four UITechDetailItemPart rows (weapon, armour, shield, special), sends strengthen
 * and upgrade requests to the server, and plays animations when the matching responses report
 * success. A part's button calls back into its item with the part's tech type, which the item
 * keeps in _part so the later strengthen response knows which row to animate. Items listen for
 * server messages only while enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;

/// <summary>
/// Implements OWTableViewDelegate so the table asks ConfigCellAtTable for each of its cells.
/// </summary>
public class UITechDetail : MonoBehaviour, OWTableViewDelegate
{
    public OWTableView _table;
    public UICenterOnChild _tableCenterOnChild;
    public UIButton _btnBack;

    public UIPanel _tablePanel;

    public UIButton _btnLeft;
    public UIButton _btnRight;

    /// <summary>
    /// Army type whose cell AutoSelect centers on first.
    /// </summary>
    ArmyType _firstArmytype;

    /// <summary>
    /// Index of the centered item, set in OnChildCenter; the arrow logic and the button arithmetic
    /// treat it as one-based.
    /// </summary>
    private int _curIndex;

    private OnDelegateWithNoArgs _closeDel;
    private RPGManage _rpgDelegate;

    /// <summary>
    /// Stores the callbacks and then builds the UI in a coroutine, so table creation, centering and
    /// the guide happen over the next frames rather than inside this call.
    /// </summary>
    public void Init(ArmyType armyType, OnDelegateWithNoArgs del, RPGManage rpg)
    {
        _firstArmytype = armyType;
        _closeDel = del;
        _rpgDelegate = rpg;

        StartCoroutine(InitUI());
    }

    IEnumerator InitUI()
    {
        _table.Init(this);
        _table.UpdateTable();

        WSUITools.GetOrAddUIButtonMessage(_btnBack.gameObject, gameObject, "OnBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnLeft.gameObject, gameObject, "OnBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnRight.gameObject, gameObject, "OnBtnClick");

        // Waits one frame after building the cells before centering, then one more so the
        // centering can update _curIndex before SetGuideUI reads it.
        yield return null;

        AutoSelect();

        yield return null;

        SetGuideUI();
    }

    void SetGuideUI()
    {
        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;

        // During the tech guide step, shows the guide on the weapon row of the item whose Index
        // matches _curIndex, pointing at that row's upgrade button.
        if (guideManage.CheckCurGuide(WSGuideType.TECH))
        {
            foreach (OWTableViewCell cell in _table._cellList)
            {
                UITechDetailItem item = cell.gameObject.GetComponent<UITechDetailItem>();
                if (item != null)
                {
                    if (item.Index == _curIndex)
                    {
                        UIGuideNewManage.Show(string.Empty, item._weaponUI.gameObject, item._weaponUI._btnUpgrade.gameObject, true);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Centers without animation on the first cell whose item matches _firstArmytype; if no cell
    /// matches, nothing is centered.
    /// </summary>
    void AutoSelect()
    {
        if (_table._cellList.Count <= 0)
        {
            return;
        }

        float minX = _table._cellList[0].gameObject.transform.localPosition.x;
        foreach (OWTableViewCell cell in _table._cellList)
        {
            GameObject item = cell.gameObject;
            UITechDetailItem itme = item.GetComponent<UITechDetailItem>();
            if (itme != null)
            {
                if (itme._armyType == _firstArmytype)
                {
                    _tableCenterOnChild.CenterOn(item.transform, false);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Called when a child becomes centered. The left arrow shows when the index is above 1 and the
    /// right arrow when it is below the cell count, so with three cells, index 1 hides the left
    /// arrow and index 3 hides the right one.
    /// </summary>
    void OnChildCenter(GameObject obj)
    {
        UITechDetailItem item = obj.GetComponent<UITechDetailItem>();
        if (item != null)
        {
            _curIndex = item.Index;

            if (_curIndex > 1)
            {
                _btnLeft.gameObject.SetActive(true);
            }
            else
            {
                _btnLeft.gameObject.SetActive(false);
            }

            if (_curIndex < _table._cellList.Count)
            {
                _btnRight.gameObject.SetActive(true);
            }
            else
            {
                _btnRight.gameObject.SetActive(false);
            }
        }
    }

    void OnBtnClick(GameObject obj)
    {
        if (_btnBack.gameObject == obj)
        {
            Close();
        }
        else if (_btnLeft.gameObject == obj)
        {
            // With a one-based _curIndex, the two decrements give the list index of the previous
            // cell: _curIndex 2 gives list index 0.
            int index = _curIndex - 1;
            index--;

            // Presses past either end fail this range check and do nothing.
            if (index >= 0 && index < _table._cellList.Count)
            {
                OWTableViewCell cell = _table._cellList[index];
                _tableCenterOnChild.CenterOn(cell.gameObject.transform, true);
            }
        }
        else if (_btnRight.gameObject == obj)
        {
            // Adding one and removing one leaves the list index of the next cell: _curIndex 2
            // gives list index 2, the third cell.
            int index = _curIndex + 1;
            index--;

            if (index >= 0 && index < _table._cellList.Count)
            {
                OWTableViewCell cell = _table._cellList[index];
                _tableCenterOnChild.CenterOn(cell.gameObject.transform, true);
            }
        }
    }

    /// <summary>
    /// Table data source. Indices 0, 1 and 2 each instantiate the item prefab under the table and
    /// bind it to the player's archer, pike or cavalry tech, with OnBuyHammerCallback for the
    /// hammer button; any index from 3 up returns null.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if(index >= 3)
        {
            return null;
        }

        GameObject item1 = (GameObject)PGResouceManage.Instance.InstantiateRes(
                        "/package_UI/Technology/UI_Tech_Detail_Item", ".prefab", typeof(GameObject), false);
        GameObject _item = UIRootManage.AddChild(_table._uiTable.gameObject, item1);

        UITechDetailItem item = _item.GetComponent<UITechDetailItem>();
        switch (index)
        {
            case 0:
                item.Init(Game.getGame()._playerInfo._tech._archerInfo, ArmyType.ARMY_TYPE_GONG,
                    OnBuyHammerCallback);
                break;
            case 1:
                item.Init(Game.getGame()._playerInfo._tech._pikeInfo, ArmyType.ARMY_TYPE_QIANG,
                    OnBuyHammerCallback);
                break;
            case 2:
                item.Init(Game.getGame()._playerInfo._tech._cavalryInfo, ArmyType.ARMY_TYPE_QI,
                    OnBuyHammerCallback);
                break;
        }

        return item;
    }

    /// <summary>
    /// Runs the close delegate before the screen is destroyed.
    /// </summary>
    void Close()
    {
        if (_closeDel != null)
        {
            _closeDel();
        }
        PGResouceManage.Instance.DestroyRes(gameObject);
    }

    /// <summary>
    /// Redraws every item through RefreshUI; cells without a UITechDetailItem are skipped.
    /// </summary>
    public void RefreshCell()
    {
        foreach (OWTableViewCell cell in _table._cellList)
        {
            UITechDetailItem item = cell.gameObject.GetComponent<UITechDetailItem>();
            if (item != null)
            {
                item.RefreshUI();
            }
        }
    }

    /// <summary>
    /// Hammer-button callback given to each item; it opens the VIP intro page with argument 1.
    /// </summary>
    void OnBuyHammerCallback()
    {
        _rpgDelegate.OpenPage(UIPageName.VIPIntro, 1);
    }
}

/// <summary>
/// One table cell per army type; it owns the four part rows and sends the strengthen and upgrade
/// requests.
/// </summary>
public class UITechDetailItem : OWTableViewCell
{
    public UITechDetailItemPart _weaponUI;
    public UITechDetailItemPart _armourUI;
    public UITechDetailItemPart _shieldUI;
    public UITechDetailItemPart _restrainUI;

    public UILabel _labelName;
    public UILabel _labelForce;
    public UILabel _labelIntellect;
    public UILabel _labelTroops;
    public UILabel _labelHarm;
    public UISprite _progressHarm;
    public UILabel _labelSpecial;
    public UISprite _progressSpecial;
    public UILabel _labelIntro;
    public UILabel _labelHammer;
    public GameObject _btnHammer;

    public UITexture _texture;

    public GameObject _btnUpgrade;
    public SPLoopAni _upgradeAnim;

    public UISprite _background;
    public UISprite _spType;
    public UILabel _labelType;

    PGTechInfo _techInfo;

    public ArmyType _armyType;

    private Object refRes = null;

    /// <summary>
    /// Part type of the last strengthen request, compared with 1 to 4 in OnReceiveEvent to pick the
    /// row animation; OnUpgrade sets it to -1, so no row animates afterwards.
    /// </summary>
    int _part;

    OnDelegateWithNoArgs _buyHammerDelegate;

    /// <summary>
    /// Stores the army type, tech info and hammer callback, draws everything through RefreshUI,
    /// then routes both buttons to OnBtnClick.
    /// </summary>
    public void Init(PGTechInfo info, ArmyType armyType, OnDelegateWithNoArgs del)
    {
        _armyType = armyType;
        _techInfo = info;
        
        _buyHammerDelegate = del;

        RefreshUI();

        WSUITools.GetOrAddUIButtonMessage(_btnHammer, gameObject, "OnBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnUpgrade, gameObject, "OnBtnClick");
    }

    public void RefreshUI()
    {
        // Every part row shows the same strengthen cost, looked up for the tech's overall level.
        int strengthenCost = Game.getGame()._wsTechUpgradeContainer.GetStrengthenCost(_techInfo._level);

        _weaponUI.Init(_techInfo.GetBaseInfo(PGTechnologyType.WEAPON), _techInfo.GetTechInfo(PGTechnologyType.WEAPON),
            OnStrenghthen, strengthenCost);
        _armourUI.Init(_techInfo.GetBaseInfo(PGTechnologyType.ARMOUR), _techInfo.GetTechInfo(PGTechnologyType.ARMOUR), 
            OnStrenghthen, strengthenCost);
        _shieldUI.Init(_techInfo.GetBaseInfo(PGTechnologyType.SHIELD), _techInfo.GetTechInfo(PGTechnologyType.SHIELD), 
            OnStrenghthen, strengthenCost);
        _restrainUI.Init(_techInfo.GetBaseInfo(PGTechnologyType.SPECIAL), _techInfo.GetTechInfo(PGTechnologyType.SPECIAL), 
            OnStrenghthen, strengthenCost);

        _labelName.text = _techInfo.GetCurName();
        _labelForce.text = Language.Get("武力") + "[FFFF00]＋" + _techInfo.GetAddForce() + "%[-]";
        _labelIntellect.text = Language.Get("智力") + "[FFFF00]＋" + _techInfo.GetAddIntellect() + "%[-]";
        _labelTroops.text = Language.Get("兵力") + "[FFFF00]＋" + _techInfo.GetAddTroops() + "%[-]";

        // The harm bar shows the current restrain bonus against the total restrain bonus.
        int harmValue = _techInfo.GetAddRestrain();
        int harmMax = _techInfo.GetAllRestrain();
        // Multiplying by 1f forces float division, so 15 of 30 gives a fill of 0.5 rather than
        // integer 0.
        _progressHarm.fillAmount = harmValue / (1f * harmMax);

        int specialValue = _techInfo.GetAddAdvance();
        int specialMax = _techInfo.GetAllAdvance();
        _progressSpecial.fillAmount = specialValue / (1f * specialMax);

        // Wording and intro text follow the army type; any other type leaves these three labels
        // unchanged.
        switch (_techInfo._armyType)
        {
            case ArmyType.ARMY_TYPE_GONG:
                _labelHarm.text = Language.Get("对枪兵伤害：{0}","[FFFF00]＋" + harmValue + "%[-]");
                _labelSpecial.text = Language.Get("弓兵贯射伤害：{0}","[FFFF00]＋" + specialValue + "%[-]");
                _labelIntro.text = _techInfo._baseInfo._introGong;
                break;
            case ArmyType.ARMY_TYPE_QIANG:
                _labelHarm.text = Language.Get("对骑兵伤害：{0}", "[FFFF00]＋" + harmValue + "%[-]");
                _labelSpecial.text = Language.Get("枪阵迎击伤害：{0}", "[FFFF00]＋" + specialValue + "%[-]");
                _labelIntro.text = _techInfo._baseInfo._introQiang;
                break;
            case ArmyType.ARMY_TYPE_QI:
                _labelHarm.text = Language.Get("对弓兵伤害：{0}", "[FFFF00]＋" + harmValue + "%[-]");
                _labelSpecial.text = Language.Get("骑兵突击伤害：{0}", "[FFFF00]＋" + specialValue + "%[-]");
                _labelIntro.text = _techInfo._baseInfo._introQi;
                break;
        }

        _labelHammer.text = Global.GetFormatNum(Game.getGame()._playerInfo._hammer);

        // Each refresh starts a new texture load; refRes keeps the latest loaded object for
        // OnDestroy.
        StartCoroutine(LoadTexture());

        _background.spriteName = _techInfo.GetSpBackground();
        _spType.spriteName = _techInfo.GetSpType();
        _labelType.text = Global.GetArmyTypeName(_techInfo._armyType);

        // The upgrade button shows only when shouldUpgrade is true and the level is still below
        // the container's maximum.
        if (_techInfo.shouldUpgrade())
        {
            if (_techInfo._level >= Game.getGame()._wsTechInfoContainer.GetMaxLevel())
            {
                _btnUpgrade.gameObject.SetActive(false);
            }
            else
            {
                _btnUpgrade.gameObject.SetActive(true);
            }
        }
        else
        {
            _btnUpgrade.gameObject.SetActive(false);
        }
    }

    IEnumerator LoadTexture()
    {
        PGResultObject result = new PGResultObject();
        yield return StartCoroutine(
            PGResouceManage.Instance.InstantiateRes(result, _techInfo.GetTextureName(), ".png", typeof(Texture2D), true));

        _texture.mainTexture = (Texture2D)result.Obj;
        refRes = result.Obj;
    }

    /// <summary>
    /// Releases the loaded texture unless the resource manager is itself being torn down.
    /// </summary>
    void OnDestroy()
    {
        if (!PGResouceManage.IsDestroying && refRes != null)
        {
            PGResouceManage.Instance.DestroyRes(refRes);
        }
    }

    void OnBtnClick(GameObject obj)
    {
        if (_btnHammer.gameObject == obj)
        {
            if (_buyHammerDelegate != null)
            {
                _buyHammerDelegate();
            }
        }
        else if(_btnUpgrade.gameObject == obj)
        {
            // Asks for confirmation with the cost of the next level, so level 2 shows the cost for
            // level 3; at the maximum level only a notice is shown.
            if (_techInfo._level < Game.getGame()._wsTechInfoContainer.GetMaxLevel())
            {
                int cost = Game.getGame()._wsTechUpgradeContainer.GetUpgradeCost(_techInfo._level + 1);
                WSMessageBox.DoModal(OnUpgrade, 0, Language.Get("提示"), Language.Get("进阶到{0}将消耗{1}个治世之锤", _techInfo.GetNextName(), cost.ToString()),
                    Language.Get("确定"),
                        Language.Get("取消"), true);
            }
            else
            {
                WSMessageBox.DoModal(null, 0,  Language.Get("提示"), Language.Get("已经进阶到最高级别了"),
                        Language.Get("确定"),
                        null, true);
            }
        }
    }

    /// <summary>
    /// Called by a part row with its tech type. The hammer check runs before sending, and _part is
    /// set before the request so the response handler can animate that row.
    /// </summary>
    void OnStrenghthen(int partType)
    {
        int cost = Game.getGame()._wsTechUpgradeContainer.GetStrengthenCost(_techInfo._level);
        PlayerInfo playerInfo = Game.getGame()._playerInfo; 
        if (playerInfo._hammer < cost)
        {
            WSMessageDlg.DoModal(Language.Get("没有足够的治世之锤"), true);
            return;
        }

        _part = partType;

        Game.getGame().SendTechStrengthen((int)_techInfo._armyType, partType);

        // During the tech guide step, calls ResetParent with the weapon row once the request has
        // been sent.
        SetGuideUI();
    }

    void SetGuideUI()
    {
        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;

        if (guideManage.CheckCurGuide(WSGuideType.TECH))
        {
            UIGuideNewManage.ResetParent(_weaponUI.gameObject);
        }
    }

    /// <summary>
    /// Message box callback; it clears _part first, then sends the upgrade only for button index 1.
    /// </summary>
    void OnUpgrade(int userData, int btnIndex)
    {
        _part = -1;

        if (btnIndex == 1)
        {
            Game.getGame().SendTechUpgrade((int)_techInfo._armyType);
        }
    }

    /// <summary>
    /// Subscribes while enabled and unsubscribes on disable, so items that are hidden or destroyed
    /// get no server messages.
    /// </summary>
    public void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    /// <summary>
    /// Handles strengthen and upgrade responses; a state of 0 starts the matching animation, and
    /// other states and commands are ignored. An item that has not sent a strengthen keeps _part at
    /// 0 or -1 and animates no row.
    /// </summary>
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.CMD_TECH_STRENGTHEN:
                ArmyStrengthenResponse armyStrengthenResponse = ProtoBuf.Serializer.Deserialize<ArmyStrengthenResponse>(Game.BytesToStream(data));
                if (armyStrengthenResponse.messageResponse.state == 0)
                {
                    if (_part == 1)
                    {
                        _weaponUI._loopAni.Play();
                    }
                    else if (_part == 2)
                    {
                        _armourUI._loopAni.Play();
                    }
                    else if (_part == 3)
                    {
                        _shieldUI._loopAni.Play();
                    }
                    else if (_part == 4)
                    {
                        _restrainUI._loopAni.Play();
                    }
                }
                break;
            case CMD.CMD_TECH_UPGRADE:
                ArmyUpGradeResponse armyUpGradeResponse = ProtoBuf.Serializer.Deserialize<ArmyUpGradeResponse>(Game.BytesToStream(data));
                if (armyUpGradeResponse.messageResponse.state == 0)
                {
                    _upgradeAnim.Play();
                }
                break;
        }
    }
}

/// <summary>
/// One part row (weapon, armour, shield or special) inside a tech item; its upgrade button reports
/// the part's tech type back to the item.
/// </summary>
public class UITechDetailItemPart : MonoBehaviour
{ 
    public UISprite _bg;

    public UILabel _labelName;
    public UILabel _labelInfo;
    public UILabel _labelCost;

    public UISprite _icon;

    public UISprite _background;
    public UISprite _frame;

    public UISprite _star1;
    public UISprite _star2;
    public UISprite _star3;
    public UISprite _star4;

    public UIButton _btnUpgrade;
    public SPLoopAni _loopAni;

    OnDelegateWithInt _upgradeCallback;

    /// <summary>
    /// _techInfo may be null; InitStar and InitDescrip then fall back to empty stars and to the
    /// star-1 description from the base info.
    /// </summary>
    WSTechnologyInfo _techInfo;
    WSTechBaseInfo _baseInfo;

    public void Init(WSTechBaseInfo baseInfo, WSTechnologyInfo info, OnDelegateWithInt del, int cost)
    {
        _upgradeCallback = del;

        _techInfo = info;
        _baseInfo = baseInfo;

        _labelName.text = baseInfo._name;
        _icon.spriteName = baseInfo._icon;
        // Quality background and frame come from the prototype for the base info's level; if none
        // exists, the sprites stay unchanged.
        WSTechInfo techInfo = Game.getGame()._wsTechInfoContainer.GetPrototype(baseInfo._level);

        if (techInfo != null)
        {
            _background.spriteName = Global.GetIconBackground(techInfo._qualityType);
            _frame.spriteName = Global.GetIconFrame(techInfo._qualityType);
        }

        _labelCost.text = cost.ToString();

        InitStar();

        InitDescrip();

        WSUITools.GetOrAddUIButtonMessage(_btnUpgrade.gameObject, gameObject, "OnUpgrade");
    }

    /// <summary>
    /// At four stars this shows a max-level notice; otherwise it passes the part's tech type to the
    /// item's OnStrenghthen. A null _techInfo counts as not maxed.
    /// </summary>
    void OnUpgrade(GameObject obj)
    {
        if (_techInfo != null && _techInfo._star == 4)
        {
            WSMessageDlg.DoModal(Language.Get("已经强化到最高级别了"), true);
        }
        else
        {
            _upgradeCallback((int)_baseInfo._techType);
        } 
    }

    /// <summary>
    /// Resets all four stars to the empty sprite, then fills the first N for star counts 1 to 4:
    /// star 2 fills _star1 and _star2, while 0 or any other value leaves all four empty.
    /// </summary>
    void InitStar()
    {
        _star1.spriteName = "guanka_star2";
        _star2.spriteName = "guanka_star2";
        _star3.spriteName = "guanka_star2";
        _star4.spriteName = "guanka_star2";
        if (_techInfo != null)
        {
            int star = _techInfo._star;
            switch (_techInfo._star)
            {
                case 1:
                    _star1.spriteName = "guanka_star";
                    break;
                case 2:
                    _star1.spriteName = "guanka_star";
                    _star2.spriteName = "guanka_star";
                    break;
                case 3:
                    _star1.spriteName = "guanka_star";
                    _star2.spriteName = "guanka_star";
                    _star3.spriteName = "guanka_star";
                    break;
                case 4:
                    _star1.spriteName = "guanka_star";
                    _star2.spriteName = "guanka_star";
                    _star3.spriteName = "guanka_star";
                    _star4.spriteName = "guanka_star";
                    break;
            }
        }
    }

    /// <summary>
    /// With tech info, lists the actual percentage bonuses for its level, type and star, one per
    /// line; for example, a force bonus of 5 adds a force line ending in ＋5%. Without it, looks up
    /// the star-1 prototype for the base info and lists only which stats the part raises. Zero
    /// bonuses are left out.
    /// </summary>
    void InitDescrip()
    {
        string descrip = string.Empty;
        if (_techInfo != null)
        {
            WSTechnologyInfo info = Game.getGame()._wsTechnologyContainer.GetPrototype(_techInfo._armyType, _techInfo._level,
                _techInfo._techType, _techInfo._star);
            int forceAdd = info._forceAdd;
            int intellectAdd = info._intellectAdd;
            int troopsAdd = info._troopsAdd;
            int restrainAdd = info._restrainAdd;

            if (forceAdd > 0)
            {
                descrip = descrip + Language.Get("武力") + "＋" + forceAdd + "%" + System.Environment.NewLine;
            }
            if (intellectAdd > 0)
            {
                descrip = descrip + Language.Get("智力") + "＋" + intellectAdd + "%" + System.Environment.NewLine;
            }
            if (troopsAdd > 0)
            {
                descrip = descrip + Language.Get("兵力") + "＋" + troopsAdd + "%" + System.Environment.NewLine;
            }
            if (restrainAdd > 0)
            {
                switch (_techInfo._armyType)
                {
                    case ArmyType.ARMY_TYPE_GONG:
                        descrip += Language.Get("对枪兵伤害：{0}","＋" + restrainAdd + "%");
                        break;
                    case ArmyType.ARMY_TYPE_QIANG:
                        descrip += Language.Get("对骑兵伤害：{0}", "＋" + restrainAdd + "%");
                        break;
                    case ArmyType.ARMY_TYPE_QI:
                        descrip += Language.Get("对弓兵伤害：{0}", "＋" + restrainAdd + "%");
                        break;
                }
            }
        }
        else if (_baseInfo != null)
        {
            WSTechnologyInfo info = Game.getGame()._wsTechnologyContainer.GetPrototype(_baseInfo._armyType,
                _baseInfo._level, _baseInfo._techType, 1);

            if (info != null)
            {
                if (info._forceAdd > 0)
                {
                    descrip = descrip + Language.Get("增强武力") + System.Environment.NewLine;
                }
                if (info._intellectAdd > 0)
                {
                    descrip = descrip + Language.Get("增强智力") + System.Environment.NewLine;
                }
                if (info._troopsAdd > 0)
                {
                    descrip = descrip + Language.Get("增强兵力") + System.Environment.NewLine;
                }
                if (info._restrainAdd > 0)
                {
                    switch (_baseInfo._armyType)
                    {
                        case ArmyType.ARMY_TYPE_GONG:
                            descrip += Language.Get("增强对枪兵伤害");
                            break;
                        case ArmyType.ARMY_TYPE_QIANG:
                            descrip += Language.Get("增强对骑兵伤害");
                            break;
                        case ArmyType.ARMY_TYPE_QI:
                            descrip += Language.Get("增强对弓兵伤害");
                            break;
                    }
                }
            }
        }

        // Trim drops the trailing newline left by the last stat line when no restrain line
        // follows.
        _labelInfo.text = descrip.Trim();
    }
}
