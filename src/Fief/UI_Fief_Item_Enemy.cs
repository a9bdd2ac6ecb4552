/*
 * Slot for an enemy fief during a rob. Its logo and name come from the fief table when the current
 * rob target is a player and from the NPC table when it is an NPC, and its icon and value show the
 * seed and the amount that can be robbed. Clicking the logo opens the fief popup with the player's
 * formation or the NPC's guard list, and the popup's start action calls the delegate from Init.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Fief_Item_Enemy : MonoBehaviour {

    public UISprite _spLogo;
    public UILabel _labelName;
    public UISprite _spIcon;
    public UILabel _labelValue;

    private OnDelegateWithNoArgs _startDel;
    private ixteTro.EnemyCityInfo _enemyCity;
    private ixteTro.CityOtherPlayerInfo _enemyInfo;
    private List<ixteTro.FormationOfficerInfo> _enemyList;

    public void Init(OnDelegateWithNoArgs startDel,ixteTro.EnemyCityInfo enemyCity, ixteTro.CityOtherPlayerInfo enemyInfo, List<ixteTro.FormationOfficerInfo> enemyList)
    {
        _startDel = startDel;
        _enemyCity = enemyCity;
        _enemyInfo = enemyInfo;
        _enemyList = enemyList;

        FiefRobInfo robInfo = Game.getGame()._playerInfo._fiefInfo._curRobInfo;
        // The rob target's role type, not the arguments, decides which table the city id is looked
        // up in; for any other type the logo and name are left as they are.
        if (robInfo._roleType == FiefRoleType.PLAYER)
        {            
            WSFiefInfo fiefInfo = Game.getGame()._wsFiefItemContainer.GetPrototype(_enemyCity.cityId);
            if (fiefInfo != null)
            {
                _spLogo.spriteName = fiefInfo._icon;
                _labelName.text = fiefInfo._name;
            }
        }
        else if (robInfo._roleType==FiefRoleType.NPC)
        {
            WSFiefNpcInfo npcInfo = Game.getGame()._wsFiefNpcContainer.GetPrototype(_enemyCity.cityId);
            if (npcInfo != null)
            {
                _spLogo.spriteName = npcInfo._icon;
                _labelName.text = npcInfo._name;
            }
        }
        WSSeedInfo seedInfo= Game.getGame()._wsSeedInfoContainer.GetPrototypeByItemId(_enemyCity.seedItemId);
        // An unknown seed leaves the icon and value untouched.
        if (seedInfo!=null)
        {
            _spIcon.spriteName = seedInfo._resultSpriteName;
            _labelValue.text = _enemyCity.robValue.ToString();
        }
        WSUITools.GetOrAddUIButtonMessage(_spLogo.gameObject, gameObject, "OnStartRob");
    }

    void OnStartRob()
    {
        GameObject goRes = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Fief/UI_Fief_Popup", ".prefab", typeof(GameObject), false);
        // Uses the UI_TYPE_DEFAULT_MAX layer, whereas UI_Fief_Item opens the same popup with
        // UI_TYPE_DEFAULT.
        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, goRes, null, UIRootManage.UIType.UI_TYPE_DEFAULT_MAX, UIPageName.None);
        UI_Fief_Popup cs = go.GetComponent<UI_Fief_Popup>();
        FiefRobInfo robInfo = Game.getGame()._playerInfo._fiefInfo._curRobInfo;

        if (robInfo._roleType == FiefRoleType.PLAYER)
        {         
            cs.Init(_enemyInfo, _enemyList, StartBattle);
        }
        else if (robInfo._roleType == FiefRoleType.NPC)
        {
            // NPC guards come from the NPC prototype for the enemy city id, not from the enemy
            // list passed to Init.
            WSFiefNpcInfo npcInfo = Game.getGame()._wsFiefNpcContainer.GetPrototype(_enemyCity.cityId);
            if (npcInfo != null)
            {
                cs.Init(_enemyInfo,npcInfo,npcInfo.GetGuardList(),StartBattle);
            }
        }
    }

    void StartBattle()
    {
        if (_startDel != null)
        {
            _startDel();
        }
    }
}
