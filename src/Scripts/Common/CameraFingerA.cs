/*
 * Pans, zooms and follows with a camera from touch gestures registered with FingerEventManage.
 * Drag callbacks only record a target point in _moveLastPosition, and LateUpdate moves the
 * transform toward it each frame: directly while dragging, then with a slowing speed once the
 * finger lifts. FollowTarget switches to a follow mode that LateUpdate steers toward the target,
 * and any drag or pinch switches back to finger mode. _status gates everything: OFF stops all
 * callbacks and LateUpdate, while LOCK_FINGER only blocks gestures.
 */
using UnityEngine;

public partial class CameraFingerA : FingerEvent
{
	private enum EMoveStatus
	{
		E_MOVE_STATUS_IDLE = 1,
		E_MOVE_STATUS_DRAG,
		E_MOVE_STATUS_INERTIA
	}

	private enum EMoveType
	{
		E_MOVE_TYPE_FINGER = 1,
		E_MOVE_TYPE_FOLLOW
	}

	private enum EStatus
	{
		E_STATUS_OFF = 1,
		E_STATUS_ON,
		E_STATUS_LOCK_FINGER
	}

	private const float _zoomSpeed = 40f;

	private const float _zoomMax = 5f;

	private EStatus _status = EStatus.E_STATUS_OFF;

	private Transform _myTransform;

	private Vector3 _moveLastPosition;

	private EMoveType _curMoveType = EMoveType.E_MOVE_TYPE_FINGER;

	private EMoveStatus _moveStatus = EMoveStatus.E_MOVE_STATUS_IDLE;

	private Rect _mapRect;

	private float _curZoomValue;

	private float _moveSpeed = 2f;

	private float _moveInertiaSpeed = 2f;

	private float _moveInertiaDecline = 0.1f;

	private bool _bPinchEnable = true;

	private OnDelegateWithGO _shotDelegate;

	private bool _rotateing;

	private Transform _followTarget;

	private float _followTargetSpeed = 4f;

	private float _cameraHeight;

	/// <summary>
	/// Acts only on a real change, so leaving follow mode clears _followTarget through
	/// StopMoveType.
	/// </summary>
	private void SetMoveType(EMoveType type)
	{
		if (type != this._curMoveType)
		{
			this.StopMoveType();
			this._curMoveType = type;
		}
	}

	private void StopMoveType()
	{
		if (this._curMoveType == EMoveType.E_MOVE_TYPE_FOLLOW)
		{
			this._followTarget = null;
		}
	}

	private void Start()
	{
		// A missing Camera is only logged; setup carries on.
		base.Priority = FingerEvent.FingerEventProiority.FINGER_EVENT_PROIORITY_THREE;
		this._myTransform = base.transform;
		this._status = EStatus.E_STATUS_ON;
		if (base.GetComponent<Camera>() == null)
		{
			Debug.LogError("init camerafinger fail !");
		}
		this.UpdateMapRect();
	}

	/// <summary>
	/// Maps the scene's XZ bounds into a Rect: x from world x and the rect's y from world z.
	/// Without a SceneConfigA on this object it falls back to ±1000.
	/// </summary>
	private void UpdateMapRect()
	{
		SceneConfigA component = this._myTransform.GetComponent<SceneConfigA>();
		if (component != null)
		{
			this._mapRect.xMin = component._topLeft.transform.position.x;
			this._mapRect.xMax = component._topRight.transform.position.x;
			this._mapRect.yMin = component._bottomLeft.transform.position.z;
			this._mapRect.yMax = component._topLeft.transform.position.z;
		}
		else
		{
			this._mapRect.xMin = -1000f;
			this._mapRect.xMax = 1000f;
			this._mapRect.yMin = -1000f;
			this._mapRect.yMax = 1000f;
		}
	}

	private void OnEnable()
	{
		FingerEventManage.Instance.AddFingerEvent(this);
	}

	private void OnDisable()
	{
		// Removal is skipped while FingerEventManage.IsDestroying is true.
		if (!FingerEventManage.IsDestroying)
		{
			FingerEventManage.Instance.RemoveFingerEvent(this);
		}
	}

	public void OnPinchEnable(bool enable)
	{
		this._bPinchEnable = enable;
	}

	public void ON()
	{
		this._status = EStatus.E_STATUS_ON;
	}

	public void OFF()
	{
		this._status = EStatus.E_STATUS_OFF;
	}

	public void LockMove()
	{
		this._status = EStatus.E_STATUS_LOCK_FINGER;
	}

	/// <summary>
	/// Returns the enum value: 1 off, 2 on, 3 lock.
	/// </summary>
	public int GetStatus()
	{
		return (int)this._status;
	}

	/// <summary>
	/// Also allowed while locked. _cameraHeight becomes the distance along the camera's forward ray
	/// to the horizontal plane through planePos, and LateUpdate keeps that distance to the target.
	/// </summary>
	public void FollowTarget(Transform target, Vector3 planePos, float followSpeed = 4f)
	{
		if (this._status != EStatus.E_STATUS_OFF)
		{
			Ray ray = new Ray(this._myTransform.position, this._myTransform.forward);
			new Plane(Vector3.up, planePos).Raycast(ray, out this._cameraHeight);
			this._followTarget = target;
			this._followTargetSpeed = followSpeed;
			this.SetMoveType(EMoveType.E_MOVE_TYPE_FOLLOW);
		}
	}

	public void CanelFollowTarget()
	{
		this._followTarget = null;
		this.SetMoveType(EMoveType.E_MOVE_TYPE_FINGER);
	}

	/// <summary>
	/// Setting the target to the current position stops a new drag from jumping toward an old
	/// point.
	/// </summary>
	private void ResetMove()
	{
		this._moveInertiaSpeed = this._moveSpeed;
		this._moveStatus = EMoveStatus.E_MOVE_STATUS_IDLE;
		this._moveLastPosition = this._myTransform.position;
	}

	public override bool OnDragBegin(Vector2 fingerPos, Vector2 startPos)
	{
		if (this._status == EStatus.E_STATUS_OFF || this._status == EStatus.E_STATUS_LOCK_FINGER)
		{
			return false;
		}
		// Bounds are re-read on every drag start.
		this.UpdateMapRect();
		this.SetMoveType(EMoveType.E_MOVE_TYPE_FINGER);
		this.ResetMove();
		return true;
	}

	public override bool OnDragEnd(Vector2 fingerPos)
	{
		if (this._status == EStatus.E_STATUS_OFF || this._status == EStatus.E_STATUS_LOCK_FINGER)
		{
			return false;
		}
		if (this._curMoveType != EMoveType.E_MOVE_TYPE_FINGER)
		{
			return false;
		}
		// LateUpdate keeps gliding toward the last drag target, at a falling speed.
		this._moveStatus = EMoveStatus.E_MOVE_STATUS_INERTIA;
		return true;
	}

	public override bool OnDragMove(Vector2 fingerPos, Vector2 delta)
	{
		if (this._status == EStatus.E_STATUS_OFF || this._status == EStatus.E_STATUS_LOCK_FINGER)
		{
			return false;
		}
		if (this._curMoveType != EMoveType.E_MOVE_TYPE_FINGER)
		{
			return false;
		}
		// Screen delta becomes an XZ offset turned by the camera's yaw only, so pitch does not
		// change the pan direction; it is subtracted so the view follows the finger.
		Vector3 vector = new Vector3(delta.x, 0f, delta.y);
		Quaternion quaternion = Quaternion.Euler(new Vector3(0f, this._myTransform.rotation.eulerAngles.y, 0f));
		Vector3 vector2 = quaternion * vector;
		this._moveStatus = EMoveStatus.E_MOVE_STATUS_DRAG;
		Vector3 result = Vector3.zero;
		// When IsMoveInRect returns false, its out result replaces the raw target.
		if (!this.IsMoveInRect(this._myTransform.position, this._myTransform.position - vector2, out result))
		{
			this._moveLastPosition = result;
		}
		else
		{
			this._moveLastPosition = this._myTransform.position - vector2;
		}
		// Keeps the height, so dragging never moves the camera vertically.
		this._moveLastPosition.y = this._myTransform.position.y;
		return true;
	}

	public override bool OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
	{
		if (this._status == EStatus.E_STATUS_OFF || this._status == EStatus.E_STATUS_LOCK_FINGER)
		{
			return false;
		}
		if (!this._bPinchEnable)
		{
			return false;
		}
		// A pinch cancels following.
		if (this._curMoveType != EMoveType.E_MOVE_TYPE_FINGER)
		{
			this.SetMoveType(EMoveType.E_MOVE_TYPE_FINGER);
		}
		// The step scales with frame time, e.g. 40 × 0.016 ≈ 0.64 units at 60 fps. The limit is
		// checked before each step, so _curZoomValue can pass ±5 by one step.
		float num = 40f * Time.deltaTime;
		if (delta > 0f)
		{
			if (this._curZoomValue < 5f)
			{
				this._myTransform.position += this._myTransform.forward.normalized * num;
				this._curZoomValue += num;
				Vector3 localEulerAngles = this._myTransform.localEulerAngles;
				// Zooming in also tilts pitch up by 0.4 degrees per step, and zooming out tilts it
				// back.
				this._myTransform.localEulerAngles = new Vector3(localEulerAngles.x - 0.4f, localEulerAngles.y, localEulerAngles.z);
			}
		}
		else if (delta < 0f && this._curZoomValue > -5f)
		{
			this._myTransform.position -= this._myTransform.forward.normalized * num;
			this._curZoomValue -= num;
			Vector3 localEulerAngles2 = this._myTransform.localEulerAngles;
			this._myTransform.localEulerAngles = new Vector3(localEulerAngles2.x + 0.4f, localEulerAngles2.y, localEulerAngles2.z);
		}
		return true;
	}

	private void LateUpdate()
	{
		if (this._status == EStatus.E_STATUS_OFF)
		{
			return;
		}
		if (this._curMoveType == EMoveType.E_MOVE_TYPE_FINGER)
		{
			if (this._moveStatus != EMoveStatus.E_MOVE_STATUS_IDLE)
			{
				if (this._moveStatus == EMoveStatus.E_MOVE_STATUS_DRAG)
				{
					Vector3 vector = this._myTransform.position - this._moveLastPosition;
					// Moves only while more than 1 unit away. Speed is the remaining offset times
					// _moveSpeed, so the camera slows as it nears the target.
					if (vector.sqrMagnitude > 1f)
					{
						Vector3 vector2 = this._moveLastPosition - this._myTransform.position;
						this._myTransform.position += new Vector3(vector2.x, 0f, vector2.z) * this._moveSpeed * Time.deltaTime;
					}
				}
				else if (this._moveStatus == EMoveStatus.E_MOVE_STATUS_INERTIA)
				{
					if (this._moveInertiaSpeed <= 0f)
					{
						this.ResetMove();
					}
					else
					{
						// Uses the already reduced value, which drops 0.1 per frame from 2: 1.9,
						// 1.8 and so on. It reaches zero after about 20 frames, and ResetMove then
						// returns to idle.
						float num = this._moveInertiaSpeed -= this._moveInertiaDecline;
						Vector3 vector3 = this._moveLastPosition - this._myTransform.position;
						this._myTransform.position += new Vector3(vector3.x, 0f, vector3.z) * num * Time.deltaTime;
					}
				}
			}
		}
		else if (this._curMoveType == EMoveType.E_MOVE_TYPE_FOLLOW && !(this._followTarget == null) && !(this._curZoomValue > 0f))
		{
			Vector3 vector4 = this._followTarget.position - this._myTransform.forward * this._cameraHeight;
			float sqrMagnitude = (vector4 - this._myTransform.position).sqrMagnitude;
			if (sqrMagnitude > 1f)
			{
				// Speed grows with squared distance, e.g. 10 units away gives 100 × 0.1 + 4 = 14
				// units/s.
				float num2 = sqrMagnitude * 0.1f + this._followTargetSpeed;
				this._myTransform.position += (vector4 - this._myTransform.position).normalized * Time.deltaTime * num2;
			}
		}
	}
}
