using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The formation drag guide: its config row, the free cells a unit may go to, and the unit and
/// cell the guide points at.
/// </summary>
public class PGGuideDragInfo
{
    public WSGuideFormationDragInfo _baseInfo;
    public List<Vector2> _emptyPos = new List<Vector2>();
    public FormatUnit _targetUnit;
    public Vector2 _targetPos;
}
