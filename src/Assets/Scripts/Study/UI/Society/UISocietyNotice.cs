/*
 * Lets the player edit the society notice, with a live count of the characters left against a
 * configured limit. Start loads the current notice from the player's society info into the input.
 * OnChange refreshes the count after each edit. Sure sends an edit request only when the text
 * differs from the stored notice. It then closes the view by playing the scale tween in reverse
 * before destroying the object.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class UISocietyNotice : MonoBehaviour {
    public GameObject _btnSure;
    public UIInput _input;
    public UILabel _wordCount;
    public TweenScale _tweenScale;

    public void Close() {
        StartCoroutine(CloseViewDelay(0));
    }

    /// <summary>
    /// Plays the scale tween backwards and waits 0.3 seconds so the shrink can finish, and only
    /// then destroys the view.
    /// </summary>
    IEnumerator CloseViewDelay(int btIndex) {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(this.gameObject, 0.0f);
    }

    public void OnScaleAniFinished(Transform target) {
    }

    void Start() {
        // Binds the confirm button to Sure by method name, so renaming Sure breaks the button.
        WSUITools.GetOrAddUIButtonMessage(_btnSure, this.gameObject, "Sure");

        PlayerInfo pInfo = Game.getGame()._playerInfo;
        _input.value = pInfo._societyInfo._baseInfo._notice;

        UpdateWordCountTip();
    }

    public void OnChange(UIInput input) {
        UpdateWordCountTip();
    }

    /// <summary>
    /// Length counts UTF-16 characters. With a limit of 50, 12 characters shows 38 left in green;
    /// 60 characters shows the 50 maximum in red.
    /// </summary>
    void UpdateWordCountTip() {
        int maxLen = Game.getGame()._config.SocietyNoticeLength;
        if (_input.value.Length > maxLen) {
            _wordCount.text = "[804800]" + Language.Get("最多只能输入{0}个汉字", "[ff0000]" + maxLen + "[-]") + "[-]";
        }
        else {
            _wordCount.text = "[804800]" + Language.Get("还可以输入{0}个汉字", "[00ff00]" + (maxLen - _input.value.Length) + "[-]") + "[-]";
        }
    }

    void Sure() {
        PlayerInfo pInfo = Game.getGame()._playerInfo;
        if (pInfo._societyInfo._baseInfo._notice != _input.value) {
            Game.getGame().SendRequestSocietyEditNotice(_input.value);
        }

        Close();
    }

}
