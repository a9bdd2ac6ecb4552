/*
 * Holds the star burst's scale, fade and throb tweens; Reset disables and rewinds all three so the
 * owner can replay them.
 */
using UnityEngine;

public class UIStarEffect : MonoBehaviour {



	public TweenScale _tweenScale;
	public TweenAlpha _tweenAlpha;
	public TweenScale _tweenThrob;

	void Start () {

	}



	public void Reset()
	{
		_tweenScale.enabled=false;
		_tweenAlpha.enabled=false;
		_tweenThrob.enabled=false;
		_tweenScale.ResetToBeginning();
		_tweenAlpha.ResetToBeginning();
		_tweenThrob.ResetToBeginning();
	}
}
