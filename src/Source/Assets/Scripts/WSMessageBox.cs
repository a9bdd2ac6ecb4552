/*
 * Modal message box with a title, a message, one or two buttons and an optional close button.
 * DoModal loads the prefab, adds it under the center anchor as an alert and calls Init, which
 * destroys the buttons the chosen layout does not use. Every button leads to CloseDlgInner, which
 * runs once per box. It plays the scale tween backward, waits 0.3 s, reports the button index with
 * the caller's user data and destroys the box.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WSMessageBox : MonoBehaviour {

	public const int MB_OK = 0;
	
	public GameObject _btn1;
	public GameObject _btn2;
	public GameObject _btnCenter;
	public GameObject _btnClose;
	public UILabel _lbMsg;
	public UILabel _lbTitle;
	public TweenScale _tweener;
	
	int _userData;
	WSMessageBoxDelegate _delegate;
	bool _closing;
	
	public static GameObject DoModal(WSMessageBoxDelegate deleFunction, int userData, string title, string msg, string btName1, string btName2 = null, bool bCloseBut = false) {
		GameObject prefab = null;
		if(prefab == null) {
			prefab = (GameObject)PGResouceManage.Instance.
				InstantiateRes("/package_UI/public/WSMessageBoxPrefab",".prefab",typeof(GameObject), false);
			// Returns null without creating a dialog if the prefab fails to load, so callers must
			// check the result.
			if(prefab == null) {
				Debug.LogError("Can't found WSMessageBoxPrefab !");
				return null;
			}
		}
		
		GameObject dlg = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,prefab,null,UIRootManage.UIType.UI_TYPE_ALERT,UIPageName.None);
		dlg.GetComponent<WSMessageBox>().Init(deleFunction, userData, title, msg, btName1, btName2,bCloseBut);
		return dlg;
	}
	
	public static void Close(GameObject dlg) {
		dlg.GetComponent<WSMessageBox>().CloseDlg();			
	}
	
	void Init(WSMessageBoxDelegate deleFunction, int userData, string title, string msg, string btName1, string btName2, bool bCloseBut) {
		
		_delegate = deleFunction;
		_userData = userData;
		
		_lbTitle.text = title;

		_lbMsg.text = msg;

		// With no second name only the center button remains, labelled btName1; otherwise button 2
		// is kept, and button 1 only if btName1 is non-empty.
		if (string.IsNullOrEmpty(btName2))
		{
			Destroy(_btn1);
			Destroy(_btn2);
			_btnCenter.GetComponentInChildren<UILabel>().text = btName1;
		}
		else 
		{
			Destroy(_btnCenter);
			_btn2.GetComponentInChildren<UILabel>().text = btName2;
			if (!string.IsNullOrEmpty(btName1))
			{
				_btn1.GetComponentInChildren<UILabel>().text = btName1;
			}
			else {
				Destroy(_btn1.gameObject);
			}
		}

		if (!bCloseBut)
		{
			Destroy(_btnClose.gameObject);
		}
		else {
			_btnClose.SetActive(true);
		}
	}

	void OnButton1()
	{
		StartCoroutine(CloseDlgInner(0));

	}

	void OnButton2()
	{
		StartCoroutine(CloseDlgInner(1));
	}
	
	/// <summary>
	/// The center button reports index 1, the same as button 2, while button 1 reports 0.
	/// </summary>
	void OnButtonCenter() {
		StartCoroutine(CloseDlgInner(1));
	}
	
	void OnButtonClose() {
		CloseDlg();			
	}
	
	void CloseDlg() {
		// Index -1 closes the box without calling the delegate, so the close button and Close(dlg)
		// never count as a choice.
		StartCoroutine(CloseDlgInner(-1));
	}
	
	IEnumerator CloseDlgInner(int btIndex) {
		// The guard makes repeated clicks during the closing tween start only one close.
		if (_closing) yield break;
		_closing = true;
		_tweener.Play(false);
		yield return new WaitForSeconds (0.3f);
		if (btIndex != -1 && _delegate != null) {
			_delegate(_userData, btIndex);
		}
		PGResouceManage.Instance.DestroyRes (gameObject, 0f);
	}
}
