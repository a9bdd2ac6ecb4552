using System.Collections.Generic;
using UnityEngine;

// On the route-line prefab (/package_Share_2/Line2/DynamicLeader): the line from a general
// through the points it will march to; _endMark (the arrow) stands on the last point.
public class DynamicLeader : MonoBehaviour
{
    public Transform _endMark;
    public List<Vector3> _points = new List<Vector3>();

    public void DrawLine(List<Vector3> points)
    {
        _points.Clear();
        _points.AddRange(points);
        if (_endMark != null && _points.Count > 0)
        {
            _endMark.position = _points[_points.Count - 1];
        }
    }
}
