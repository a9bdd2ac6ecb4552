// Replacement for iTweenPath: a named list of points, found again by name with GetPath.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    private static readonly Dictionary<string, iTweenPath> _paths = new Dictionary<string, iTweenPath>();

    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    private void OnEnable()
    {
        if (!string.IsNullOrEmpty(pathName))
        {
            _paths[pathName.ToLowerInvariant()] = this;
        }
    }

    private void OnDisable()
    {
        iTweenPath current;
        if (!string.IsNullOrEmpty(pathName) && _paths.TryGetValue(pathName.ToLowerInvariant(), out current) && current == this)
        {
            _paths.Remove(pathName.ToLowerInvariant());
        }
    }

    /// <summary>Points of the enabled path with that name (case-insensitive), or null.</summary>
    public static Vector3[] GetPath(string requestedName)
    {
        if (string.IsNullOrEmpty(requestedName))
        {
            return null;
        }
        iTweenPath path;
        if (_paths.TryGetValue(requestedName.ToLowerInvariant(), out path) && path != null)
        {
            return path.nodes.ToArray();
        }
        Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
        return null;
    }
}
