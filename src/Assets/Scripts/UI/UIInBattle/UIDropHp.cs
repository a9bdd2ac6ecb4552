/*
 * Floating damage number. Init adds a position tween and two scale tweens to the offset child and
 * schedules destruction after destroyTime. Every tenth LateUpdate, the object takes the main
 * camera's rotation.
 */
using UnityEngine;

public class UIDropHp : MonoBehaviour 
{
	public UILabel _label;
	public GameObject _offset;
	
	public void Init(Vector3 destination, float destroyTime, float scale)
	{
		TweenPosition tp = _offset.AddComponent<TweenPosition>();
		tp.duration = 0.4f;
		tp.from = new Vector3(0 , 30 , 0);
		tp.to = destination;
		
		// The scale tweens run in sequence: 0.3 s from 2 to 2×scale, then 0.1 s back to 2. For
		// example, scale 1.5 pops to 3 and settles at 2.
		TweenScale ts = _offset.AddComponent<TweenScale>();
		ts.duration = 0.3f;
		ts.from = Vector3.one * 2;
		ts.to = Vector3.one * scale * 2 ;

		TweenScale ts2 = _offset.AddComponent<TweenScale>();
		ts2.duration = 0.1f;
		ts2.delay = 0.3f;
		ts2.from = Vector3.one * scale * 2 ;
		ts2.to = Vector3.one * 2 ;
		
		Destroy( gameObject , destroyTime );
	}

	int _curCount;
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
		if(Camera.main != null)
		{
			quate.eulerAngles = Camera.main.transform.rotation.eulerAngles;
			
			transform.rotation = quate;
		}
	}
}
