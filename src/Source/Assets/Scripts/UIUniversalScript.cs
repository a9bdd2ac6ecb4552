/*
 * Loads a text asset by path and shows its text in a label. On close it plays the scale tween
 * backward, waits 0.3 s, calls the optional callback with 0 and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class UIUniversalScript : MonoBehaviour {
	
	OnDelegateWithInt _delegate;
	
	public UILabel _label;
	string _txtPath;
	
	public TweenScale _tweenScale;
	
	public void Close() {
		StartCoroutine(CloseViewDelay(0));
	}
	
	IEnumerator CloseViewDelay(int btIndex) {
		if(_tweenScale != null) {
			_tweenScale.Play(false);
		}
		yield return new WaitForSeconds (0.3f);
		if(_delegate != null) {
			_delegate(0);
		}
		PGResouceManage.Instance.DestroyRes (gameObject, 0f);
	}
	
	public void OnScaleAniFinished(Transform target) {
		if(target == null) {
			return;
		}
	}
	
	public void init(string textPath, OnDelegateWithInt del = null){
		_txtPath = textPath;
		_delegate = del;
		StartCoroutine(LoadTxt());
	}

	IEnumerator LoadTxt() {
		// A null or empty path skips loading and leaves the label text unchanged.
		if (!string.IsNullOrEmpty(_txtPath)){
			string path = Language.GetFilePath (_txtPath);
			PGResultObject refRes = new PGResultObject();
			// Waits on the resource manager's coroutine, which puts the loaded object into
			// refRes.Obj; the label is set only when both the label and the asset exist.
			yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes,path,".txt",typeof(TextAsset), true));
			TextAsset realPlayer = (TextAsset)refRes.Obj;
			if(_label != null && realPlayer != null){
				_label.text = realPlayer.text;
			}
		}
	}
}
