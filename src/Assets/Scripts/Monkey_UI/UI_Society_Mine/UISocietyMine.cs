/*
 * On close, invokes the optional callback from Init first, then destroys the panel immediately
 * without any tween.
 */
using UnityEngine;

public class UISocietyMine : MonoBehaviour {

	public GameObject _btnClose;
	private OnDelegateWithNoArgs _closeDel;

	void Awake()
	{
		WSUITools.GetOrAddUIEventTrigger(_btnClose,this,"Close");
	}
	
	public void Init(OnDelegateWithNoArgs closeDel)
	{
		_closeDel = closeDel;
	}
	
	public void Close()
	{
		if(_closeDel != null){
			_closeDel.Invoke();
		}
		PGResouceManage.Instance.DestroyRes(gameObject,0);
	}
}
