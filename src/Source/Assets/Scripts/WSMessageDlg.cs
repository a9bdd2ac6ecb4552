/*
 * Short message toast that reuses one shared instance. DoModal loads the prefab once, creates the
 * dialog if none exists, and otherwise re-initializes the existing one with the new text and a
 * fresh 1.5 s timer. When the timer runs out the scale tween plays backward, and the object is
 * destroyed once the tween reports a scale below 0.1.
 */
using UnityEngine;

public class WSMessageDlg : MonoBehaviour {
	static UnityEngine.GameObject _dlg;

	float _autoDestroyTime = 1.5f;
	
	public UILabel _lbMsg;
	public UISprite _sprite;
	public UITweener _tweener;
	public UnityEngine.GameObject _objContent;

	float _curAutoDestroyTime;

	static UnityEngine.GameObject _prefab = null; 
	public static GameObject DoModal(string msg, bool isCenter = true) {
		if(_prefab == null) {
			_prefab = (GameObject)PGResouceManage.Instance.
				InstantiateRes("/package_UI/public/WSMessageDlgPrefab",".prefab",typeof(GameObject), false);
			if(_prefab == null) {
				Debug.LogError("Can't found WSMessageDlgPrefab !");
				return null;
			}
		}

		if(_dlg == null)
		{
			GameObject dlg = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,_prefab,null,UIRootManage.UIType.UI_TYPE_ALERT,UIPageName.None);
			dlg.GetComponent<WSMessageDlg>().Init(msg, isCenter);
			_dlg = dlg;
		}
		else 
		{
			_dlg.GetComponent<WSMessageDlg>().Init(msg, isCenter);
		}
		return _dlg;
	}
	
	void Init(string msg, bool isCenter = true) {
		
		_lbMsg.text = msg;		

		_curAutoDestroyTime = _autoDestroyTime;

		// The background grows with the label's height plus 40; a label 60 units tall gives a
		// sprite height of 100.
		_sprite.height = 40 + (int)_lbMsg.localSize.y;

		if(isCenter)
		{
			_objContent.transform.localPosition = new Vector3(0,0,0);
		}
		else 
		{
			// Non-centered messages sit 180 units above the center.
			_objContent.transform.localPosition = new Vector3(0,180,0);
		}
	}
	
	void LateUpdate() {
		_curAutoDestroyTime -= Time.deltaTime;
		if(_curAutoDestroyTime <= 0) {
			CloseDlg();
		}
	}
	
	void CloseDlg() {
		_tweener.Play(false);
	}
	
	public void OnScaleAniFinished(Transform target) {
		if(target == null) {
			return;
		}
		// Only the end of the shrinking tween destroys the object; other tween completions are
		// ignored.
		if(target.localScale.x < 0.1f || target.localScale.y < 0.1f) {
			PGResouceManage.Instance.DestroyRes (gameObject, 0f);
		}
	}
}
