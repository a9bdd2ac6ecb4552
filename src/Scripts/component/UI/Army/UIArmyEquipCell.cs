/*
 * Table cell for one equip. Init fills the icon, quality-based background and frame, coloured
 * name, level, refine level and required level, drawing the required level in a different colour
 * when the player is below it. A click passes the equip id to the delegate only if the player
 * meets that level; otherwise a message is shown. A null equip leaves the widgets unchanged and
 * makes clicks do nothing.
 */
using UnityEngine;
using ProtoBuf;
using ixteTro;

public class UIArmyEquipCell : OWTableViewCell {

    public UISprite _background;

    public UISprite _icon;

    public UISprite _frame;

    public UILabel _labelLevel;

    public UILabel _info;

    public UILabel _labelLimitLevel;

    public UILabel _labelRefineLevel;

    public GameObject _tipRecommend;

    private OnDelegateWithLong _delegate;

    private CEquipInfo _equip;

    public void Init(OnDelegateWithLong del, CEquipInfo equip) 
    {
        _delegate = del;

        _equip = equip;
        if (equip != null)
        {
            _icon.spriteName = equip._baseItemInfo._icon;

            WSEquipInfo info = (WSEquipInfo)equip._baseItemInfo;
            _background.spriteName = Global.GetIconBackground(info._equipQuality);
            _frame.spriteName = Global.GetIconFrame(info._equipQuality);
            string color = Global.GetColorByQuality(info._equipQuality);

            _info.text = "[" + color + "]" + equip._baseItemInfo._name + "[-]";

            _labelLevel.text = equip._level.ToString();
            _labelRefineLevel.text = Language.Get("{0}级", equip.RefineLevel.ToString());

            // 321510 is the normal colour. It is swapped when the player's level is under the
            // limit, for example level 20 against a limit of 25.
            color = "321510";
            if (Game.getGame()._playerInfo._level < info._limitLevel)
            {
                color = "FF0000";
            }
            _labelLimitLevel.text = "[" + color + "]" + Language.Get("{0}级", info._limitLevel.ToString()) + "[-]";
        }
    }

    public void InitTipRecommend(bool show)
    {
        _tipRecommend.SetActive(show);
    }

    public void OnItemClick()
    {
        if (_equip != null)
        {

            if (Game.getGame()._playerInfo._level >= _equip._baseEquipInfo._limitLevel)
            {
                _delegate(_equip._id);
            }
            else
            {
                WSMessageDlg.DoModal(Language.Get("君主等级不够!"), true);
            }
        }
    }
}
