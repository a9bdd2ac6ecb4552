/*
 * Moves the guide finger to a world position and shows the single talk bubble only when the text
 * is not empty.
 */
using UnityEngine;

public class UI_Guide_Panel:MonoBehaviour
{
	public GameObject _fingerObj;
	public GameObject _talkUI;
	public UILabel _label;
	
	public void Init(string talk,Vector3 fingerPos)
	{
		_fingerObj.transform.position = fingerPos;
		if(talk.Equals(string.Empty))
		{
			_talkUI.SetActive(false);
		}
		else
		{
			_talkUI.SetActive(true);
			_label.text=talk;
		}
	}
}
