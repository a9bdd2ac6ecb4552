/*
 * Every tenth LateUpdate, sets the local rotation to the negated euler angles of the parent's
 * local rotation; the camera plays no part in this.
 */
using UnityEngine;

public class UI3DLabel : MonoBehaviour {
	public UILabel _label;
	public UISprite _typeBg;
	public UILabel _typeLb;

	int _curCount;
	
	// Update is called once per frame
	void LateUpdate () 
	{
		_curCount--;
		if(_curCount > 0)
		{
			return;
		}
		_curCount = 10;
		Quaternion quate;
		
		quate = new Quaternion();
		quate.eulerAngles = -transform.parent.localRotation.eulerAngles;
		
		transform.localRotation = quate;
	}
}
