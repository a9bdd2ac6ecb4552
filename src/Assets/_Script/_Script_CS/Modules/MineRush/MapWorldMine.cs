using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The world-mine map behind UIMinePanel: the ground of the chosen mineral, one MineHole per hole
/// at the hole's configured position, and a camera that can follow a hole. Clicking a hole asks
/// the mine panel to handle it. Prefab: /package_mapMine/Prefab/MapWorldMine
/// </summary>
public class MapWorldMine : MonoBehaviour
{
    public Camera _camera;
    public Transform _holeRoot;
    public GameObject _holePrefab;
    public GameObject _mapGold;
    public GameObject _mapDiamond;
    public GameObject _mapChip;

    private MineralType _curType = MineralType.Null;
    private Dictionary<int, MineHole> _holes = new Dictionary<int, MineHole>();
    private Vector3 _cameraOffset = Vector3.zero;
    private bool _hasCameraOffset;

    /// <summary>
    /// Shows the ground of one mineral and drops the holes of the last one.
    /// </summary>
    public void UpdateMap(MineralType type)
    {
        if (type != _curType)
        {
            ClearHoles();
        }
        _curType = type;
        if (_mapGold != null) _mapGold.SetActive(type == MineralType.Gold);
        if (_mapDiamond != null) _mapDiamond.SetActive(type == MineralType.Diamond);
        if (_mapChip != null) _mapChip.SetActive(type == MineralType.Chip);
    }

    public void UpdateMines(List<PGWorldMineHole> holes, MineralType type)
    {
        UpdateMap(type);
        ClearHoles();
        if (holes == null)
        {
            return;
        }
        foreach (PGWorldMineHole hole in holes)
        {
            UpdateMine(hole);
        }
    }

    /// <summary>
    /// Adds or refreshes the hole's object.
    /// </summary>
    public void UpdateMine(PGWorldMineHole hole)
    {
        if (hole == null || hole._holeStateInfo == null)
        {
            return;
        }
        int id = hole._holeStateInfo.id;
        MineHole view;
        if (!_holes.TryGetValue(id, out view) || view == null)
        {
            if (_holePrefab == null)
            {
                return;
            }
            GameObject parent = _holeRoot != null ? _holeRoot.gameObject : gameObject;
            GameObject obj = NGUITools.AddChild(parent, _holePrefab);
            obj.name = "Hole_" + id;
            obj.SetActive(true);
            obj.transform.position = GetHolePosition(hole);
            view = obj.GetComponent<MineHole>();
            if (view == null)
            {
                return;
            }
            _holes[id] = view;
            // a touch on the hole (the map's hole pick) asks the mine panel to handle it
            UIEventTrigger trigger = obj.GetComponent<UIEventTrigger>() ?? obj.AddComponent<UIEventTrigger>();
            trigger.onClick.Add(new EventDelegate(delegate { ClickHole(id); }));
        }
        view.Set(hole, ClickHole);
    }

    /// <summary>
    /// Moves the camera over a hole, keeping its height and angle.
    /// </summary>
    public void Follow(PGWorldMineHole hole)
    {
        if (_camera == null || hole == null)
        {
            return;
        }
        if (!_hasCameraOffset)
        {
            _cameraOffset = _camera.transform.position - (_holeRoot != null ? _holeRoot.position : transform.position);
            _hasCameraOffset = true;
        }
        _camera.transform.position = GetHolePosition(hole) + _cameraOffset;
    }

    private Vector3 GetHolePosition(PGWorldMineHole hole)
    {
        Vector3 origin = _holeRoot != null ? _holeRoot.position : transform.position;
        if (hole._holeBaseInfo == null || hole._holeBaseInfo._pos == null)
        {
            return origin;
        }
        float[] p = hole._holeBaseInfo._pos;
        float x = p.Length > 0 ? p[0] : 0f;
        float y = p.Length > 1 ? p[1] : 0f;
        float z = p.Length > 2 ? p[2] : 0f;
        return origin + new Vector3(x, y, z);
    }

    private void ClickHole(int holeId)
    {
        UIMinePanel panel = FindObjectOfType(typeof(UIMinePanel)) as UIMinePanel;
        if (panel != null)
        {
            panel.ClickMineHoleCallback(holeId);
        }
    }

    private void ClearHoles()
    {
        foreach (MineHole view in _holes.Values)
        {
            if (view != null)
            {
                Destroy(view.gameObject);
            }
        }
        _holes.Clear();
    }

    public void Close()
    {
        ClearHoles();
    }
}
