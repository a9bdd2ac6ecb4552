/*
 * Guide panel that, besides the finger and a left or right talk bubble, frames a target. It moves
 * a center object to the target's world position and places four textures on the target's edges.
 * When isTransparent is true, all four are hidden.
 */
using UnityEngine;

public class UI_Guide_Special_Panel:MonoBehaviour
{
	public GameObject _fingerObj;
	public GameObject _centerObj;

	public GameObject _talkLeftUI;
	public UILabel _labelLeft;
	public GameObject _talkRightUI;
	public UILabel _labelRight;
	public UITexture _spLeft;
	public UITexture _spRight;
	public UITexture _spTop;
	public UITexture _spBottom;
	
	public void Init(string talk,Vector3 fingerPos,Vector3 objPos,Vector2 objSize,bool isTransparent=false,bool isLeft = true)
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
		}else{
			_talkLeftUI.SetActive(false);
			_talkRightUI.SetActive(true);
			_labelRight.text=Language.Get("洛神：{0}", talk);
		}


		_centerObj.transform.position = objPos;
		// The world position is set first, then read back as a local position for placing the
		// edges. For example, center (0,0) and size (200,100) put left at x -100, right at x 100,
		// top at y 50 and bottom at y -50.
		Vector3 _centerPos = _centerObj.transform.localPosition;
		_spLeft.gameObject.transform.localPosition = new Vector3(_centerPos.x-objSize.x/2,_centerPos.y,0);
		_spRight.gameObject.transform.localPosition = new Vector3(_centerPos.x+objSize.x/2,_centerPos.y,0);
		_spTop.gameObject.transform.localPosition = new Vector3(_centerPos.x,_centerPos.y+objSize.y/2,0);
		// Only top and bottom get a width, truncated to the target's width.
		_spTop.width=(int)objSize.x;
		_spBottom.gameObject.transform.localPosition = new Vector3(_centerPos.x,_centerPos.y-objSize.y/2,0);
		_spBottom.width=(int)objSize.x;
		// Positions are set even when hidden, and nothing here reactivates the textures when
		// isTransparent is false.
		if(isTransparent)
		{
			_spLeft.gameObject.SetActive(false);
			_spRight.gameObject.SetActive(false);
			_spTop.gameObject.SetActive(false);
			_spBottom.gameObject.SetActive(false);
		}
	}
}
