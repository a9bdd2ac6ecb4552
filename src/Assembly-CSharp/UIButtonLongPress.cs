/*
 * Turns a button's press and release into two messages for a target object by reusing one
 * UIButtonMessage on this object and switching its trigger back and forth.
 */
using UnityEngine;

public class UIButtonLongPress : MonoBehaviour 
{
	public GameObject target;
	public string pressCallback;
	public string releaseCallback;
	// Use this for initialization
	void Start () 
	{
		ResetPress ();
	}

	void ResetPress ()
	{
		// Start sets up the press stage. Each begin switches to the release stage and each end
		// switches back, so only one trigger is active at a time.
		UIButtonMessage lBtnMsg = WSUITools.GetOrAddComponent<UIButtonMessage> (gameObject);
		lBtnMsg.trigger = UIButtonMessage.Trigger.OnPress;
		lBtnMsg.target = gameObject;
		lBtnMsg.functionName = "OnLongPressBegin";
	}

	void ResetRelease ()
	{
		UIButtonMessage lBtnMsg = WSUITools.GetOrAddComponent<UIButtonMessage> (gameObject);
		lBtnMsg.trigger = UIButtonMessage.Trigger.OnRelease;
		lBtnMsg.target = gameObject;
		lBtnMsg.functionName = "OnLongPressEnd";
	}

	void OnLongPressBegin ()
	{
		ResetRelease ();
		if (target != null)
		{
			target.SendMessage (pressCallback, gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnLongPressEnd ()
	{
		ResetPress ();
		if (target != null)
		{
			target.SendMessage (releaseCallback, gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
}
