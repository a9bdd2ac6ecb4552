/*
 * Moves the guide finger to a world position and shows the talk in the left or right bubble. Both
 * bubbles are hidden when the text is null or empty.
 */
using UnityEngine;

public class UIGuideNew:MonoBehaviour
{
	public GameObject _fingerObj;
	public GameObject _leftTalkUI;
	public GameObject _rightTalkUI;

	public UILabel _leftLabel;
	public UILabel _rightLabel;
	
	public void Init(string talk,Vector3 fingerPos,bool isLeft)
	{
		_fingerObj.transform.position = fingerPos;
		if(string.IsNullOrEmpty(talk))
		{
			_leftTalkUI.SetActive(false);
			_rightTalkUI.SetActive(false);
		}
		else if(isLeft)	
		{
			_leftTalkUI.SetActive(true);
			_leftLabel.text = talk;
			_rightTalkUI.SetActive(false);
		}
		else
		{
			_leftTalkUI.SetActive(false);
			_rightTalkUI.SetActive(true);
			_rightLabel.text = talk;
		}
	}
}
