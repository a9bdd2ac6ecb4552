using UnityEngine;

// What a general was doing when the battle last told the server its units' states;
// the battle compares against it to send only the units that changed.
public class GeneralLastState
{
    public long _id;
    public ixteTro.UnitStatus _status;
    public GeneralManage _target;
    public Vector3 _forward;
}
