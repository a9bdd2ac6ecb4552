/*
 * Shows a popup for changing the account password. init binds the modify button to Modify, which
 * checks all three fields locally and passes the hashed old and new passwords to the login SDK.
 * ModifyCallback, on result 0, saves the stored new hash, shows a success message and closes the
 * panel with the same 0.3 s shrink used elsewhere.
 */
using UnityEngine;
using System.Collections;

public class UIModifyPwdPanel : MonoBehaviour {

    public GameObject _btnModify;
    public UIInput _oldPwd;
    public UIInput _newPwd1;
    public UIInput _newPwd2;
    /// <summary>
    /// Hash of the new password, kept from Modify until ModifyCallback so the saved value matches
    /// what was sent.
    /// </summary>
    private string _password;
    public TweenScale _tweenScale;
    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));

    }
    private IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(this.gameObject);
    }

    public void OnScaleAniFinished(Transform target)
    {
    }
    public void init()
    {
        WSUITools.GetOrAddUIButtonMessage(_btnModify, this.gameObject, "Modify");
    }
    private void Modify()
    {
        // Each field needs at least 6 characters; for example, a 5-character old password fails
        // here before the character check runs.
        if (_oldPwd.value.Length < 6 || _newPwd1.value.Length < 6 || _newPwd2.value.Length < 6)
        {
            WSMessageDlg.DoModal(Language.Get("密码长度必须大于等于6位"), true);
            return;
        }
        if (!Global.VerifyPasswold(_oldPwd.value) || !Global.VerifyPasswold(_newPwd1.value) || !Global.VerifyPasswold(_newPwd2.value))
        {
            WSMessageDlg.DoModal(Language.Get("密码中含有不能识别的字符"), true);
            return;
        }
        if (!_newPwd1.value.Equals(_newPwd2.value))
        {
            WSMessageDlg.DoModal(Language.Get("两次输入的密码不相同"), true);
            return;
        }
        string oldPwd = PalmLoginSDK.MD5(_oldPwd.value);
        // _newPwd2 is hashed; after the equality check it matches _newPwd1.
        _password = PalmLoginSDK.MD5(_newPwd2.value);
        PalmLoginSDK.Instance.ModifyPwd(oldPwd, _password);
    }
    private void ModifyCallback(int n)
    {
        if (n == 0)
        {
            PalmLoginSDK.Instance.SaveUserPassword(_password);
            WSMessageDlg.DoModal(Language.Get("密码修改成功"), true);
            Close();
        }
    }
}
