/*
 * Applies a fixed scale at Start, then turns the object toward the main camera once every ten
 * LateUpdate frames.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour
{
	private int _curCount;

	public Vector3 localScale = new Vector3(0.5f, 0.5f, 0.5f);

	private void Start()
	{
		base.transform.localScale = localScale;
	}

	private void LateUpdate()
	{
		_curCount--;
		if (_curCount <= 0)
		{
			_curCount = 10;
			base.transform.LookAt(Camera.main.transform);
		}
	}
}
