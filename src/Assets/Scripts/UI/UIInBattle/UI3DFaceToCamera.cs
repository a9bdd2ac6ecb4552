/*
 * Every tenth LateUpdate, sets the local rotation to the main camera's euler angles minus the
 * parent's local euler angles, turning the label toward the camera's orientation.
 */
using UnityEngine;

public class UI3DFaceToCamera : MonoBehaviour {
	
	public UILabel _text;

	int _curCount;
	void LateUpdate () 
	{
		_curCount --;
		if(_curCount > 0)
		{
			return;
		}
		_curCount = 10;

		if(Camera.main == null )
			return ;

		Quaternion quate;

		quate = new Quaternion();
		quate.eulerAngles = -transform.parent.localRotation.eulerAngles;
		quate.eulerAngles += Camera.main.transform.rotation.eulerAngles;
		transform.localRotation = quate;
	}
}
