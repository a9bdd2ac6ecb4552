/*
 * Form for founding a new society. Init fills the cost and picks a random starting icon. ClickIcon
 * opens an icon picker that writes back through SelectIcon. ClickCreate runs its checks in order
 * and sends the create request only if all pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UISocietySearchCreate : MonoBehaviour {
    public UIInput _inputName;
    public UILabel _spendDiamond;
    public UISprite _icon;

    private string _iconSelect;

    public void Init () {
        _inputName.defaultText = Language.Get("输入军团名称");
        _spendDiamond.text = Game.getGame()._config.SocietyCreateSpendDiamond.ToString();

        List<string> iconList = Game.getGame()._config._societyIconList;
        // The int overload of Random.Range excludes the upper bound, so num is a valid index; the
        // icon list must not be empty.
        int num = UnityEngine.Random.Range(0, iconList.Count);
        _icon.spriteName = iconList[num];
        _iconSelect = iconList[num];
    }
    public void ClickCreate() {
        PlayerInfo pInfo = Game.getGame()._playerInfo;
        int levelLimit = Game.getGame()._config._societyCreateLevel;
        if (pInfo._level < levelLimit) {
            WSMessageDlg.DoModal(Language.Get("君主等级达到{0}才能创建军团", levelLimit), true);
            return;
        }
        // Only the ASCII space is checked here. Other characters are left to VerifyNick, which is
        // skipped when the game language is English.
        if (_inputName.value.Length < 1 || _inputName.value.Contains(" ")) {
			WSMessageDlg.DoModal( Language.Get("军团名称不能为空或者包含空格"), true );
            return;
        }

        if (Global.Lang != LangType.Lang_en && !Global.VerifyNick(_inputName.value)) {
			WSMessageDlg.DoModal( Language.Get("军团名称只能使用汉字英文字符或者数字"), true );
            return;
        }

        int limitMax = Global.GetNickMax();
        // The length uses CalculateStringLength rather than string.Length, and is compared to the
        // nickname maximum.
        int strLen = Global.CalculateStringLength(_inputName.value);
        if (strLen > limitMax) {
			WSMessageDlg.DoModal( Language.Get("超过限制长度:{0}", limitMax), true );
            return;
        }

        // The diamond check runs last and returns without a message here; any feedback is left to
        // CheckPlayerDiamond.
        if (!Game.getGame()._rpgDelegate.CheckPlayerDiamond(Game.getGame()._config.SocietyCreateSpendDiamond)) {
            return;
        }

        List<string> iconList = Game.getGame()._config._societyIconList;
        // The server gets the icon's position in the configured list, not its sprite name.
        Game.getGame().SendRequestSocietyCreate(_inputName.value, iconList.IndexOf(_iconSelect));
    }

    public void ClickIcon() {
        GameObject pageObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Icon", ".prefab", typeof(GameObject));
        GameObject page = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, pageObj, null,
            UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        UISocietyIcon icon = page.GetComponent<UISocietyIcon>();
        icon.Init(_iconSelect, SelectIcon);
    }

    /// <summary>
    /// Keeps the chosen name and the shown sprite in step, so ClickCreate sends the icon the player
    /// sees.
    /// </summary>
    void SelectIcon(string value) {
        _iconSelect = value;
        _icon.spriteName = value;
    }
}
