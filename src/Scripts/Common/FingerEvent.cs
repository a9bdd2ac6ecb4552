/*
 * Base class for gesture receivers: every finger, drag, pinch, rotation, tap, stationary and
 * long-press handler is virtual and returns false unless a subclass overrides it. Single-finger
 * handlers take a finger index, the rest work on positions alone, and Priority holds a level that
 * any caller can read or set.
 */
using UnityEngine;

public abstract class FingerEvent : MonoBehaviour
{
	/// <summary>
	/// Declared order gives THREE the value 0, TWO the value 1 and ONE the value 2.
	/// </summary>
	public enum FingerEventProiority
	{
		FINGER_EVENT_PROIORITY_THREE,
		FINGER_EVENT_PROIORITY_TWO,
		FINGER_EVENT_PROIORITY_ONE
	}

	/// <summary>
	/// New instances start at TWO until Priority is set.
	/// </summary>
	private FingerEventProiority _priority = FingerEventProiority.FINGER_EVENT_PROIORITY_TWO;

	public FingerEventProiority Priority
	{
		get
		{
			return this._priority;
		}
		set
		{
			this._priority = value;
		}
	}

	public virtual bool OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{
		return false;
	}

	public virtual bool OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
	{
		return false;
	}

	public virtual bool OnFingerDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 startPos)
	{
		return false;
	}

	public virtual bool OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
	{
		return false;
	}

	public virtual bool OnFingerDragEnd(int fingerIndex, Vector2 fingerPos)
	{
		return false;
	}

	/// <summary>
	/// Takes both finger positions and one float delta rather than a finger index.
	/// </summary>
	public virtual bool OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
	{
		return false;
	}

	public virtual bool OnRotationMove(Vector2 fingerPos1, Vector2 fingerPos2, float rotationAngleDelt)
	{
		return false;
	}

	public virtual bool OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
	{
		return false;
	}

	public virtual bool OnFingerStationaryBegin(int fingerIndex, Vector2 fingerPos)
	{
		return false;
	}

	public virtual bool OnFingerStationary(int fingerIndex, Vector2 fingerPos, float elapsedTime)
	{
		return false;
	}

	public virtual bool OnFingerStationaryEnd(int fingerIndex, Vector2 fingerPos, float elapsedTime)
	{
		return false;
	}

	public virtual bool OnLongPress(Vector2 fingerPos)
	{
		return false;
	}

	public virtual bool OnDragBegin(Vector2 fingerPos, Vector2 startPos)
	{
		return false;
	}

	public virtual bool OnDragMove(Vector2 fingerPos, Vector2 delta)
	{
		return false;
	}

	public virtual bool OnDragEnd(Vector2 fingerPos)
	{
		return false;
	}

	public virtual bool OnTap(Vector2 fingerPos, int tapCount)
	{
		return false;
	}
}
