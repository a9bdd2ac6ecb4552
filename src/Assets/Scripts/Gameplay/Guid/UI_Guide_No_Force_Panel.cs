/*
 * Guide panel that moves the finger and shows the talk in the left bubble by default, or the right
 * one. The text is formatted through Language.Get with a speaker prefix. An empty string hides
 * both bubbles.
 */
using UnityEngine;

public class UI_Guide_No_Force_Panel:MonoBehaviour
{
	public GameObject _fingerObj;
	public GameObject _talkLeftUI;
	public UILabel _labelLeft;
	public GameObject _talkRightUI;
	public UILabel _labelRight;
	
	public void Init(string talk,Vector3 fingerPos,bool isLeft = true)
	{
		_fingerObj.transform.position = fingerPos;
		if(talk.Equals(string.Empty))
		{
			_talkLeftUI.SetActive(false);
			_talkRightUI.SetActive(false);
		}
		else if(isLeft){
			_talkLeftUI.SetActive(true);
			_talkRightUI.SetActive(false);
			_labelLeft.text=Language.Get("洛神：{0}", talk);
		}else {
			_talkLeftUI.SetActive(false);
			_talkRightUI.SetActive(true);
			_labelRight.text=Language.Get("洛神：{0}", talk);
		}
	}

}
