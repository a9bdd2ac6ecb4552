/*
 * Shows an account menu whose buttons are bound by name to its public methods, each opening an SDK
 * screen or ending the session. UpdateView fills the account labels and shows the account and
 * clean buttons in every case. Password change appears for a logged-in registered user, register
 * for a logged-in guest on a local account, and logout for a logged-in registered non-local
 * account.
 */
using UnityEngine;

public class UIUserCenterPanel : MonoBehaviour
{	
    public GameObject _account;
	public GameObject _modifyPassword;
	public GameObject _register;
	public GameObject _Logout;
    public GameObject _clean;

    public UILabel _curAccount;
	public UILabel _isLocal;

	public void Init()
	{
    
		WSUITools.GetOrAddUIEventTrigger(_account,this,"Account");
		WSUITools.GetOrAddUIEventTrigger(_modifyPassword,this,"ModifyPassword");
		WSUITools.GetOrAddUIEventTrigger(_register,this,"Register");
		WSUITools.GetOrAddUIEventTrigger(_Logout,this,"Logout");
        WSUITools.GetOrAddUIEventTrigger(_clean, this, "Clean");
		UpdateView();
	}
	public void UpdateView()
	{

		// Both flags are read once and control the labels as well as button visibility.
		bool isLocal = PalmLoginSDK.Instance.IsLoaclAccount();
		bool isRegister = PalmLoginSDK.Instance.IsRegisterUser;
		if(isLocal)
		{
			_isLocal.text = Language.Get("本机账号:{0}",PalmLoginSDK.Instance.ONLY_UUID);
		}
		else
		{
			_isLocal.text = Language.Get("非本机账号");
		}
		if(isRegister)
		{
			_curAccount.text = PalmLoginSDK.Instance.GetUserAccount();
		}
		else
		{
			_curAccount.text = Language.Get("游客");
		}

        NGUITools.SetActive(_account, true);
        NGUITools.SetActive(_clean, true);

		// When not logged in, the three account-specific buttons are hidden whatever the flags
		// say.
		if (!PalmLoginSDK.Instance.IsLoginSuccess)
		{
			NGUITools.SetActive(_modifyPassword, false);
			NGUITools.SetActive(_register, false);
			NGUITools.SetActive(_Logout, false);
		}
		else if(isRegister)
		{
			NGUITools.SetActive(_modifyPassword, true);
			NGUITools.SetActive(_register, false);

			if(isLocal)
			{		
				NGUITools.SetActive(_Logout, false);
			}
			else
			{		
				NGUITools.SetActive(_Logout, true);
			}
		}
		else
		{
			NGUITools.SetActive(_modifyPassword, false);
			if(isLocal)
			{			
				NGUITools.SetActive(_register, true);
			}
			else
			{			
				NGUITools.SetActive(_register, false);
			}
			NGUITools.SetActive(_Logout, false);
		}
	}
	public void Close()
	{
		// Destroyed at once, without the tweened close the popups use.
		Destroy(gameObject);
	}

	public void Account()
	{
		PalmLoginSDK.Instance.OpenAccountCheck();
	}
	public void ModifyPassword()
	{
		PalmLoginSDK.Instance.OpenPwdModify();
	}
	public void Register()
	{
		PalmLoginSDK.Instance.OpenRegisterPanel();
	}
	public void Logout()
	{
		// The menu closes right after the SDK call, so it never shows stale state.
		PalmLoginSDK.Instance.Logout();
		Close();
	}
    public void Clean() 
    {
        PalmLoginSDK.Instance.Clean();
        Close();
    
    }
}
