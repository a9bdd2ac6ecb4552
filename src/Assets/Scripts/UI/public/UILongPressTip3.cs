/*
 * Fills a long-press tooltip for equipment that belongs to a suit, or for any non-equipment item,
 * and destroys itself once a shrink animation ends. Suit equipment gets its type name, sell price,
 * a quality-based frame and a lord level requirement coloured against the player's level.
 * Equipment with no prototype or a _suitId of 0 still matches the equip case but sets nothing, so
 * the widgets keep their previous contents. Other items use the item atlas and a gray frame, and
 * clear the title and level lines.
 */
using ixteTro;
using UnityEngine;

public class UILongPressTip3 : MonoBehaviour
{
    public UISprite _icon;
    public UISprite _frame;
    public UISprite _iconBackground;

    public UILabel _name;
    public UILabel _level;
    public UILabel _info;
    public UILabel _price;
    public UILabel _title;

    public UIAtlas _iconAtlas;
    public UIAtlas _itemAtlas;

    public void Init(WSItemShared item)
    {
        switch (item._iType)
        {
            case ItemType.equip:
            {
                WSEquipInfo info = Game.getGame()._wsEquipInfoContainer.GetPrototypeByItmeId(item._uniqueId);
                if (info != null && info._suitId > 0)
                {
                    string color = Global.GetColorByQuality(info._equipQuality);

                    _name.text = "[" + color + "]" + info._name;
                    _title.text = info.getTypeName();
                    _price.text = info._sellValue.ToString() + Language.Get("金币");

                    _icon.atlas = _itemAtlas;
                    _frame.atlas = _itemAtlas;
                    _iconBackground.atlas = _itemAtlas;

                    _icon.spriteName = info._icon;
                    _frame.spriteName = Global.GetIconFrame(info._equipQuality);
                    _iconBackground.spriteName = Global.GetIconBackground(info._equipQuality);
                    _info.text = info.GetBaseDataDescription();

                    // A player level at or above the limit picks the first colour tag, and a lower
                    // level picks the second; [-] ends the tag after the number.
                    if (Game.getGame()._playerInfo._level >= info._limitLevel)
                    {
                        color = "[9ACD32]";
                    }
                    else
                    {
                        color = "[CD3700]";
                    }
                    _level.text = Language.Get("需要君主等级:{0}", color + info._limitLevel + "[-]");
                }
                break;
            }
            default:
            {
                _title.text = string.Empty;

                _name.text = item._name;
                _level.text = string.Empty;

                // A sell value of zero or below leaves the price blank.
                if (item._sellValue > 0)
                {
                    _price.text = item._sellValue.ToString() + Language.Get("金币");
                }
                else
                {
                    _price.text = string.Empty;
                }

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
    /// Removes the tip immediately once either scale axis of the target is under 0.1.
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
