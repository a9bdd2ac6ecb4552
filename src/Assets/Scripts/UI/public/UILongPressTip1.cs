/*
 * Fills a long-press tooltip from either a general's data or a shared item record, and destroys
 * itself once a shrink animation ends. The general overload branches on _isNpc. NPC generals take
 * their frame, background, name suffix and level from their own data. Player generals use the
 * NORMAL frame and a fixed Lv.1. Either branch yields a quality that picks one of two localized
 * labels. The item overload handles general items through their prototype, and all other items
 * with the item atlas and a gray frame.
 */
using ixteTro;
using UnityEngine;

public class UILongPressTip1 : MonoBehaviour
{
    public UISprite _icon;
    public UISprite _frame;
    public UISprite _iconBackground;

    public UILabel _name;
    public UILabel _level;
    public UILabel _info;

    public GameObject _star;

    public UIAtlas _iconAtlas;
    public UIAtlas _itemAtlas;

    public void Init(WSGeneralBaseInfo g)
    {
        _icon.atlas = _iconAtlas;
        _frame.atlas = _iconAtlas;
        _iconBackground.atlas = _iconAtlas;

        _icon.spriteName = g._icon;

        // Stars are cleared to zero here and never set again in this overload.
        Global.SetStar(_star, 0, 0);

        GeneralQuality quality = GeneralQuality.GENERAL_QUALITY_1;
        if (g._isNpc == true)
        {
            // The cast relies on _isNpc being true only for WSGeneralNpcInfo objects; any other
            // runtime type throws InvalidCastException.
            WSGeneralNpcInfo info = (WSGeneralNpcInfo)g;
            _frame.spriteName = Global.GetIconFrame(info._npcQualityLevel);
            _iconBackground.spriteName = Global.GetIconBackground(info._npcQualityLevel);
            _name.text = info._name + Global.GetGeneralsNameSuffix(info._npcQualityLevel, false);
            _level.text = "Lv." + info._npcLevel + "   " + Global.GetNameByArmyType(info._armyType);
            quality = info._npcStar;
        }
        else
        {
            WSGeneralInfo info = (WSGeneralInfo)g;
            _frame.spriteName = Global.GetIconFrame(OfficerQualityLevel.NORMAL);
            _iconBackground.spriteName = Global.GetIconBackground(OfficerQualityLevel.NORMAL);
            _name.text = g._name;
            _level.text = "Lv.1" + "   " + Global.GetNameByArmyType(info._armyType);
            quality = info._quality;
        }

        // Quality at or above GENERAL_QUALITY_5 selects the first label, and anything lower
        // selects the second.
        if (quality >= GeneralQuality.GENERAL_QUALITY_5)
        {
            _info.text = Language.Get("著名武将");
        }
        else
        {
            _info.text = Language.Get("普通武将");
        }
    }

    public void Init(WSItemShared item)
    {
        // Because the stars are cleared first, only general items show a sign, which is set below
        // from their quality.
        Global.SetStar(_star, 0, 0);
        switch (item._iType)
        {
            case ItemType.general:
            {
                WSGeneralInfo info = Game.getGame()._wsGeneralInfoContainer.GetPrototypeByItemId(item._uniqueId);
                // When no prototype matches the item id, the tip keeps whatever the widgets
                // already held.
                if (info != null)
                {
                    _icon.atlas = _iconAtlas;
                    _frame.atlas = _iconAtlas;
                    _iconBackground.atlas = _iconAtlas;

                    string color = Global.GetColorByQuality(info._quality);
                    // The colour string is wrapped in brackets to form an NGUI colour tag in front
                    // of the name.
                    _name.text = "[" + color + "]" + info._name;
                    _level.text = "Lv.1" + " " + Global.GetNameByArmyType(info._armyType);

                    _icon.spriteName = info._icon;
                    _frame.spriteName = Global.GetIconFrame(OfficerQualityLevel.NORMAL);
                    _iconBackground.spriteName = Global.GetIconBackground(OfficerQualityLevel.NORMAL);
                    _info.text = info._des;

                    Global.SetFamousSignByGeneralsQuality(info._quality, _star);
                }
                break;
            }
            default:
            {
                _name.text = item._name;
                _level.text = Language.Get("限制君主等级:{0}", "1");

                _icon.atlas = _itemAtlas;
                _frame.atlas = _itemAtlas;
                _iconBackground.atlas = _itemAtlas;

                _icon.spriteName = item._icon;
                _frame.spriteName = Global.GetIconFrame(QualityType.QUALITY_TYPE_GRAY);
                _iconBackground.spriteName = Global.GetIconBackground(QualityType.QUALITY_TYPE_GRAY);
                _info.text = item._intro;
                break;
            }
        }
    }

    /// <summary>
    /// Destroys the tip with no delay when the animated target is below 0.1 scale on either axis.
    /// For example, a scale of (0.05, 1) destroys it, while (1, 1) or a null target leaves it
    /// alone.
    /// </summary>
    public void OnScaleAniFinished(Transform target)
    {
        if (target == null)
        {
            return;
        }
        if (target.localScale.x < 0.1f || target.localScale.y < 0.1f)
        {
            PGResouceManage.Instance.DestroyRes(this.gameObject, 0f);
        }
    }
}
