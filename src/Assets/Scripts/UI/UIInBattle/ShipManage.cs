/*
 * startBattle sets the ship's rotation tween to rock between -0.2 and 0.2 degrees on x and z over
 * one second, ping-pong, then restarts it and plays the optional wood tween. _tween is fetched in
 * Start, so startBattle must come after Start.
 */
using UnityEngine;

public class ShipManage : MonoBehaviour 
{
	private TweenRotation _tween;
	
	public TweenPosition _wood;
	// Use this for initialization
	void Start () {
		_tween = gameObject.GetComponent<TweenRotation>();
	}
	
	public void startBattle()
	{
		_tween.from = new Vector3(-0.2f,0,0.2f);
		_tween.to = new Vector3(0.2f,0,-0.2f);
		_tween.style = UITweener.Style.PingPong;
		_tween.duration = 1;
		_tween.ResetToBeginning();
		
		if(_wood != null)
			_wood.Play();
	}
	
}
