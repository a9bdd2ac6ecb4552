/*
 * Shows one mission row in a table view by copying an open target's icon, name and intro into its
 * widgets.
 */
using UnityEngine;
using ixteTro;
using ProtoBuf;

public class UI_Mission_Cell_Main : OWTableViewCell {

    public UISprite _icon;
    public UILabel _labelTitle;
    public UILabel _labelIntro;
    
    public void Init(WSTargetOpenInfo info)
    {
        _icon.spriteName = info._icon;
        _labelTitle.text = info._name;
        _labelIntro.text = info._intro;
    }
}
