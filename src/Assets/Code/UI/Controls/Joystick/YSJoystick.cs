/*
 * On-screen joystick driven by OnPress and OnDrag messages. Dragging puts the knob at the pointer,
 * clamped to radius from the centre. While pressed, Update sends the knob's unit direction to the
 * moving callback every frame. A change of press state resets the knob on release and notifies the
 * start callback.
 */
using UnityEngine;

public class YSJoystick : MonoBehaviour
{
	public GameObject joy;
	public Camera camera;
	
	bool press;
	OnDelegateWithBool moveStartDelegate;
	OnDelegateWithVector2 movingDelegate;
	public float radius = 100f;
	
	void Start () 
	{
		if(camera == null) camera = UIRootManage.Instance.gameObject.GetComponentInChildren<Camera>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(press)
		{
			if( movingDelegate != null )
			{
				// The normalized offset gives the callback a length-1 direction, or zero at the
				// centre, whatever the drag distance.
				Vector3 dir = joy.transform.localPosition.normalized;
				movingDelegate( new Vector2(dir.x ,dir.y ) );
			}
		}
	}
	
	void OnPress(bool b)
	{
		// A repeated report of the same press state is ignored, so the start callback fires only
		// on a change.
		if(b == press)
		{
			return;
		}
		press = b;

		if(!b)
		{
			joy.transform.localPosition = Vector3.zero;
		}
		
		if(moveStartDelegate != null)
		{
			moveStartDelegate( b );
		}
	}
	
	void OnDrag(Vector2 delta)
	{
		if(!press)
		{
			return;
		}
		
		// Uses the current pointer position rather than the drag delta, then pulls the knob back
		// inside radius.
		Vector3 touchMovePos = camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0));
		joy.transform.position = touchMovePos;
		
		// For example, with radius 100, a local offset of (120,160,0) has length 200 and becomes
		// (60,80,0).
		if(joy.transform.localPosition.magnitude > radius)
		{
			Vector3 r = joy.transform.localPosition.normalized;
			joy.transform.localPosition = r * radius;
		}
	}
	
	public void Reset()
	{
		press = false;
		joy.transform.localPosition = Vector3.zero;
	}
	
	public void SetDelegate( OnDelegateWithBool mStart , OnDelegateWithVector2 onMove )
    {
		moveStartDelegate = mStart;
		movingDelegate = onMove;
	}
}
