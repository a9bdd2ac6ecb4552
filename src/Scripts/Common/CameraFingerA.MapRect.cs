using UnityEngine;

public partial class CameraFingerA
{
	// Whether the camera may move from 'from' to 'to' inside the map's rect (x and z);
	// when it may not, 'result' is 'to' held at the rect's edges.
	private bool IsMoveInRect(Vector3 from, Vector3 to, out Vector3 result)
	{
		result = to;
		result.x = System.Math.Min(System.Math.Max(to.x, this._mapRect.xMin), this._mapRect.xMax);
		result.z = System.Math.Min(System.Math.Max(to.z, this._mapRect.yMin), this._mapRect.yMax);
		return result.x == to.x && result.z == to.z;
	}
}
