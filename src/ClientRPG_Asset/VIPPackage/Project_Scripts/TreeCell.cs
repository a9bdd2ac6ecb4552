/*
 * Shows four numbers on UI labels and passes a finish event to a callback supplied through
 * SetDelegate.
 */
using UnityEngine;

public class TreeCell : MonoBehaviour
{
	public UILabel _order = null;
	public UILabel _spend = null;
	public UILabel _get = null;
	public UILabel _crit = null;
	
	public TweenPosition _tweenPosition = null;
	public TweenAlpha _tweenAlpha = null;
	public TweenScale _tweenScale = null;
	
	OnDelegateWithGO _delegate = null;

	void Start ( ){
	
	}

	public void UpdateInfo(int order, int spend, int get, int crit)
	{
		_order.text = order.ToString();
		_spend.text = spend.ToString();
		_get.text = get.ToString();
		
		// A crit of zero or below empties the label instead of showing a count.
		if(crit > 0)
		{
			_crit.text = Language.Get("暴击x{0}", crit.ToString());
		}
		else
		{
			_crit.text = string.Empty;
		}
	}
	
	public void SetDelegate(OnDelegateWithGO del)
	{
		_delegate = del;
	}
	
	public void OnFinished(GameObject sender)
	{
		// Does nothing until SetDelegate has stored a callback.
		if(_delegate != null)
		{
			_delegate(sender);
		}
	}
}
