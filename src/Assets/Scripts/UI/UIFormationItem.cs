/*
 * Init must run before any other call, because it creates the cell objects under the parent and
 * reads the grid size from the game config; the Show overloads and ShowGuide then clear the side
 * and add units through AddUnit, which instantiates a model, puts it on its cell and attaches an
 * arrow for its rush type. Input comes in the order OnHitDown, OnDrag, OnUp, which share _curUnit
 * and _dragging. While the owning UIBattleFormation has drag-guide info, only the guide's target
 * unit can be picked and only its target cell is accepted, and a finished guide drag is recorded
 * in _guideDragDone.
 */
using System.Collections.Generic;
using UnityEngine;
using ixteTro;

// One side of the formation page: the grid of cells (boxes) under a parent object and the generals'
// models standing on them. The own side can be rearranged: press a model to choose it (its rush
// buttons show), drag it, and let go over a cell to move it there (or to swap with the one there).
// Models load at once (from the preloaded packages), so IsLoadFinish is true after Show.
public class UIFormationItem
{
    /// <summary>
    /// Every unit shown on this side; cell positions live in each unit's _formation. Nothing stops
    /// two units from being given the same cell, and FindUnitAt then returns the earlier one.
    /// </summary>
    public List<FormatUnit> _unitList = new List<FormatUnit>();

    GameObject _parent;
    Camera _camera;
    OnDelegateWithLong _clickDelegate;
    UIBattleFormation _formation;

    /// <summary>
    /// Indexed [x, y] with sizes taken from the config; stays null until Init, and GetBox and
    /// FindCell check for that.
    /// </summary>
    GameObject[,] _boxes;
    int _maxX;
    int _maxY;

    /// <summary>
    /// Set by OnHitDown and cleared on the next press or by CleanAll; it is not cleared by OnUp, so
    /// the last pressed unit stays chosen.
    /// </summary>
    FormatUnit _curUnit;
    /// <summary>
    /// Set only by OnDrag, so a press and release without movement counts as a tap and moves
    /// nothing.
    /// </summary>
    bool _dragging;
    /// <summary>
    /// Reset only by the own-generals Show, so the guide drag can be completed once per showing of
    /// the player's side.
    /// </summary>
    bool _guideDragDone;

    public void Init(GameObject parent, Camera camera, OnDelegateWithLong clickDelegate, UIBattleFormation formation)
    {
        _parent = parent;
        _camera = camera;
        _clickDelegate = clickDelegate;
        _formation = formation;

        Config cfg = Game.getGame()._config;
        _maxX = cfg._battleFormationMaxX;
        _maxY = cfg._battleFormationMaxY;
        // The boxes are empty objects used only as position anchors. For example, a 3 by 3 config
        // gives nine boxes, box_0_0 to box_2_2, each placed at the offset for its cell.
        _boxes = new GameObject[_maxX, _maxY];
        for (int x = 0; x < _maxX; ++x)
        {
            for (int y = 0; y < _maxY; ++y)
            {
                GameObject box = new GameObject("box_" + x + "_" + y);
                box.layer = _parent.layer;
                box.transform.parent = _parent.transform;
                box.transform.localPosition = Global.GetFormationOffset(new BattleFormation(x, y));
                box.transform.localRotation = Quaternion.identity;
                box.transform.localScale = Vector3.one;
                _boxes[x, y] = box;
            }
        }
    }

    public GameObject GetBox(int x, int y)
    {
        // Out-of-range cells and calls before Init give null, so PlaceUnit leaves a unit with bad
        // coordinates where its model already is.
        if (_boxes == null || x < 0 || y < 0 || x >= _maxX || y >= _maxY)
        {
            return null;
        }
        return _boxes[x, y];
    }

    public bool IsLoadFinish()
    {
        return true;
    }

    #region show
    public void CleanAll()
    {
        // Arrows are children of their models but are returned to the resource manager separately,
        // so both are handed back.
        foreach (FormatUnit unit in _unitList)
        {
            DestroyObject(unit._model);
            DestroyObject(unit._arrow);
        }
        _unitList.Clear();
        _curUnit = null;
        _dragging = false;
        if (_formation != null)
        {
            _formation.UpdateActiveMarkState(false, Vector3.zero);
        }
    }

    void DestroyObject(GameObject obj)
    {
        if (obj != null)
        {
            // The object is hidden first so it disappears at once, whatever the resource manager
            // does with it.
            obj.SetActive(false);
            PGResouceManage.Instance.DestroyRes(obj, 0);
        }
    }

    // the player's generals
    public void Show(List<MyFormationUnit> list)
    {
        CleanAll();
        _guideDragDone = false;
        foreach (MyFormationUnit mf in list)
        {
            // Entries without general info are skipped and get no model.
            if (mf._gInfo == null)
            {
                continue;
            }
            FormatUnit unit = new FormatUnit();
            unit._unitGid = mf._gId;
            unit._unitID = mf._gInfo._baseGeneralID;
            unit._gInfo = mf._gInfo;
            unit._formation = new BattleFormation(mf._posX, mf._posY);
            unit._rushType = mf._rushType;
            AddUnit(unit, mf._gInfo._baseGeneralInfo.ModelPath());
        }
    }

    // the stage's enemies
    public void Show(List<WSStageUnitInfo> list)
    {
        CleanAll();
        foreach (WSStageUnitInfo info in list)
        {
            // An enemy whose general prototype is not found is skipped. Enemies get no _gInfo, so
            // pressing them shows no suggestion and their arrow uses the default prefab.
            WSGeneralBaseInfo g = Game.getGame().GetGeneralProtype(info._generalID);
            if (g == null)
            {
                continue;
            }
            FormatUnit unit = new FormatUnit();
            unit._unitGid = info._id;
            unit._unitID = info._generalID;
            unit._formation = new BattleFormation(info._formation._x, info._formation._y);
            unit._rushType = info._teamType;
            AddUnit(unit, g.ModelPath());
        }
    }

    // the story guide: a unit of the given arms standing at pos
    public void ShowGuide(ArmyType armyType, Vector2 pos, TeamType teamType)
    {
        CleanAll();
        WSArmyInfo armyInfo = Game.getGame()._wsArmyInfoContainer.GetPrototype(armyType);
        if (armyInfo == null)
        {
            return;
        }
        FormatUnit unit = new FormatUnit();
        // The casts truncate, so a pos of (1.7, 2.0) puts the unit on cell (1, 2). The guide unit
        // keeps gid 0.
        unit._formation = new BattleFormation((int)pos.x, (int)pos.y);
        unit._rushType = teamType;
        AddUnit(unit, armyInfo.GetModelPath(armyInfo._armyModel, 1));
    }

    void AddUnit(FormatUnit unit, string modelPath)
    {
        GameObject model = PGResouceManage.Instance.InstantiateRes(modelPath, ".prefab", typeof(GameObject), true) as GameObject;
        // A failed load is logged and replaced with an empty object, so the unit is still listed
        // and can be placed and dragged.
        if (model == null)
        {
            Debug.LogError("load model fail : " + modelPath);
            model = new GameObject("model");
        }
        model.transform.parent = _parent.transform;
        model.transform.localRotation = Quaternion.identity;
        model.transform.localScale = Vector3.one;
        // Setting the layer on the whole model puts it on the parent's layer, the same as the
        // boxes.
        NGUITools.SetLayer(model, _parent.layer);
        model.SetActive(true);
        unit._model = model;
        _unitList.Add(unit);
        PlaceUnit(unit);
        UpdateArrow(unit);
    }

    void PlaceUnit(FormatUnit unit)
    {
        GameObject box = GetBox(unit._formation._x, unit._formation._y);
        if (box != null && unit._model != null)
        {
            unit._model.transform.position = box.transform.position;
        }
    }
    #endregion

    #region rush arrow
    public void UpdateArrow(long id, TeamType type)
    {
        // Only the first unit with a matching gid is changed; an unknown id changes nothing.
        foreach (FormatUnit unit in _unitList)
        {
            if (unit._unitGid == id)
            {
                unit._rushType = type;
                UpdateArrow(unit);
                break;
            }
        }
    }

    // charging units show the charge arrow, turned to the side they charge on
    void UpdateArrow(FormatUnit unit)
    {
        // Any old arrow is removed first, so calling this again with a new rush type never leaves
        // two arrows.
        DestroyObject(unit._arrow);
        unit._arrow = null;
        float angle;
        switch (unit._rushType)
        {
            case TeamType.frontAttack:
            case TeamType.advancedPike:
            case TeamType.advancedArcher:
                // Frontal and advanced types point straight ahead; leftAttack turns the arrow -45
                // degrees and rightAttack +45 about the model's up axis. Any other type returns
                // here and leaves no arrow.
                angle = 0f;
                break;
            case TeamType.leftAttack:
                angle = -45f;
                break;
            case TeamType.rightAttack:
                angle = 45f;
                break;
            default:
                return;
        }
        string path = "/package_Effects_tuji/Prefab/qiangbingtuji";
        // Own generals of the QI army type use the second prefab; every other unit, and every
        // enemy, uses the first.
        if (unit._gInfo != null && unit._gInfo._baseGeneralInfo._armyType == ArmyType.ARMY_TYPE_QI)
        {
            path = "/package_Effects_tuji/Prefab/tuji";
        }
        GameObject arrow = PGResouceManage.Instance.InstantiateRes(path, ".prefab", typeof(GameObject), true) as GameObject;
        if (arrow == null)
        {
            return;
        }
        // The arrow is parented to the model so it moves with it while dragging.
        arrow.transform.parent = unit._model.transform;
        arrow.transform.localPosition = Vector3.zero;
        arrow.transform.localEulerAngles = new Vector3(0, angle, 0);
        arrow.transform.localScale = Vector3.one;
        NGUITools.SetLayer(arrow, unit._model.layer);
        arrow.SetActive(true);
        unit._arrow = arrow;
    }
    #endregion

    #region finger
    Vector3 ScreenToGround(Vector2 screenPos)
    {
        // The ground is the horizontal plane through the parent, so screen points land at the
        // grid's height.
        Plane plane = new Plane(Vector3.up, _parent.transform.position);
        return WSTools.ScreenPointToWorldPointOnPlane(screenPos, plane, _camera);
    }

    // the cell nearest to a world point, if the point is on the grid
    bool FindCell(Vector3 worldPos, out int cellX, out int cellY)
    {
        cellX = -1;
        cellY = -1;
        if (_boxes == null)
        {
            return false;
        }
        float cell = CellSize();
        // The starting limit is half a squared cell size, so only points within about 0.707 of a
        // cell of a box centre count. With a cell size of 2, best starts at 2, a radius of about
        // 1.41. Only x and z are compared, and on an exact tie the later box wins because of the
        // <=.
        float best = cell * cell * 0.5f;
        for (int x = 0; x < _maxX; ++x)
        {
            for (int y = 0; y < _maxY; ++y)
            {
                Vector3 p = _boxes[x, y].transform.position;
                float d = (p.x - worldPos.x) * (p.x - worldPos.x) + (p.z - worldPos.z) * (p.z - worldPos.z);
                if (d <= best)
                {
                    best = d;
                    cellX = x;
                    cellY = y;
                }
            }
        }
        return cellX >= 0;
    }

    float CellSize()
    {
        // This assumes even spacing: the distance between neighbours along x, or along y for a
        // single column, is taken as the cell size. A single cell falls back to 1.
        if (_maxX > 1)
        {
            return Vector3.Distance(_boxes[0, 0].transform.position, _boxes[1, 0].transform.position);
        }
        if (_maxY > 1)
        {
            return Vector3.Distance(_boxes[0, 0].transform.position, _boxes[0, 1].transform.position);
        }
        return 1f;
    }

    FormatUnit FindUnitAt(int x, int y)
    {
        foreach (FormatUnit unit in _unitList)
        {
            if (unit._formation._x == x && unit._formation._y == y)
            {
                return unit;
            }
        }
        return null;
    }

    bool InDragGuide()
    {
        // The guide is active while the page holds drag-guide info and this side has not yet
        // completed it.
        return _formation != null && _formation._guideDragInfo != null && !_guideDragDone;
    }

    public void OnHitDown(Vector2 screenPos)
    {
        // Each press first drops the previous choice, so a press off the grid or on an empty cell
        // leaves nothing chosen.
        _dragging = false;
        _curUnit = null;
        int x, y;
        if (!FindCell(ScreenToGround(screenPos), out x, out y))
        {
            return;
        }
        FormatUnit unit = FindUnitAt(x, y);
        if (unit == null)
        {
            return;
        }
        // During the guide, every unit except the target ignores presses.
        if (InDragGuide() && unit != _formation._guideDragInfo._targetUnit)
        {
            return;
        }
        _curUnit = unit;
        if (_formation != null)
        {
            _formation.UpdateActiveMarkState(true, unit._model.transform.position);
            // The suggestion is only shown for the player's generals, which are the only units
            // with general info.
            if (unit._gInfo != null)
            {
                _formation.SetSuggest(unit);
                _formation.SetSuggestActive(true);
            }
        }
        if (_clickDelegate != null)
        {
            // The delegate receives the unit's gid, which is 0 for the guide unit.
            _clickDelegate(unit._unitGid);
        }
    }

    public void OnDrag(Vector3 worldPos)
    {
        if (_curUnit == null || _curUnit._model == null)
        {
            return;
        }
        _dragging = true;
        Vector3 p = _curUnit._model.transform.position;
        // The model keeps its height and follows only in x and z; the caller supplies the world
        // point.
        _curUnit._model.transform.position = new Vector3(worldPos.x, p.y, worldPos.z);
        if (_formation != null)
        {
            _formation.UpdateActiveMarkState(true, _curUnit._model.transform.position);
        }
    }

    public void OnUp(Vector2 screenPos)
    {
        if (_formation != null)
        {
            // The suggestion is hidden on every release, tap or drag.
            _formation.SetSuggestActive(false);
        }
        if (!_dragging || _curUnit == null)
        {
            _dragging = false;
            return;
        }
        _dragging = false;
        FormatUnit unit = _curUnit;
        int x, y;
        // The drop cell is found from where the model now stands, not from the finger's screen
        // position.
        bool onGrid = FindCell(unit._model.transform.position, out x, out y);
        if (onGrid && InDragGuide())
        {
            Vector2 target = _formation._guideDragInfo._targetPos;
            // During the guide, any cell other than the target counts as off the grid, so the unit
            // snaps back.
            onGrid = x == (int)target.x && y == (int)target.y;
        }
        if (onGrid)
        {
            FormatUnit other = FindUnitAt(x, y);
            if (other != null && other != unit)
            {
                // Swap: the unit already on the drop cell takes the dragged unit's old cell before
                // the dragged unit's own cell is overwritten. This order matters, because the old
                // cell is read from the dragged unit.
                other._formation = new BattleFormation(unit._formation._x, unit._formation._y);
                PlaceUnit(other);
            }
            unit._formation = new BattleFormation(x, y);
        }
        // Off the grid the formation is unchanged, so this puts the model back on its old cell.
        PlaceUnit(unit);
        if (_formation != null)
        {
            _formation.UpdateActiveMarkState(true, unit._model.transform.position);
        }
        if (onGrid && InDragGuide())
        {
            // Marked done before the team-type guide starts, so a later drop cannot start it a
            // second time.
            _guideDragDone = true;
            _formation.StartTeamTypeGuide();
        }
    }
    #endregion
}
