/*
 * Waiting overlay created lazily and kept across scene loads. Init makes the mask almost
 * transparent and hides the animation. After 0.8 s it shows the full mask, the animation and the
 * tip, and if it is still open 20 s later it closes itself. Close destroys it one frame later.
 */
using UnityEngine;
using System.Collections;

public class WSWaiting : MonoBehaviour {
	
	static WSWaiting m_iInstance = null;
	public static WSWaiting Instance{
		get{
			// First access loads the prefab, adds it as loading-type UI under the center anchor
			// and marks it to survive scene loads.
			if (m_iInstance == null)
			{
				GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/WSWaiting",".prefab",typeof(GameObject), false);
				
				GameObject g = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,prefab,null,UIRootManage.UIType.UI_TYPE_LOADING,UIPageName.None);
				m_iInstance = g.GetComponent<WSWaiting>();
				UIRootManage.SetDontDestroyOnLoad(g);
			}
			return m_iInstance;
		}
	}
	
	public UISprite _mask;
	public GameObject _objAnim;
	public UILabel _label;
	
	bool _isClose;
	
	public void Init(string tips = "") {
		if(_mask != null) {
			// An alpha of 0.01 keeps the mask nearly invisible during the first 0.8 s.
			_mask.color = new Color(_mask.color.r, _mask.color.g, _mask.color.b, 0.01f);
			_objAnim.SetActive(false);
			StartCoroutine(ShowMask(tips));
			_isClose = false;
		}
	}

	IEnumerator ShowMask(string tips = "") {
		yield return new WaitForSeconds (0.8f);
		if(_mask != null) {
			_mask.color = new Color(_mask.color.r, _mask.color.g, _mask.color.b, 1f);
		}
		_objAnim.SetActive(true);
		if(_label != null) {
			_label.text = tips;
		}
		yield return new WaitForSeconds(20f);
		// The 20 s timeout closes the overlay only if Close has not already been called.
		if(!_isClose) {
			Close();
		}
	}
	
	public void Close() {
		_isClose = true;
		StartCoroutine(CloseDlgInner());	
	}
	
	IEnumerator CloseDlgInner() {
		yield return null;
		if(_isClose) {
			PGResouceManage.Instance.DestroyRes (gameObject, 0f);
		}
	}
}
