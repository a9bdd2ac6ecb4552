/*
 * A table row showing one recommended equipment set for a level range, through four slot cells for
 * weapon, helmet, clothing and token, each set up with its recommended id. It gives its level
 * range as a title and tests whether a level falls in that range or an equipment id belongs to the
 * set. It also points the guide at the first slot whose state needs composing or wearing, or
 * resets it.
 */
using UnityEngine;

public class UIEquipRecommendItem : OWTableViewCell
{
    public UIEquipRecommendCell _weaponUI;
    public UIEquipRecommendCell _helmetUI;
    public UIEquipRecommendCell _clothingUI;
    public UIEquipRecommendCell _tokenUI;
    
    private WSEquipRecommendInfo _recommendInfo;

    /// <summary>
    /// Must run before the other methods, which all read _recommendInfo. The same position and
    /// manager are passed to all four slot cells.
    /// </summary>
    public void Init(WSEquipRecommendInfo info, GeneralPosition pos, UIEquipRecommend recommendManage)
    {
        _recommendInfo = info;
        this._weaponUI.Init(info._weaponId, pos, recommendManage);
        this._helmetUI.Init(info._helmetId, pos, recommendManage);
        this._clothingUI.Init(info._clothingId, pos, recommendManage);
        this._tokenUI.Init(info._tokenId, pos, recommendManage);
    }

    public string GetTitle()
    {
        // Example: min 10 and max 20 give "Lv10-Lv20".
        return "Lv" + _recommendInfo._minLevel + "-Lv" + _recommendInfo._maxLevel;
    }
    
    public bool isCurInfo(int level)
    {
        // Both bounds are inclusive: for 10–20, levels 10 and 20 match and 21 does not.
        if (level >= this._recommendInfo._minLevel && level <= this._recommendInfo._maxLevel)
        {
            return true;
        }

        return false;
    }

    // 是否包含某个装备
    public bool ContainEquip(int equipId)
    {
        // The equipment id is resolved to its prototype, whose _itemId is compared with the four
        // recommended ids. An unknown id returns false.
        WSEquipInfo info = Game.getGame()._wsEquipInfoContainer.GetPrototype(equipId);
        if (info != null)
        {
            if (info._itemId == this._recommendInfo._weaponId ||
                info._itemId == this._recommendInfo._helmetId ||
                info._itemId == this._recommendInfo._clothingId ||
                info._itemId == this._recommendInfo._tokenId)
            {
                return true;
            }
        }

        return false;
    }

    public void ShowGuide()
    {
        // Slots are checked in the order weapon, helmet, clothing, token. Only the first slot in
        // Need_Equip_Compose_Wearable or Not_Wear_Wearable gets the guide, and nothing is shown if
        // none match.
        if (this._weaponUI._state == EquipRecommendState.Need_Equip_Compose_Wearable ||
            this._weaponUI._state == EquipRecommendState.Not_Wear_Wearable)
        {
            UIGuideNewManage.Show(string.Empty, this._weaponUI.gameObject, this._weaponUI._icon.gameObject, true);
        }
        else if (this._helmetUI._state == EquipRecommendState.Need_Equip_Compose_Wearable ||
                 this._helmetUI._state == EquipRecommendState.Not_Wear_Wearable)
        {
            UIGuideNewManage.Show(string.Empty, this._helmetUI.gameObject, this._helmetUI._icon.gameObject, true);
        }
       else if (this._clothingUI._state == EquipRecommendState.Need_Equip_Compose_Wearable ||
                this._clothingUI._state == EquipRecommendState.Not_Wear_Wearable)
        {
           UIGuideNewManage.Show(string.Empty, this._clothingUI.gameObject, this._clothingUI._icon.gameObject, true);
       }
       else if (this._tokenUI._state == EquipRecommendState.Need_Equip_Compose_Wearable ||
                this._tokenUI._state == EquipRecommendState.Not_Wear_Wearable)
       {
           UIGuideNewManage.Show(string.Empty, this._tokenUI.gameObject, this._tokenUI._icon.gameObject, true);
       }
    }

    public void CancelComposeGuide()
    {
       // Uses the same order and states as ShowGuide, so while slot states are unchanged it resets
       // the same slot ShowGuide chose.
       if (this._weaponUI._state == EquipRecommendState.Need_Equip_Compose_Wearable ||
           this._weaponUI._state == EquipRecommendState.Not_Wear_Wearable)
       {
           UIGuideNewManage.ResetParent(this._weaponUI.gameObject);
       }
       else if (this._helmetUI._state == EquipRecommendState.Need_Equip_Compose_Wearable ||
           this._helmetUI._state == EquipRecommendState.Not_Wear_Wearable)
       {
           UIGuideNewManage.ResetParent(this._helmetUI.gameObject);
       }
       else if (this._clothingUI._state == EquipRecommendState.Need_Equip_Compose_Wearable ||
           this._clothingUI._state == EquipRecommendState.Not_Wear_Wearable)
       {
           UIGuideNewManage.ResetParent(this._clothingUI.gameObject);
       }
       else if (this._tokenUI._state == EquipRecommendState.Need_Equip_Compose_Wearable ||
           this._tokenUI._state == EquipRecommendState.Not_Wear_Wearable)
       {
           UIGuideNewManage.ResetParent(this._tokenUI.gameObject);
       }
    }
}
