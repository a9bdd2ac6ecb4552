/*
 * Fills a long-press tooltip with name, level line, description, sell price and icon for a shared
 * item, choosing the data source by item type. General chips show the general's icon with an
 * owned-versus-required count. Equipment and equipment chips show the required lord level,
 * coloured against the player's level. Soul chips derive their frame and background from the chip
 * type, and every other type takes its atlas and sprites from Game's display info. For the typed
 * cases, a missing prototype leaves every widget as it was.
 */
using ixteTro;
using UnityEngine;

public class UILongPressTip2 : MonoBehaviour
{
    public UISprite _icon;
    public UISprite _frame;
    public UISprite _iconBackground;

    public UILabel _name;
    public UILabel _level;
    public UILabel _info;
    public UILabel _price;

    public UIAtlas _iconAtlas;
    public UIAtlas _itemAtlas;

    public void Init(WSItemShared item, bool showEquipChipTarget = false)
    {
        switch (item._iType)
        {
            case ItemType.generalChip:
            {
                // The chip prototype supplies the general id, the sell value and the required
                // count; the general prototype supplies the icon, quality and colour.
                WSGeneralChipInfo chip = Game.getGame()._wsGeneralChipInfoContainer.GetPrototypeByItmeId(item._uniqueId);
                WSGeneralInfo info = Game.getGame()._wsGeneralInfoContainer.GetPrototype(chip._generalId);
                if (info != null)
                {
                    _icon.atlas = _iconAtlas;
                    _frame.atlas = _iconAtlas;
                    _iconBackground.atlas = _iconAtlas;

                    string color = Global.GetColorByQuality(info._quality);
                    // The colour comes from the general's quality and is wrapped in brackets as an
                    // NGUI colour tag, while the text is the chip item's own name.
                    _name.text = "[" + color + "]" + item._name;

                    _icon.spriteName = info._icon;
                    // Piece background and frame are used instead of the normal icon ones to mark
                    // this as a chip; both use NORMAL whatever the general's quality.
                    _iconBackground.spriteName = Global.GetPieceBackground(OfficerQualityLevel.NORMAL);
                    _frame.spriteName = Global.GetPieceFrame(OfficerQualityLevel.NORMAL);
                    _info.text = item._intro;

                    _price.text = chip._sellValue.ToString() + Language.Get("金币");
                    CItem cItem = Game.getGame()._playerInfo.GetCItemInfoByItemId(item._uniqueId);
                    // Owning at least the required count picks the first colour tag, otherwise the
                    // second. For example, 12 owned of 10 shows "12/10" in the first tag, and no
                    // item record shows "0/10" in the second. [-] closes the tag before the slash.
                    if (cItem != null && cItem._count >= chip._value)
                    {
                        color = "[9ACD32]";
                        _level.text = color + cItem._count + "[-]/" + chip._value;
                    }
                    else
                    {
                        int count = 0;
                        if (cItem != null)
                        {
                            count = cItem._count;
                        }
                        color = "[CD3700]";
                        _level.text = color + count + "[-]/" + chip._value;
                    }
                }
                break;
            }
            case ItemType.equip:
            {
                WSEquipInfo info = Game.getGame()._wsEquipInfoContainer.GetPrototypeByItmeId(item._uniqueId);
                if (info != null)
                {
                    string color = Global.GetColorByQuality(info._equipQuality);
                    _name.text = "[" + color + "]" + item._name;

                    PlayerInfo playerInfo = Game.getGame()._playerInfo;
                    // At or above the equipment's limit level, the limit is shown through
                    // Global.Green; below it, through Global.Red.
                    if (playerInfo._level >= info._limitLevel)
                    {
                        _level.text = Language.Get("需要君主等级:{0}", Global.Green(info._limitLevel));
                    }
                    else
                    {
                        _level.text = Language.Get("需要君主等级:{0}", Global.Red(info._limitLevel));
                    }
                    _price.text = info._sellValue.ToString() + Language.Get("金币");

                    _icon.atlas = _itemAtlas;
                    _frame.atlas = _itemAtlas;
                    _iconBackground.atlas = _itemAtlas;

                    _icon.spriteName = info._icon;
                    _iconBackground.spriteName = Global.GetIconBackground(info._equipQuality);
                    
                    _frame.spriteName = Global.GetIconFrame(info._equipQuality);
                    _info.text = info.GetBaseDataDescription();
                }
                break;
            }
            case ItemType.equipChip:
            {
                WSEquipChipInfo equipChip = Game.getGame()._wsEquipChipInfoContainer.GetPrototypeByItmeId(item._uniqueId);
                // The chip's target equipment supplies the icon, quality, price and level limit;
                // only the frame sprite comes from the chip itself.
                WSEquipInfo info = equipChip._targetEquipInfo;
                if (info != null)
                {
                    string color = Global.GetColorByQuality(info._equipQuality);

                    // The price shown is the target equipment's sell value, not a value taken from
                    // the chip.
                    _price.text = info._sellValue.ToString() + Language.Get("金币");
                    _icon.atlas = _itemAtlas;
                    _frame.atlas = _itemAtlas;
                    _iconBackground.atlas = _itemAtlas;
                    _icon.spriteName = info._icon;
                    _frame.spriteName = equipChip._frame;
                    _iconBackground.spriteName = Global.GetPieceBackground(info._equipQuality);
                    _info.text = item._intro;

                    string title = string.Empty;
                    // With the flag set, the title names the target equipment through a localized
                    // format. Otherwise it shows the chip name followed by the owned count in
                    // parentheses, which is 0 when the player has no record.
                    if (showEquipChipTarget == true)
                    {
                        title = Language.Get("{0}的残片", "[" + color + "]" + info._name + "[-]");
                    }
                    else
                    {
                        title = "[" + color + "]" + equipChip._name + "[-]";
                        int count = 0;
                        CItem cItem = Game.getGame()._playerInfo.GetCItemInfoByItemId(item._uniqueId);
                        if (cItem != null) { count = cItem._count; }
                        title = title + "(" + Global.Green(count) + ")";
                    }

                    _name.text = title;

                    PlayerInfo playerInfo = Game.getGame()._playerInfo;
                    if (playerInfo._level >= info._limitLevel)
                    {
                        _level.text = Language.Get("需要君主等级:{0}", Global.Green(info._limitLevel));
                    }
                    else
                    {
                        _level.text = Language.Get("需要君主等级:{0}", Global.Red(info._limitLevel));
                    }
                }
                break;
            }
            case ItemType.soulChip:
            {
                WSSoulChipInfo info = Game.getGame()._wsSoulChipInfoContainer.GetPrototypeByItmeId(item._uniqueId);
                if (info != null)
                {
                    _name.text = item._name;
                    _price.text = info._sellValue.ToString() + Language.Get("金币");

                    _icon.atlas = _itemAtlas;
                    _frame.atlas = _itemAtlas;
                    _iconBackground.atlas = _itemAtlas;

                    _icon.spriteName = info._icon;
                    // The soul chip type is cast straight to QualityType, so its numeric values
                    // must line up with the quality values that select frames.
                    _iconBackground.spriteName = Global.GetIconBackground((QualityType)info._soulChipType);
                    _frame.spriteName = Global.GetIconFrame((QualityType)info._soulChipType);
                    _info.text = item._intro;

                    // Soul chips have no level requirement, so the line is cleared to hide text
                    // left from a previous use.
                    _level.text = string.Empty;
                }
                break;
            }
            default:
            {
                _name.text = item._name;
                _level.text = string.Empty;

                // A sell value of zero or below hides the price instead of showing "0".
                if (item._sellValue > 0)
                {
                    _price.text = item._sellValue.ToString() + Language.Get("金币");
                }
                else
                {
                    _price.text = string.Empty;
                }

                _info.text = item._intro;

                // Game resolves the display info for any other item type, and the atlas, icon,
                // frame and background all come from it.
                DropItem info = Game.getGame().GetItemDisplayInfo(item._uniqueId);
                _icon.atlas = info._atlas;
                _frame.atlas = info._atlas;
                _iconBackground.atlas = info._atlas;

                _icon.spriteName = info.icon;
                _frame.spriteName = info.frame;
                _iconBackground.spriteName = info.background;
                break;
            }
        }
    }

    /// <summary>
    /// Destroys the tip at once when the target's x or y scale falls below 0.1; a null target or a
    /// larger scale does nothing.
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
