/*
 * Shows one general needed by a target: its icon with a normal-quality frame and background, and a
 * caption saying whether the player owns it or how to get it.
 */
using UnityEngine;
using ixteTro;

public class UI_Target_Detail_Item : MonoBehaviour
{
    public UISprite _icon;
    public UISprite _frame;
    public UISprite _iconBackground;
    public UILabel _intro;
    
    public void Init(int generalId, int achieveId)
    {
        WSGeneralInfo info = Game.getGame()._wsGeneralInfoContainer.GetPrototype(generalId);
        // An unknown general id leaves every widget unchanged.
        if (info != null) 
        {
            _icon.spriteName = info._icon;
            _frame.spriteName = Global.GetIconFrame(OfficerQualityLevel.NORMAL);
            _iconBackground.spriteName = Global.GetIconBackground(OfficerQualityLevel.NORMAL);
            bool contain = Game.getGame()._playerInfo.ContainGeneral(generalId);
            if (contain) {
                _intro.text = "[ADFF2F]" + info._name + ":[-]" + Language.Get("已拥有");
            }else{
                // An unowned general gets the achieve-way text appended after its name, and the
                // whole item is greyed out.
                _intro.text = info._name + ":";
                WSAchieveWayInfo achievewayinfo = Game.getGame()._wsAchieveWayInfoContainer.GetPrototype(achieveId);
                if (achievewayinfo != null) 
                {
                    _intro.text += achievewayinfo._value3;
                }
                NGUITools.SetGrey(gameObject, true, true);
            }
        }
    }
}
