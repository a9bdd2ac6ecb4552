/*
 * Shows a popup for registering an account. init binds the register button to Registration, which
 * checks the account format and both passwords in order and stops at the first failure with a
 * message. On success, it sends the account text and the hashed password to the login SDK. Close
 * plays the shrink tween and destroys the panel after 0.3 s.
 */
using UnityEngine;
using System.Collections;

public class UIRegistrationPanel : MonoBehaviour {
    public GameObject _btnRegister;
    public UIInput _account;
    public UIInput _password1;
    public UIInput _password2;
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
        WSUITools.GetOrAddUIButtonMessage(_btnRegister, this.gameObject, "Registration");
    }
    private void Registration()
    {
        // The account is read from the input's label text and must pass the email check and be at
        // most 50 characters long.
        if (!Global.VerifyEmail(_account.label.text) || _account.label.text.Length> 50)
        {
            WSMessageDlg.DoModal(Language.Get("账号格式错误"), true);
            return;        
        }
        if (_password1.value.Length < 6 || _password2.value.Length < 6)
        {           
            WSMessageDlg.DoModal(Language.Get("密码长度必须大于等于6位"), true);
            return;
        }
        if (!Global.VerifyPasswold(_password1.value) || !Global.VerifyPasswold(_password2.value))
        {   
            WSMessageDlg.DoModal(Language.Get("密码中含有不能识别的字符"), true);
            return;
        }
        // Equals on strings is ordinal and case-sensitive; this check runs last, so length and
        // character errors are reported first.
        if (!_password1.value.Equals(_password2.value))
        {
            WSMessageDlg.DoModal(Language.Get("两次输入的密码不相同"), true);
            return;
        }
        _password = PalmLoginSDK.MD5(_password1.value);
        PalmLoginSDK.Instance.Register(_account.label.text, _password);
    }


}
