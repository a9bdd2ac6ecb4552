/*
 * Fills the left side of the equip detail popup. InitStrengthen or InitRefine writes the level
 * line for its mode, then the shared Init fills the icon, name, base stats, set info and intro.
 * The set and intro blocks are stacked by hand: each block's y is the previous block's y, minus
 * that label's printed height, minus _space. Set info lists each set piece, highlighted when worn
 * at this equip's position, and each 2, 3 and 4 piece bonus, highlighted once the worn count
 * reaches it.
 */
using UnityEngine;
using System;

public class UIArmyEquipDetailLeft : MonoBehaviour {

    public UISprite _icon;

    public UISprite _background;

    public UISprite _frame;

    public UISprite _bgName;

    public UILabel _labelName;

    public UILabel _labelLevel;

    public UILabel _labelBase;

    public UILabel _labelSuit;

    public UILabel _labelIntro;

    public GameObject _baseUI;

    public GameObject _suitUI;

    public GameObject _introUI;

    /// <summary>
    /// Vertical gap, in local units, left between stacked blocks.
    /// </summary>
    public float _space = 50f;

    public void InitStrengthen(CEquipInfo equipInfo)
    {
        _labelLevel.text = "[000000]" + Language.Get("强化等级:{0}", string.Empty) + "[-]" + "[652F23]"
            + equipInfo._level + "/" + Game.getGame()._playerInfo._curLevelInfo._equipLevelMax + "[-]";

        Init(equipInfo);
    }

    public void InitRefine(CEquipInfo equipInfo)
    {
        _labelLevel.text = "[000000]" + Language.Get("精炼等级:{0}", string.Empty) + "[-]" + "[652F23]"
                           + equipInfo.RefineLevel + "/" + Game.getGame()._wsEquipRefineInfoContainer._maxLevel + "[-]";

        Init(equipInfo);
    }

    private void Init(CEquipInfo equipInfo)
    {
        WSEquipInfo info = equipInfo._baseEquipInfo;

        _icon.spriteName = info._icon;
        _background.spriteName = Global.GetIconBackground(info._equipQuality);
        _frame.spriteName = Global.GetIconFrame(info._equipQuality);

        _labelName.text = info._name;

        _bgName.spriteName = Global.GetNameBorderSpriteName(info._equipQuality);

        _labelBase.text = equipInfo.GetDataDescription();

        // Top of the next block. For example, a base block at y 100 with a label 120 tall and
        // _space of 50 gives lastY of -70.
        float lastY = _baseUI.transform.localPosition.y - _labelBase.printedSize.y - _space;

        WSSuitInfo suit = Game.getGame()._wsSuitInfoContainer.GetPrototype(info._suitId);

        if (suit == null)
        {
            // With no set, lastY is unchanged, so the intro block sits directly below the base
            // block.
            _suitUI.SetActive(false);
        }
        else
        {
            _suitUI.SetActive(true);

            Vector3 pos = _suitUI.transform.localPosition;
            _suitUI.transform.localPosition = new Vector3(pos.x, lastY, pos.z);

            string color = string.Empty;

            // The worn count of this set at the equip's position drives the bonus highlights
            // below. For example, 3 worn pieces light the two and three piece lines but not the
            // four piece line.
            int suitCount = Game.getGame()._playerInfo.GetSuitCount(equipInfo._equipPosition, info._suitId);

            color = "FDE33C";

            string lineContent = "[" + color + "]" + suit._name + "[-]" + Environment.NewLine;

            System.Collections.Generic.List<WSEquipInfo> list = Game.getGame()._wsEquipInfoContainer.GetSuitList(info._suitId);

            foreach (var item in list)
            {
                // A piece is highlighted when the player has that item id equipped at this equip's
                // position.
                CEquipInfo itemEquipInfo = Game.getGame()._playerInfo.GetEquip(item._itemId, (GeneralPosition)equipInfo._equipPosition);

                color = "FFFFFF";
                if (itemEquipInfo != null)
                {
                    color = "00FF00";
                }

                lineContent += "[" + color + "]" + item._name + "[-]" + Environment.NewLine;
            }

            lineContent += Environment.NewLine;

            if (suit._twoTalentId > 0)
            {
                WSTalentInfo twoTalent = Game.getGame()._wsTalentInfoContainer.GetPrototype(suit._twoTalentId);
                if (twoTalent != null)
                {
                    color = "FFFFFF";
                    if (suitCount >= 2)
                    {
                        color = "00FF00";
                    }

                    lineContent += "[" + color + "]" + Language.Get("两件效果:") + twoTalent._describe + "[-]" + Environment.NewLine;
                }
            }

            if (suit._threeTalentId > 0)
            {
                WSTalentInfo threeTalent = Game.getGame()._wsTalentInfoContainer.GetPrototype(suit._threeTalentId);
                if (threeTalent != null)
                {
                    color = "FFFFFF";
                    if (suitCount >= 3)
                    {
                        color = "00FF00";
                    }

                    lineContent += "[" + color + "]" + Language.Get("三件效果:") + threeTalent._describe + "[-]" + Environment.NewLine;
                }
            }

            if (suit._fourTalentId > 0)
            {
                WSTalentInfo fourTalent = Game.getGame()._wsTalentInfoContainer.GetPrototype(suit._fourTalentId);
                if (fourTalent != null)
                {
                    color = "FFFFFF";
                    if (suitCount >= 4)
                    {
                        color = "00FF00";
                    }

                    // The last bonus line has no trailing newline; Trim below removes any newline
                    // left when later bonuses are missing.
                    lineContent += "[" + color + "]" + Language.Get("四件效果:") + fourTalent._describe + "[-]";
                }
            }

            _labelSuit.text = lineContent.Trim();

            // The intro block is placed below the set block using the same height-plus-gap rule.
            lastY = _suitUI.transform.localPosition.y - _labelSuit.printedSize.y - _space;
        }

        Vector3 pos1 = _introUI.transform.localPosition;
        _introUI.transform.localPosition = new Vector3(pos1.x, lastY, pos1.z);
        _labelIntro.text = info._intro;
    }
}
