/*
 * Each LateUpdate, turns the object to the target camera's rotation (Camera.main if none is set)
 * and scales it by its distance to that camera.
 */
using UnityEngine;

public class UI3DControl : MonoBehaviour 
{
	public Camera _targetCamera;
	public bool _faceToCamera = true;
	public bool _keepScale = true;
	public float _maxScale = 10,_minScale;
	public float _scale = 0.1f;
	
	// Update is called once per frame
	int _curCount;
	void LateUpdate () 
	{
		if( _targetCamera == null )
		{
			_targetCamera = Camera.main;
		}

		if( _targetCamera == null )
		{
			return ;
		}
		if( _faceToCamera  )
		{
			transform.rotation = _targetCamera.transform.rotation;
		}
		
		
		if( _keepScale )
		{
			
			Plane plane = new Plane(-_targetCamera.transform.forward,transform.position);
			float dist = plane.GetDistanceToPoint(_targetCamera.transform.position);
			// For example, distance 50 times _scale 0.1 gives 5, inside the 0 to 10 clamp, so the
			// scale is 5 on each axis.
			dist *= _scale;
			if(dist <= _minScale)
				dist = _minScale;
			
			if(dist >= _maxScale)
				dist = _maxScale;
			
			transform.localScale = new Vector3(dist , dist , dist ) ;
		}
		
	}
	
	
}
