/*
 * Shows a popup for setting the player's nickname. init fills the field and binds the cancel,
 * random and confirm buttons to private methods by name, hiding cancel on first entry to the game.
 * Sure checks the text locally, then sends the rename request at once, or, if the player has
 * renamed before, first shows a box asking to confirm the diamond cost and sends the request from
 * that box's callback. While enabled, the panel hears every server reply; a successful rename
 * reply updates the cached player name, calls the caller's delegate with 0, asks for fresh player
 * info and closes.
 */
using UnityEngine;
using System.Collections;
using ixteTro;
using ProtoBuf;

public class UIModifyNamePanel : MonoBehaviour
{
	public UIInput _nickName;
	public GameObject _btnRan;
	public GameObject _btnCancel;
	public GameObject _btnSure;
    /// <summary>
    /// Caller's callback, called with 0 only after the server confirms the rename; it may be null.
    /// </summary>
    private OnDelegateWithInt _delegate;
    /// <summary>
    /// 第一次登录游戏
    /// </summary>
    private bool _firstLoadGame = false;
    public TweenScale _tweenScale;
    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));

    }
    /// <summary>
    /// Plays the scale tween backwards and destroys the panel 0.3 s later so the shrink animation
    /// can finish; the argument is not read.
    /// </summary>
    private IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(this.gameObject);
    }

    public void OnScaleAniFinished(Transform target)
    {
    }
    public void init(string name,OnDelegateWithInt del,bool isFirstLoadGame = false)
    {
        _delegate = del;
        _nickName.defaultText = Language.Get("输入昵称");
        _nickName.value = name;
        _firstLoadGame = isFirstLoadGame;
        // These messages name methods by string, so renaming Close, Random or Sure breaks the
        // bindings without a compile error.
        WSUITools.GetOrAddUIButtonMessage(_btnCancel, this.gameObject,"Close");
        WSUITools.GetOrAddUIButtonMessage(_btnRan, this.gameObject, "Random");
        WSUITools.GetOrAddUIButtonMessage(_btnSure, this.gameObject, "Sure");
        NGUITools.SetActive(_btnCancel, !isFirstLoadGame);
    }

    //随机昵称
    private void Random()
    {
        StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstRandomNickName);
        // The name comes back later through RandomNameCallback, which overwrites whatever the
        // player typed; a male name is always requested.
        LoginController.Instance.GetOneRandomName(RandomNameCallback, SexType.Male);
    }
    private void RandomNameCallback(string name)
    {
        _nickName.value = name;
    }

    //设置昵称
    private void Sure()
    {
        StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstEditNickName);
        // Checks run in order and stop at the first failure, so an empty name shows only the
        // empty-or-space message.
        if (_nickName.value.Length < 1 || _nickName.value.Contains(" "))
        {
            WSMessageDlg.DoModal(Language.Get("昵称不能为空或者包含空格"), true);
            return;
        }
        // The character-set check is skipped for English, where only the empty, space and length
        // rules apply.
        if (Global.Lang != LangType.Lang_en && !Global.VerifyNick(_nickName.value))
        {
            WSMessageDlg.DoModal(Language.Get("昵称只能使用汉字英文字符或者数字"), true);
            return;
        }
        int nickMax = Global.GetNickMax();
        // Length comes from Global.CalculateStringLength, not string.Length; a value equal to the
        // maximum passes.
        int length = Global.CalculateStringLength(_nickName.value);
        if (length > nickMax)
        {
            WSMessageDlg.DoModal(Language.Get("超过限制长度:{0}",nickMax), true);
            return;
        }
        
       

        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        // A positive count means the player has renamed before, so this rename costs diamonds; 123
        // tags the box so MessageBoxCallback can recognise it.
        if (playerInfo._modifyNickCount > 0)
        {
            string str = Language.Get("修改昵称将花费{0}钻石，是否修改？", Game.getGame()._config.GetModifyNameSpend());
            WSMessageBox.DoModal(MessageBoxCallback, 123, Language.Get("提示"), str, Language.Get("确定"), Language.Get("关闭"));
        }
        else
        {
            Game.getGame().SendRequestModifyUserName(_nickName.value);
        }
    }

    private void MessageBoxCallback(int userData, int btIndex)
    {
        // Index 1 is the confirm button; if _rpgDelegate is null, the diamond check is skipped and
        // the request is sent anyway.
        if (userData == 123 && btIndex == 1)
        {
            int price = Game.getGame()._config.GetModifyNameSpend();
            if (Game.getGame()._rpgDelegate != null && !Game.getGame()._rpgDelegate.CheckPlayerDiamond(price))
            {
                return;
            }
            Game.getGame().SendRequestModifyUserName(_nickName.value);
        }
    }
    public void OnEnable()
    {
        // Paired with the removal in OnDisable so a hidden or destroyed panel stops handling
        // replies.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        if ((CMD)cmd == CMD.CMD_ROLE_MODIFY_USERNAME)
        {
            RoleChangeNickNameResponse response = Serializer.Deserialize<RoleChangeNickNameResponse>(Game.BytesToStream(data));
            Game.DebugPort(CMD.CMD_ROLE_MODIFY_USERNAME, response, 1);
            // The server's message is shown for both success and failure.
            WSMessageDlg.DoModal(response.messageResponse.msg, true);

            if (response.messageResponse.state == 0)
            {
                PlayerInfo player = Game.getGame()._playerInfo;
                // The new name is read from the input field when the reply arrives, not from the
                // reply itself.
                player._nickName = _nickName.value;
                if (_delegate != null)
                {
                    _delegate(0);
                }
                Game.getGame().SendRequestPlayerInfo();
                Close();
            }
        }
    }			

}
