/*
 * Keeps the camera behind and above a target, easing its yaw, height, back distance and a forward
 * look offset toward wanted values each frame rather than snapping to them. InitParameter must run
 * first: it sets the min and max bounds and the per-unit step that OnPinchMove2 uses to scale and
 * clamp distance, height and look offset together, and it seeds the eased current values.
 * OnPinchMove instead steps along the camera's view direction, limited by _curZoomValue between 0
 * and _zoomMax. LateUpdate then eases toward whatever values those pinch handlers left.
 */
using UnityEngine;

public class FollowAtCamera : MonoBehaviour {

	public Transform target;
		
	public float distance = 10.0f;
	public float height = 3.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	public float _targetOffsetDistance = 1f;
		
	public bool _cameraRotation = true; 

	public float rotateAroundYSpeed = 0.2f;

	struct CamerParameter
	{
		public float _dis;
		public float _height;
		public float _offsetDis;
	}

	public float _curZoomValue;

	private float currentDistance;
	private float currentTargetOffsetDistance;

	private CamerParameter _minParmeter;
	private CamerParameter _maxParmeter;
	private CamerParameter _offsetParmeter;

	private System.Collections.Generic.List<Material>  _lastCollisionMaterialList = new System.Collections.Generic.List<Material>();

	public float _zoomSpeed = 40.0f;
	public float _zoomMax = 5.0f;

	void Awake()
	{
	}
	
	/// <summary>
	/// Runs in LateUpdate, so it reads the target's pose after this frame's Update calls have moved
	/// it.
	/// </summary>
	void LateUpdate () {
		if (!target)
			return;
		
		// Early out if we don't have a target
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// With rotation on, yaw eases toward the target's yaw; with it off, yaw eases back to 0 so
		// the camera faces world forward. LerpAngle takes the short way around 360 degrees.
		if (_cameraRotation)
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		else
		{
			//还原摄像机角度
			if (currentRotationAngle != 0)
			{
				currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, 0, rotationDamping * Time.deltaTime);
			}
		}
		// Convert the angle into a rotation
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);


		Quaternion currentRotation = Quaternion.Euler (0f, currentRotationAngle, 0f); 

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		currentTargetOffsetDistance = Mathf.Lerp(currentTargetOffsetDistance, _targetOffsetDistance, heightDamping * Time.deltaTime);
		// posOffet is a point ahead of the target along the camera's yaw; the camera is set back
		// from that point by currentDistance and then looks at it. For example, with offset 1,
		// distance 10 and yaw 0, the camera sits 9 units behind the target on -z, looking 1 unit
		// ahead of it.
		Vector3 posOffet = currentRotation * Vector3.forward * currentTargetOffsetDistance;
		
		transform.position = target.position + posOffet;
		currentDistance = Mathf.Lerp(currentDistance, distance, heightDamping * Time.deltaTime);
		transform.position -= currentRotation * Vector3.forward * currentDistance;

		// Height is applied last and on its own, so the horizontal placement above never sets y.
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		
		transform.LookAt(target.position + posOffet);
	}

	/// <summary>
	/// Dolly zoom that moves the camera along its view by _zoomSpeed*deltaTime per call, and shifts
	/// distance and height by the same step so LateUpdate keeps the new spot. _curZoomValue adds up
	/// the steps taken, so zooming in stops once it reaches _zoomMax and zooming out stops once it
	/// is back at 0; the last step can pass either limit.
	/// </summary>
	public void OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta) {
				
		float speed = _zoomSpeed * Time.deltaTime;
		Vector3 add = transform.forward.normalized * speed;
		add.y*=1.6f;
		if(delta > 0f) {
			if(_curZoomValue < _zoomMax) {
				// The horizontal length of the step changes distance, and its vertical part,
				// scaled up, changes height.
				distance -= Mathf.Sqrt(add.x*add.x+add.z*add.z);
				height += add.y;
				transform.position += add;
				
				_curZoomValue += speed;
			}
		}else if(delta < 0f) {
			if(_curZoomValue >0) {
				distance += Mathf.Sqrt(add.x*add.x+add.z*add.z);
				height -= add.y;
				transform.position -= add;
				
				_curZoomValue -= speed;
			}
		}
	}

	/// <summary>
	/// Moves distance, height and look offset along the span between InitParameter's first and
	/// second setups, then clamps each into its range. A positive delta moves toward the first
	/// setup. For example, dis1 10 and dis2 20 give a step of 10; delta 50 at deltaTime 0.02 gives
	/// speed 0.2, so distance drops by 2.
	/// </summary>
	public void OnPinchMove2(Vector2 fingerPos1, Vector2 fingerPos2, float delta) {
		float speed = delta * Time.deltaTime;
		speed = speed*0.2f;
		
		distance -= _offsetParmeter._dis * speed;
		height -= _offsetParmeter._height * speed;
		_targetOffsetDistance -= _offsetParmeter._offsetDis * speed;

		if (distance > _maxParmeter._dis)
		{
			distance = _maxParmeter._dis;
		}
		if (distance < _minParmeter._dis)
		{
			distance = _minParmeter._dis;
		}
		if (height > _maxParmeter._height)
		{
			height = _maxParmeter._height;
		}
		if (height < _minParmeter._height)
		{
			height = _minParmeter._height;
		}
		if (_targetOffsetDistance > _maxParmeter._offsetDis)
		{
			_targetOffsetDistance = _maxParmeter._offsetDis;
		}
		if (_targetOffsetDistance < _minParmeter._offsetDis)
		{
			_targetOffsetDistance = _minParmeter._offsetDis;
		}
	}

	/// <summary>
	/// Takes two camera setups and stores the per-field minimum and maximum as clamp bounds and
	/// their difference (second minus first) as the pinch step, then starts at the second setup.
	/// Seeding the current values keeps LateUpdate from easing in from 0.
	/// </summary>
	public void InitParameter(float dis1, float height1, float offsetDis1, float dis2, float height2, float offsetDis2)
	{
		//初始化搜先摄像机的配置信息
		_minParmeter._dis = dis1 > dis2 ? dis2 : dis1;
		_minParmeter._height = height1 > height2 ? height2 : height1;
		_minParmeter._offsetDis = offsetDis1 > offsetDis2 ? offsetDis2 : offsetDis1;

		_maxParmeter._dis = dis1 > dis2 ? dis1 : dis2;
		_maxParmeter._height = height1 > height2 ? height1 : height2;
		_maxParmeter._offsetDis = offsetDis1 > offsetDis2 ? offsetDis1 : offsetDis2;

		_offsetParmeter._dis = dis2 - dis1;
		_offsetParmeter._height = height2 - height1;
		_offsetParmeter._offsetDis = offsetDis2 - offsetDis1;

		distance = dis2;
		height = height2;
		_targetOffsetDistance = offsetDis2;

		currentDistance = distance;
		currentTargetOffsetDistance = _targetOffsetDistance;
	}
}
