/*
 * Shows one arena opponent's icon, level, name, rank and power, and wires the battle button to
 * pass that opponent's rank order to a delegate supplied by the caller. A long press shows a tip
 * built from the same opponent info and removes it on release. Init must run first, because the
 * button and long-press handlers read the info it stores.
 */
using UnityEngine;


public class UI_Normal_Pk_Enemy : MonoBehaviour {

    public UISprite _icon;
    public UILabel _level;
    public UILabel _name;
    public UILabel _labelRank;
    public UILabel _labelPower;

    public GameObject _btnBattle;

    private ixteTro.ArenaPlayerInfo _enemyInfo;
    private OnDelegateWithInt _battleDel;

    public void Init(ixteTro.ArenaPlayerInfo info, OnDelegateWithInt startDel)
    {
        _enemyInfo = info;
        _battleDel = startDel;
        _icon.spriteName = Game.getGame().GetPlayerIconByString(_enemyInfo.playerIcon);
        _level.text = _enemyInfo.playerLevel.ToString();
        _name.text = _enemyInfo.playerName;

        string strRank = string.Empty;
        // A rank order of zero or below is shown as "10000+": for example, 0 shows "10000+" and 57
        // shows "57".
        if (_enemyInfo.playerRankOrder <= 0)
        {
            strRank = "10000+";
        }
        else
        {
            strRank = _enemyInfo.playerRankOrder.ToString();
        }

        _labelRank.text = Language.Get("排名:{0}", strRank);
        _labelPower.text = Language.Get("战力:{0}", _enemyInfo.playerPower.ToString());

        // Routes battle-button clicks to OnBattle by message name.
        WSUITools.GetOrAddUIButtonMessage(_btnBattle, gameObject, "OnBattle");
    }

    void OnBattle()
    {
        // Clicks before Init find no info or delegate and are ignored.
        if (_enemyInfo != null && _battleDel != null)
        {
            // The delegate receives the rank order, not the info object.
            _battleDel(_enemyInfo.playerRankOrder);
        }
    }

    public void OnLongPressBegin()
    {
        UILongPressTip.Show(_enemyInfo, gameObject);
    }

    public void OnLongPressEnd()
    {
        UILongPressTip.DestroyInstance();
    }
}
