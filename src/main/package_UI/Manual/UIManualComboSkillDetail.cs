/*
 * Fills the combo-skill panel. UpdateInfo stores a WSComboSkillInfo and calls Refresh, which sets
 * the icon, name and intro from its _skillInfo, shows one icon per required general (greyed when
 * not owned), and joins the generals' names into one label. init blanks the labels, hides the
 * icons and forgets the skill. Refresh can run again on its own to redraw the stored skill.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Text side of the combo-skill manual: the skill's name, icon and description, and the generals
/// it needs (grey when the player does not own them). Part of /package_UI/Manual/UIManualComboSkill.
/// </summary>
public class UIManualComboSkillDetail : MonoBehaviour {
    public UISprite _icon;
    public UILabel _labelName;
    public UILabel _labelIntro;
    public UILabel _labelGenerals;
    public List<UISprite> _generalIcons = new List<UISprite>();

    private WSComboSkillInfo _info;

    public void init() {
        _info = null;
        _labelName.text = string.Empty;
        _labelIntro.text = string.Empty;
        if (_labelGenerals != null) {
            _labelGenerals.text = string.Empty;
        }
        foreach (UISprite s in _generalIcons) {
            NGUITools.SetActive(s.gameObject, false);
        }
    }

    public void UpdateInfo(WSComboSkillInfo info) {
        _info = info;
        Refresh();
    }

    /// <summary>
    /// Redraws the current skill (the owned generals may have changed).
    /// </summary>
    public void Refresh() {
        if (_info == null) {
            return;
        }
        WSSkillInfo skill = _info._skillInfo;
        if (_icon != null) {
            _icon.spriteName = _info._icon;
        }
        _labelName.text = skill != null ? skill._name : string.Empty;
        _labelIntro.text = skill != null ? Global.GetComboSkillIntro(skill, _info._generalIds) : string.Empty;

        // A null id list counts as empty, which hides every icon and leaves the names label blank.
        int[] ids = _info._generalIds ?? new int[0];
        List<string> names = new List<string>();
        for (int i = 0; i < _generalIcons.Count; i++) {
            UISprite s = _generalIcons[i];
            // Icons pair with ids by index. With three icons and ids {101, 102}, icons 0 and 1
            // show those generals and icon 2 is hidden.
            if (i >= ids.Length) {
                NGUITools.SetActive(s.gameObject, false);
                continue;
            }
            NGUITools.SetActive(s.gameObject, true);
            s.spriteName = Game.getGame().GetIconNameWithIconId(ids[i]);
            NGUITools.SetGrey(s.gameObject, !IsOwned(ids[i]));
        }
        if (_labelGenerals != null) {
            foreach (int id in ids) {
                // Ids without a prototype are skipped, so the label may list fewer names than
                // there are ids.
                WSGeneralInfo g = Game.getGame()._wsGeneralInfoContainer.GetPrototype(id);
                if (g != null) {
                    names.Add(g._name);
                }
            }
            _labelGenerals.text = string.Join(" ", names.ToArray());
        }
    }

    private static bool IsOwned(int generalId) {
        return Game.getGame()._playerInfo.ContainGeneral(generalId);
    }
}
