/*
 * Builds the text of a general's detail panel and stacks its sections vertically. Each Init
 * overload fills the name, base stats, active skill, talents, combo skills, companion bonuses and
 * description labels. One overload reads a player's GeneralInfo with live computed values, the
 * other a WSGeneralInfo prototype with its raw stats. Sections are added to _cells in display
 * order as they are filled, and optional ones are hidden and left out when empty. Typeset runs
 * last and places each listed section below the one before it, so a hidden section leaves no gap.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class UIArmyDynamicDetail : MonoBehaviour {
    public UILabel _labelName;
    public UILabel _labelBase;
    public UILabel _labelSkill;
    public UILabel _labelTalent;
    public UILabel _labelComboSkill;
    public UILabel _labelFriends;
    public UILabel _labelDecripe;
    public GameObject _baseUI;
    public GameObject _skillUI;
    public GameObject _talentUI;
    public GameObject _comboUI;
    public GameObject _friendsUI;
    public GameObject _decripeUI;
    /// <summary>
    /// Vertical gap between stacked sections, used by Typeset.
    /// </summary>
    public float _space = 40;
    /// <summary>
    /// Sections to lay out, in top-to-bottom order. It is cleared at the start of each Init and
    /// rebuilt, so sections from an earlier general never stay in the layout.
    /// </summary>
    List<GameObject> _cells = new List<GameObject>();
    public void Init(GeneralInfo g)
    {
        _cells.Clear();
        _labelName.text = g.Name;
        string s = string.Empty;
        // Each of the three main stat lines shows the general's own part, then the equipment and
        // accompany bonuses. Every part is cast to int, so fractions are cut off: 12.7 shows as
        // 12.
        PGValueInfo v =g.GetValue(false,false);
        s += ColorOrangeRed(Language.Get("武力")+"：") + (int)v._threeValueGeneral._force 
             + ColorGreen(" +" + (int)v._threeValueEquip._force + "(" + Language.Get("装备") + ")")
             + ColorBlue(" +" + (int)v._threeValueAccompany._force + "(" + Language.Get("随军") + ")") + Environment.NewLine;
        s += ColorOrangeRed(Language.Get("智力") + "：") + (int)v._threeValueGeneral._intellect
            + ColorGreen(" +" + (int)v._threeValueEquip._intellect + "(" + Language.Get("装备") + ")")
            + ColorBlue(" +" + (int)v._threeValueAccompany._intellect + "(" + Language.Get("随军") + ")") + Environment.NewLine;
        s += ColorOrangeRed(Language.Get("兵力") + "：") + (int)v._threeValueGeneral._troops
            + ColorGreen(" +" + (int)v._threeValueEquip._troops + "(" + Language.Get("装备") + ")")
            + ColorBlue(" +" + (int)v._threeValueAccompany._troops + "(" + Language.Get("随军") + ")") + Environment.NewLine;
        s += ColorOrangeRed(Language.Get("初始士气：")) +(int)v._morale+Environment.NewLine;
        s += ColorOrangeRed(Language.Get("战力:{0}", (" ")))+(int)v._power + Environment.NewLine;
        s += ColorOrangeRed(Language.Get("生命值") + "：")  +(int)v._hp+Environment.NewLine;
        s += ColorOrangeRed(Language.Get("物理攻击") + "：") +(int)v._attackValue + Environment.NewLine;
        s += ColorOrangeRed(Language.Get("物理防御") + "：") +(int)v._defenseValue + Environment.NewLine;
        // Ratios are shown as percentages, so 0.15 shows as 15%. These values are not cast, so
        // fractional results keep their decimals.
        s += ColorOrangeRed(Language.Get("物理伤害加成") + "：") + v._attackAddPercent * 100f + "%" + Environment.NewLine;
        s += ColorOrangeRed(Language.Get("物理伤害减免") + "：") + v._attackReducePercent * 100f + "%" + Environment.NewLine;
        s += ColorOrangeRed(Language.Get("法术伤害加成") + "：") + v._skillHarmPercent * 100f + "%" + Environment.NewLine;
        s += ColorOrangeRed(Language.Get("法术伤害减免") + "：") + v._skillDefensePercent * 100f + "%" + Environment.NewLine;
        s += ColorOrangeRed(Language.Get("命中") + "：") + v._hitPercent * 100f + "%" + Environment.NewLine;
        s += ColorOrangeRed(Language.Get("闪避") + "：") + v._hitDefensePercent * 100f + "%" + Environment.NewLine;
        s += ColorOrangeRed(Language.Get("暴击") + "：") + v._stormHitPercent * 100f + "%" + Environment.NewLine;
        s += ColorOrangeRed(Language.Get("抗暴") + "：") + v._stormHitDefensePercent * 100f + "%" + Environment.NewLine;
        s += ColorOrangeRed(Language.Get("格挡") + "：") + v._parryPercent * 100f + "%" +Environment.NewLine;
        s += ColorOrangeRed(Language.Get("破击") + "：") + v._parryBreakPercent*100f+"%";
        // Trim drops any leading or trailing whitespace, including line breaks.
        _labelBase.text = s.Trim();
        _cells.Add(_baseUI);
        WSSkillInfo skillInfo =g.ActiveSikll;
        // The skill section is added to _cells even when the general has no active skill. In that
        // case the label keeps whatever text it already had.
        if (skillInfo != null)
        {
            // The skill name gets a prefix chosen by the general's rank level.
            _labelSkill.text = "[f7ac3f]"+Language.Get("主动技能") + "：[-]" + Global.GetPrefixByRankLevel(g._rankLevel)+skillInfo._name + Environment.NewLine;
            _labelSkill.text += "[f7ac3f]" + Language.Get("消耗士气") + "：[-]" + skillInfo._morale.ToString() + Environment.NewLine;
            _labelSkill.text += "[f7ac3f]" + Language.Get("技能说明") + "：[-]" + g.GetSkillIntro();
        }
        _cells.Add(_skillUI);
     
        string s1 = string.Empty;
        WSTalentInfoContainer talents = Game.getGame()._wsTalentInfoContainer;
        // Passive talents unlock by rank: entry i belongs to quality level value i+2, so the first
        // entry is tied to 2 and the second to 3. An entry uses the highlight colour tag when the
        // general's rank is at or above that level, otherwise the grey tag. Each entry closes its
        // colour with [-].
        for (int i = 0; i < g._baseGeneralInfo._unActiveSkillList.Count; i++)
        {
            WSTalentInfo t=talents.GetPrototype(g._baseGeneralInfo._unActiveSkillList[i]);
            ixteTro.OfficerQualityLevel levl = (ixteTro.OfficerQualityLevel)(i+2);
            string c = "[b2b2b2]";
            if (g._rankLevel >= levl)
                c = "[f7ac3f]";
            s1 += c;
            s1 += (Language.Get("{0}开启:{1}", Global.GetGeneralQualityName(levl), t._name)) + Environment.NewLine;
            s1 += (Language.Get("天赋属性:{0}", t._describe)) + "[-]" + Environment.NewLine;
        }
        // Star talents unlock by star count: entry i needs i+1 stars and is highlighted when _star
        // > i. A 2-star general lights entries 0 and 1 and greys the third.
        for (int i = 0; i < g._baseGeneralInfo._starSkill.Length; i++)
        {
            WSTalentInfo t = talents.GetPrototype(g._baseGeneralInfo._starSkill[i]);
            string c = "[b2b2b2]";
            if (g._star > i)
                c = "[f7ac3f]";
            s1 += c;
            s1 += (Language.Get("{0}星开启:{1}", (i+1), t._name))+Environment.NewLine;
            s1 += (Language.Get("天赋属性:{0}", t._describe)) +"[-]"+Environment.NewLine;
        }

        // With no talent entries at all, the section is hidden and left out of _cells, so Typeset
        // pulls the next section up.
        if (s1.Equals(string.Empty))
        {
            _talentUI.SetActive(false);
        }
        else
        {
            _talentUI.SetActive(true);
            _labelTalent.text = s1;
            _cells.Add(_talentUI);
        }

        // Combo skills are looked up by base general ID. Entries whose skill ID is not in the
        // skill table are skipped.
        List<WSComboSkillInfo> comboSkillInfos = Game.getGame()._wsComboSkillInfoContainer.GetPrototypeList(g._baseGeneralID);
        if (comboSkillInfos.Count > 0)
        {
            _comboUI.SetActive(true);
            _cells.Add(_comboUI);
            string cstr=string.Empty;
            foreach (WSComboSkillInfo info in comboSkillInfos)
            {
                WSSkillInfo skillInfo2 = Game.getGame()._wsSkillInfoContainer.GetPrototype(info._skillId);
                if (skillInfo2 != null)
                {
                    // A line break separates combo entries, so the first entry gets none.
                    if (cstr.Length > 0)
                        cstr = cstr + Environment.NewLine;
                    // Partner names come from this class's GetComboSkillGeneralsIntro, which marks
                    // partners already on the player's battle team.
                    cstr = cstr + "[f7ac3f]" + skillInfo2._name + "：[-]" + (Language.Get("和{0}一起上场，可触发合击技", GetComboSkillGeneralsIntro(g._baseGeneralID, info._generalIds))) + Environment.NewLine;
                   
                    cstr = cstr + "[f7ac3f]" +Language.Get("技能说明") + "：[-]" + Global.GetComboSkillIntro(skillInfo2, info._generalIds) + Environment.NewLine;
                    // The label is reassigned after each valid entry, so it ends up holding the
                    // full list.
                    _labelComboSkill.text = cstr;
                }
            }
        }
        else
        {
            _comboUI.SetActive(false);
        }

        // Companion bonuses have four slots: force, intellect, troops and morale. A slot is
        // printed only when its partner general exists in the prototype table.
        WSGeneralFriendsInfo ginfo = Game.getGame()._wsGeneralFriendsInfoContainer.GetPrototype(g._baseGeneralID);
        if (ginfo != null)
        {
            _friendsUI.SetActive(true);
            _cells.Add(_friendsUI);
            _labelFriends.text = string.Empty;
            string fstr = string.Empty;
            WSGeneralInfo fgInfo=Game.getGame()._wsGeneralInfoContainer.GetPrototype(ginfo._forceGeneral);
            if (fgInfo != null)
            {
                // GetAccompanyStr marks the partner's name when the player has that partner
                // accompanying at this general's position in the matching role.
                fstr += "[f7ac3f]"+ginfo._forceName + "：[-]" + GetAccompanyStr(fgInfo,g._position,ixteTro.RetainerType.FORCE) + (Language.Get("作为先锋，武力额外增加")) + ginfo._forceAdd + "%" + Environment.NewLine;
            }
            fgInfo = Game.getGame()._wsGeneralInfoContainer.GetPrototype(ginfo._intellectGeneral);
            if (fgInfo != null)
            {
                fstr += "[f7ac3f]" + ginfo._intellectName + "：[-]" + GetAccompanyStr(fgInfo, g._position, ixteTro.RetainerType.INTELLIGENCE) + (Language.Get("作为军师，智力额外增加")) + ginfo._intellectAdd + "%" + Environment.NewLine;
            }
            fgInfo = Game.getGame()._wsGeneralInfoContainer.GetPrototype(ginfo._troopsGeneral);
            if (fgInfo != null)
            {
                fstr += "[f7ac3f]" + ginfo._troopsName + "：[-]" + GetAccompanyStr(fgInfo,g._position,ixteTro.RetainerType.TROOPS) + (Language.Get("作为后援，兵力额外增加")) + ginfo._troopsAdd + "%" + Environment.NewLine;
            }
            fgInfo = Game.getGame()._wsGeneralInfoContainer.GetPrototype(ginfo._moraleGeneral);
            if (fgInfo != null)
            {
                // The morale bonus is a flat amount passed into the localized format, unlike the
                // three percentage bonuses above.
                fstr += "[f7ac3f]" + ginfo._moraleName + "：[-]" + GetAccompanyStr(fgInfo, g._position, ixteTro.RetainerType.MORALE) + (Language.Get("作为副将，士气额外增加{0}点", ginfo._moraleAdd)) + Environment.NewLine;
            }
            _labelFriends.text = fstr;
        }
        else
        {
            _friendsUI.SetActive(false);
        }

        _labelDecripe.text = g._baseGeneralInfo._des;
        _cells.Add(_decripeUI);
        
        // Layout must run after every label is set, because it reads each section's content
        // height.
        Typeset(_cells);

    }

    /// <summary>
    /// Prototype variant: it shows raw table stats with no equipment or accompany parts. It lists
    /// every talent in one colour with its unlock condition, instead of highlighting by rank or
    /// stars.
    /// </summary>
    public void Init(WSGeneralInfo gInfo)
    {
        _cells.Clear();
        _labelName.text = gInfo._name;
        string s = string.Empty;
        s += ColorOrangeRed(Language.Get("武力") + "：") + gInfo._strength + Environment.NewLine;
        s += ColorOrangeRed(Language.Get("智力") + "：") + gInfo._intelligence + Environment.NewLine;
        s += ColorOrangeRed(Language.Get("兵力") + "：") + gInfo._troops;
        _labelBase.text = s;
        _cells.Add(_baseUI);

        WSSkillInfoContainer skills=Game.getGame()._wsSkillInfoContainer;
        // The active skill is found from the prototype's skill ID rather than from a live general.
        WSSkillInfo skillInfo = skills.GetPrototype(gInfo._activeSkill);
        if (skillInfo != null)
        {
            _labelSkill.text = "[f7ac3f]" + Language.Get("主动技能") + "：[-]" + skillInfo._name + Environment.NewLine;
            _labelSkill.text += "[f7ac3f]" + Language.Get("消耗士气") + "：[-]" + skillInfo._morale.ToString() + Environment.NewLine;
            _labelSkill.text += "[f7ac3f]" + Language.Get("技能说明") + "：[-]" + gInfo.GetSkillIntro();
        }
        _cells.Add(_skillUI);

        string s1 = string.Empty;
        WSTalentInfoContainer talents1 = Game.getGame()._wsTalentInfoContainer;
        for (int i = 0; i < gInfo._unActiveSkillList.Count; i++)
        {
            WSTalentInfo t = talents1.GetPrototype(gInfo._unActiveSkillList[i]);
            ixteTro.OfficerQualityLevel levl = (ixteTro.OfficerQualityLevel)(i+2);
            s1 += "[f7ac3f]" + t._name + ": [-]" + t._describe + "，" + (Language.Get("进阶到{0}开启", Global.GetGeneralQualityName(levl))) + Environment.NewLine;
        }
        for (int i = 0; i < gInfo._starSkill.Length; i++)
        {
            WSTalentInfo t = talents1.GetPrototype(gInfo._starSkill[i]);
            s1 += "[f7ac3f]" + t._name + ": [-]" + t._describe + "，" + (Language.Get("升星到{0}星开启", (i + 1))) + Environment.NewLine;
        }

        _labelTalent.text = s1;
        if (s1.Equals(string.Empty))
        {
            _talentUI.SetActive(false);
        }
        else
        {
            _talentUI.SetActive(true);
            _cells.Add(_talentUI);
        }

        List<WSComboSkillInfo> comboSkillInfos = Game.getGame()._wsComboSkillInfoContainer.GetPrototypeList(gInfo._id);
        if (comboSkillInfos.Count > 0)
        {
            _comboUI.SetActive(true);
            _cells.Add(_comboUI);
            string cstr = string.Empty;
            foreach (WSComboSkillInfo info in comboSkillInfos)
            {
                WSSkillInfo skillInfo2 = Game.getGame()._wsSkillInfoContainer.GetPrototype(info._skillId);
                if (skillInfo2 != null)
                {
                    if (cstr.Length > 0)
                        cstr = cstr + Environment.NewLine;
                    // This overload uses Global's partner formatter rather than the local
                    // GetComboSkillGeneralsIntro.
                    cstr = cstr + "[f7ac3f]" + skillInfo2._name + "：[-]" + (Language.Get("和{0}一起上场，可触发合击技", Global.GetComboSkillGeneralsIntro(gInfo._id, info._generalIds))) + Environment.NewLine;
                    
                    cstr = cstr +"[f7ac3f]"+ Language.Get("技能说明") + "：[-]" + Global.GetComboSkillIntro(skillInfo2, info._generalIds) + Environment.NewLine;
                    _labelComboSkill.text = cstr;
                }
            }
        }
        else
        {
            _comboUI.SetActive(false);
        }

        WSGeneralFriendsInfo ginfo = Game.getGame()._wsGeneralFriendsInfoContainer.GetPrototype(gInfo._id);
        if (ginfo != null)
        {
            _friendsUI.SetActive(true);
            _cells.Add(_friendsUI);
            _labelFriends.text = string.Empty;
            string fstr = string.Empty;
            WSGeneralInfo fgInfo = Game.getGame()._wsGeneralInfoContainer.GetPrototype(ginfo._forceGeneral);
            if (fgInfo != null)
            {
                // IDLE is passed as the position, so highlighting depends on which general the
                // player has accompanying at IDLE in each role.
                fstr += "[f7ac3f]" + ginfo._forceName + "：[-]" + GetAccompanyStr(fgInfo,GeneralPosition.IDLE,ixteTro.RetainerType.FORCE) + (Language.Get("作为先锋，武力额外增加")) + ginfo._forceAdd + "%" + Environment.NewLine;
            }
            fgInfo = Game.getGame()._wsGeneralInfoContainer.GetPrototype(ginfo._intellectGeneral);
            if (fgInfo != null)
            {
                fstr += "[f7ac3f]" + ginfo._intellectName + "：[-]" + GetAccompanyStr(fgInfo,GeneralPosition.IDLE,ixteTro.RetainerType.INTELLIGENCE) + (Language.Get("作为军师，智力额外增加")) + ginfo._intellectAdd + "%" + Environment.NewLine;
            }
            fgInfo = Game.getGame()._wsGeneralInfoContainer.GetPrototype(ginfo._troopsGeneral);
            if (fgInfo != null)
            {
                fstr += "[f7ac3f]" + ginfo._troopsName + "：[-]" + GetAccompanyStr(fgInfo,GeneralPosition.IDLE,ixteTro.RetainerType.TROOPS) + (Language.Get("作为后援，兵力额外增加")) + ginfo._troopsAdd + "%" + Environment.NewLine;
            }
            fgInfo = Game.getGame()._wsGeneralInfoContainer.GetPrototype(ginfo._moraleGeneral);
            if (fgInfo != null)
            {
                fstr += "[f7ac3f]" + ginfo._moraleName + "：[-]" + GetAccompanyStr(fgInfo,GeneralPosition.IDLE,ixteTro.RetainerType.MORALE) + (Language.Get("作为副将，士气额外增加{0}点", ginfo._moraleAdd)) + Environment.NewLine;
            }
            _labelFriends.text = fstr;
        }
        else
        {
            _friendsUI.SetActive(false);
        }

        _labelDecripe.text = gInfo._des;
        _cells.Add(_decripeUI);

        Typeset(_cells);
    }

    /// <summary>
    /// Returns the partner's name in a colour tag when the player's accompany general for pos and
    /// type has the same base ID, otherwise the plain name.
    /// </summary>
    string GetAccompanyStr(WSGeneralInfo gInfo,GeneralPosition pos,ixteTro.RetainerType type)
    {
        GeneralInfo ginfo = Game.getGame()._playerInfo.GetAccompany(pos, type);
        if (ginfo != null && ginfo._baseGeneralID == gInfo._id)
        {
            return "[ADFF2F]" + gInfo._name + "[-]";
        }
        return gInfo._name;
    }
    /// <summary>
    /// The colour helpers wrap text in NGUI colour tags, and [-] closes the tag so later text
    /// returns to the label's default colour.
    /// </summary>
    string ColorOrangeRed(string s)
    {
        return "[f56203]" + s + "[-]";
    }
    string ColorOrange(string s)
    {
        return "[f7ac3f]" + s + "[-]";
    }
    
    
    string ColorGreen(string s)
    {
        return "[9ACD32]" + s + "[-]";
    }
    string ColorBlue(string s)
    {
        return "[436EEE]" + s + "[-]";
    }
    /// <summary>
    /// Stacks cells downward: each cell's y becomes the previous cell's y minus that cell's content
    /// height minus _space, and x and z are kept. With the previous cell at y = 0, content height
    /// 120 and _space 40, the next lands at y = -160. The first cell keeps its position, and a list
    /// with fewer than two cells is left alone. Every cell except the last needs a
    /// UIArmyDecripeCell component.
    /// </summary>
    void Typeset(List<GameObject> list)
    {
        if (list.Count < 2)
            return;
        for (int i = 1; i < list.Count; i++)
        {
            GameObject lastcell = list[i-1];
            UIArmyDecripeCell lastCell = lastcell.GetComponent<UIArmyDecripeCell>();
            float lastHight = lastCell._content.height;
            GameObject cell = list[i];
            Vector3 pos = cell.transform.localPosition;
            pos.y = lastcell.transform.localPosition.y-lastHight-_space;
            cell.transform.localPosition = pos;
        }

    }

    /// <summary>
    /// Builds a space-separated list of combo partners, skipping selfId and any ID missing from the
    /// prototype table. Partners on the player's battle team are wrapped in a colour tag. For gIds
    /// {5, 7, 9} with selfId 5 and 9 unknown, only 7's name and a trailing space are returned.
    /// </summary>
    public String GetComboSkillGeneralsIntro(int selfId,int[] gIds)
    {
        string s = string.Empty;
        foreach (int id in gIds)
        {
            if (id == selfId)
                continue;
            WSGeneralInfo ginfo = Game.getGame()._wsGeneralInfoContainer.GetPrototype(id);

            if (ginfo == null)
                continue;
            string str = ginfo._name + " ";
            if (Game.getGame()._playerInfo.ContainGeneralOnBattle(id))
            {
                s = s + "[00FF00]" + str + "[-]";
            }
            else
            {
                s += str;
            }
        }
        return s;
    }
}
