/*
 * Base for panels that report their own closing: InitBase stores a tag and callback, and Close
 * passes the tag to that callback when one was given.
 */
using UnityEngine;

public class UIBase : MonoBehaviour
{
	private int _tag;
	private OnDelegateWithInt _closeDelegate;
	
	public void InitBase(int tag, OnDelegateWithInt closeDelegate)
	{
		_tag = tag;
		_closeDelegate = closeDelegate;
	}
	
	public virtual void Close()
	{
		if (_closeDelegate != null)
		{
			_closeDelegate(_tag);
		}
	}
	
	public virtual void UpdateInfo() { }
}
