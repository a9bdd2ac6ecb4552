/*
 * Draws, in the editor's Scene view, a green four-sided outline joining the four corner objects,
 * with every corner projected onto one fixed height. It needs all four corner fields assigned
 * before the gizmo is drawn.
 */
using UnityEngine;

public class SceneConfigA : MonoBehaviour
{
	public GameObject _topLeft;

	public GameObject _topRight;

	public GameObject _bottomLeft;

	public GameObject _bottomRight;

	/// <summary>
	/// Fixed world Y for every edge. The corners' own Y values are ignored, so the outline stays
	/// flat even if the markers sit at different heights.
	/// </summary>
	private float _height = 0.5f;

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.green;
		// The edges run top-left to top-right, top-left to bottom-left, bottom-left to
		// bottom-right and top-right to bottom-right, which closes the loop.
		Gizmos.DrawLine(new Vector3(_topLeft.transform.position.x, _height, _topLeft.transform.position.z), new Vector3(_topRight.transform.position.x, _height, _topRight.transform.position.z));
		Gizmos.DrawLine(new Vector3(_topLeft.transform.position.x, _height, _topLeft.transform.position.z), new Vector3(_bottomLeft.transform.position.x, _height, _bottomLeft.transform.position.z));
		Gizmos.DrawLine(new Vector3(_bottomLeft.transform.position.x, _height, _bottomLeft.transform.position.z), new Vector3(_bottomRight.transform.position.x, _height, _bottomRight.transform.position.z));
		Gizmos.DrawLine(new Vector3(_topRight.transform.position.x, _height, _topRight.transform.position.z), new Vector3(_bottomRight.transform.position.x, _height, _bottomRight.transform.position.z));
	}
}
