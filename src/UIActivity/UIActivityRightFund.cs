/*
 * Shows a growth-fund activity: a buy button whose label and grey state follow _isBuy, labels for
 * the rebate multiple, VIP requirement, total and cost, and a table of reward cells. Buying goes
 * through ClickBuy, which checks VIP level and diamonds before a confirmation box whose callback
 * sends the buy request. Claiming a cell sends its condition only after the fund is bought.
 * RefreshUI re-reads the stored info, so it can be called again whenever that info changes.
 */
using UnityEngine;

public class UIActivityRightFund : MonoBehaviour ,OWTableViewDelegate
{
    public OWTableView _table;
    public UILabel _labelTimes;
    public UILabel _labelTotal;
    public UILabel _labelNeedVip;
    public UILabel _labelCost;
    public UILabel _labelBtn;
    public UnityEngine.GameObject _objBtn;
    public UILabel _labelEmpty;

    private PGActivityFundInfo _fundInfo;

    public void Init(PGActivityFundInfo fundInfo)
    {
        _table.Init(this);
        _fundInfo = fundInfo;

        int curVip = Game.getGame()._playerInfo._VIP;
        // For example, a total of 1000 diamonds for a cost of 100 shows a tenfold rebate.
        _labelTimes.text = Language.Get("{0}倍返利", _fundInfo._totalDiamond / _fundInfo._needDiamond);
        _labelNeedVip.text = Language.Get( "VIP{0}以上可以购买", _fundInfo._needVip);
        _labelTotal.text = Language.Get( "购买成长基金总计可获得{0}钻石", _fundInfo._totalDiamond);
        _labelCost.text = _fundInfo._needDiamond.ToString();
        RefreshUI();
    }

    public void RefreshUI()
    {
        // Guards calls made before Init has stored any fund info.
        if (_fundInfo == null)
        {
            return;
        }

        if (_fundInfo._isBuy)
        {
            _labelBtn.text = Language.Get("已购买");
            NGUITools.SetGrey(_objBtn,true,true);
        }
        else
        {
            _labelBtn.text = Language.Get("购买");
            NGUITools.SetGrey(_objBtn, false, true);
        }

        // An empty cell list hides the table and shows the all-claimed message instead.
        if (_fundInfo._cellList.Count == 0)
        {
            _table.gameObject.SetActive(false);
            _labelEmpty.text = Language.Get("奖励已经全部领取");
        }
        else
        {
            _table.gameObject.SetActive(true);
            _table.UpdateTable();
            _labelEmpty.text = string.Empty;
        }
    }

    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if (_fundInfo != null)
        {
            if (index < _fundInfo._cellList.Count)
            {
                UnityEngine.GameObject pObject = (UnityEngine.GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Item_Cell", ".prefab", typeof(UnityEngine.GameObject));
                UnityEngine.GameObject item = UIRootManage.AddChild(table._uiTable.gameObject,
                    pObject, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                UIActivityItemCell cell = item.GetComponent<UIActivityItemCell>();
                cell.Init(_fundInfo,_fundInfo._cellList[index], ClickGet);
                return cell;
            }

            return null;
        }
        else
        {
            return null;
        }
    }

    private void ClickGet(int needCondition, int uselessData)
    {
        // Claiming is refused with a dialog until the fund has been bought, and no request is
        // sent.
        if (!_fundInfo._isBuy)
        {
            WSMessageDlg.DoModal(Language.Get("需要先购买基金"), true);
            return;
        }

        Game.getGame().SendActivityFundGet(needCondition);
    }

    public void ClickBuy()
    {
        if (_fundInfo != null
            && _fundInfo._isBuy == false)
        {
            PlayerInfo player = Game.getGame()._playerInfo;
            // Below the required VIP level, the box offers the VIP page through ClickBuyCharge
            // instead of a purchase.
            if (player._VIP < _fundInfo._needVip)
            {
                WSMessageBox.DoModal(ClickBuyCharge, 0, Language.Get("提示"),
                   Language.Get("VIP等级不足,是否前往充值提升VIP等级？"), Language.Get("确定"), null);
                return;
            }

            RPGManage rpg = Game.getGame()._rpgDelegate;
            // A missing RPG manager or a failed diamond check ends the purchase here, with no
            // message from this method.
            if (rpg == null
                || rpg.CheckPlayerDiamond(_fundInfo._needDiamond) == false)
            {
                return;
            }

            // The buy request goes out only from the ClickBuyOk callback, which ignores its user
            // data and button index.
            WSMessageBox.DoModal(ClickBuyOk, 0, Language.Get("提示"), Language.Get("是否花费{0}钻石购买成长基金?", _fundInfo._needDiamond.ToString()), Language.Get("购买"));
        }
    }

    private void ClickBuyOk(int userData, int btnIndex)
    {
        Game.getGame().SendActivityFundBuy();
    }

    private void ClickBuyCharge(int userData, int btnIndex)
    {
        // Open charge.
        RPGManage rpg = Game.getGame()._rpgDelegate;
        if (rpg != null)
        {
            rpg.OpenPage(UIPageName.VIPIntro);
        }
    }
}
