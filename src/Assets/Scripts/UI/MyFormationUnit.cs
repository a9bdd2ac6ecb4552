// One of the player's generals as placed on the formation page.
public class MyFormationUnit
{
    public long _gId;
    public GeneralInfo _gInfo;
    public int _posX;
    public int _posY;
    public ixteTro.TeamType _rushType;
    // explore keeps hp and morale between fights; the page shows them under the model
    public bool _showHpMorale = false;
    public float _hpPercent = 1f;
    public float _moralePercent = 0f;
}
