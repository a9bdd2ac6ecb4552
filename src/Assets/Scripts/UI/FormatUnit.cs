using UnityEngine;

// A model standing on the formation grid (own or enemy).
public class FormatUnit
{
    public long _unitGid;          // the general's id (own) or the stage unit id (enemy)
    public int _unitID;            // the general's data id
    public GeneralInfo _gInfo;     // own generals only
    public BattleFormation _formation;
    public ixteTro.TeamType _rushType;
    public GameObject _model;
    public GameObject _arrow;      // shows the rush type
}
