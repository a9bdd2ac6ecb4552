/*
 * Shows a list of help tips, limited to those whose condition currently holds for the player.
 * InitList rebuilds _helpList from every help config entry through GenerateInfo, then shows either
 * the empty tip or the background and mask. The table asks ConfigCellAtTable for one cell per
 * index. A cell's go button calls GoToDetail with the entry id, which finds the entry, stores its
 * general on the game object where the type has one, and opens a page through RPGManage. Init must
 * run first so the table has this delegate and _rpgManage is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ixteTro;


public class UIHelpPanel : UIBase, OWTableViewDelegate {

    public OWTableView _table;
    public TweenScale _tweenScale;
    public GameObject _emptyTip;
    public GameObject _bg;
    public GameObject _mask;

    RPGManage _rpgManage;

    private List<UIHelpInfo> _helpList = new List<UIHelpInfo>();

    public void Init(RPGManage rpg)
    {
        _rpgManage = rpg;
        // The table gets its delegate before the list is built.
        _table.Init(this);

        InitList();
    }

    public void UpdateView(RPGManage rpg)
    {
        _rpgManage = rpg;
        RefreshUI();
    }

    public void RefreshUI()
    {
        // The list is rebuilt before the table updates, so cells are configured from current
        // conditions.
        InitList();
        _table.UpdateTable();
    }

    public void OnScaleAniFinished(Transform target)
    {
        if (target == null) return;

        // Updates only when the tween ends at an x scale above 0.8, so an end at a small scale
        // leaves the table alone.
        if (target.localScale.x > 0.8f)
        {
            _table.UpdateTable();
        }
    }

    public void Close()
    {
        StartCoroutine(CloseViewDelay());
    }

    IEnumerator CloseViewDelay()
    {
        _tweenScale.Play(false);
        // Waits 0.3 s for the reverse tween, then closes through the base class and removes the
        // panel from the UI root.
        yield return new WaitForSeconds(0.3f);
        base.Close();
        UIRootManage.DelChild(gameObject);
    }

    void InitList()
    {
        PlayerInfo player = Game.getGame()._playerInfo;
        _helpList.Clear();
        UIHelpInfo info;
        foreach (WSHelpInfo tmp in Game.getGame()._wsHelpContainer._prototypeList)
        {
            info = GenerateInfo(tmp);
            if (info != null)
            {
                _helpList.Add(info);
            }
        }

        if (_helpList.Count > 0)
        {
            _emptyTip.SetActive(false);
            _bg.SetActive(true);
            _mask.SetActive(true);
        }
        else
        {
            _emptyTip.SetActive(true);
            _bg.SetActive(false);
            _mask.SetActive(false);
        }
    }

    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        // Returns null for an index past the end of the list.
        if (index < _helpList.Count)
        {
            GameObject CellPrefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/RPG/UI_Help_Cell", ".prefab", typeof(GameObject));
            GameObject obj = UIRootManage.AddChild(_table._uiTable.gameObject, CellPrefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UIHelpCell cell = obj.GetComponent<UIHelpCell>();
            cell.Init(_helpList[index], GoToDetail);
            return cell;
        }

        return null;
    }

    private UIHelpInfo GenerateInfo(WSHelpInfo baseInfo)
    {
        PlayerInfo player = Game.getGame()._playerInfo;
        UIHelpInfo info = null;
        // Returns null unless the type's condition holds, and a type without a case also gives
        // null. Types built from a general-returning check attach that general to the entry.
        switch (baseInfo._helpType)
        {
            case WSHelpType.General_Battle:
                if (player.HasNewBattleGeneral())
                {
                    info = new UIHelpInfo();
                    info._baseInfo = baseInfo;
                }
                break;
            case WSHelpType.Mission_Day:
                if (player.HasAvalibleDayMission())
                {
                    info = new UIHelpInfo();
                    info._baseInfo = baseInfo;
                }
                break;
            case WSHelpType.Equip_Compose:
                GeneralInfo general = player.CheckRecommendEquipCompose();
                if (general != null)
                {
                    info = new UIHelpInfo();
                    info._baseInfo = baseInfo;
                    info._goToGeneral = general;
                }
                break;
            case WSHelpType.Equip_New:
                GeneralInfo general1 = player.CheckBetterEquip();
                if (general1 != null)
                {
                    info = new UIHelpInfo();
                    info._baseInfo = baseInfo;
                    info._goToGeneral = general1;
                }
                break;
            case WSHelpType.Equip_Upgrade:
                GeneralInfo general2 = player.CheckEquipUpgrade();
                if (general2 != null)
                {
                    info = new UIHelpInfo();
                    info._baseInfo = baseInfo;
                    info._goToGeneral = general2;
                }
                break;

            case WSHelpType.General_Accompany:
                GeneralInfo general3 = player.CheckNewAccompany();
                if (general3 != null)
                {
                    info = new UIHelpInfo();
                    info._baseInfo = baseInfo;
                    info._goToGeneral = general3;
                }
                break;
            case WSHelpType.General_Upgrade:
                GeneralInfo general4 = player.CheckGeneralUpgrade();
                if (general4 != null)
                {
                    info = new UIHelpInfo();
                    info._baseInfo = baseInfo;
                    info._goToGeneral = general4;
                }
                break;
            case WSHelpType.General_Upquality:
                GeneralInfo general5 = player.CheckGeneralUpQuality();
                if (general5 != null)
                {
                    info = new UIHelpInfo();
                    info._baseInfo = baseInfo;
                    info._goToGeneral = general5;
                }
                break;
            case WSHelpType.Mission_Other:
                if (player.CheckOtherMissionFinish())
                {
                    info = new UIHelpInfo();
                    info._baseInfo = baseInfo;
                }
                break;
            case WSHelpType.Stage_Normal:
                PGStageInfo stage = player.GetCurStage(true);
                // A stage tip appears only when a current stage exists and it has zero stars.
                if (stage != null && stage._star == 0)
                {
                    info = new UIHelpInfo();
                    info._baseInfo = baseInfo;
                }
                break;
            case WSHelpType.Tech:
                int mostStoneNeed = player._tech.GetMostStoneNeed();
                // A tech tip needs tech to be open, a stone need other than -1 and enough hammers.
                // For example, a need of 30 with 45 hammers qualifies.
                if (Game.getGame().CheckOpen(WSOpenType.TECH, false) && mostStoneNeed != -1 && player._hammer >= mostStoneNeed)
                {
                    info = new UIHelpInfo();
                    info._baseInfo = baseInfo;
                }
                break;
        }
        return info;
    }

    private void GoToDetail(int id)
    {
        // Ignores clicks before Init has set _rpgManage, and ids no longer in the list.
        if (_rpgManage == null) return;
        UIHelpInfo info = FindHelpInfo(id);
        if (info == null) return;

        // The second OpenPage argument differs by type. The Army page gets 2 for battle, upgrade
        // and quality tips, 4 for the three equip tips and 5 for accompany tips, while other pages
        // get -1 or 0.
        switch (info._baseInfo._helpType)
        {
            case WSHelpType.General_Battle:
                // Stored on the game object before the page opens; the Mission_Day, Mission_Other,
                // Stage_Normal and Tech cases leave it untouched.
                Game.getGame()._generalNeedPromote = info._goToGeneral;
                _rpgManage.OpenPage(UIPageName.Army, 2);
                break;
            case WSHelpType.Mission_Day:
                _rpgManage.OpenPage(UIPageName.BranchMission, -1);
                break;
            case WSHelpType.Equip_Compose:
                Game.getGame()._generalNeedPromote = info._goToGeneral;
                _rpgManage.OpenPage(UIPageName.Army, 4);
                break;
            case WSHelpType.Equip_New:
                Game.getGame()._generalNeedPromote = info._goToGeneral;
                _rpgManage.OpenPage(UIPageName.Army, 4);
                break;
            case WSHelpType.Equip_Upgrade:
                Game.getGame()._generalNeedPromote = info._goToGeneral;
                _rpgManage.OpenPage(UIPageName.Army, 4);
                break;
            case WSHelpType.General_Accompany:
                Game.getGame()._generalNeedPromote = info._goToGeneral;
                _rpgManage.OpenPage(UIPageName.Army, 5);
                break;
            case WSHelpType.General_Upgrade:
                Game.getGame()._generalNeedPromote = info._goToGeneral;
                _rpgManage.OpenPage(UIPageName.Army, 2);
                break;
            case WSHelpType.General_Upquality:
                Game.getGame()._generalNeedPromote = info._goToGeneral;
                _rpgManage.OpenPage(UIPageName.Army, 2);
                break;
            case WSHelpType.Mission_Other:
                _rpgManage.OpenPage(UIPageName.BranchMission, 0);
                break;
            case WSHelpType.Stage_Normal:
                _rpgManage.OpenPage(UIPageName.Stage, -1);
                break;
            case WSHelpType.Tech:
                _rpgManage.OpenPage(UIPageName.Technology, -1);
                break;
        }
    }

    private UIHelpInfo FindHelpInfo(int id)
    {
        // Returns the first entry with a matching id, or null when none matches.
        foreach (UIHelpInfo info in _helpList)
        {
            if (info._baseInfo._id == id)
            {
                return info;
            }
        }

        return null;
    }
}
