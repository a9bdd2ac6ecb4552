// A cell of the battle formation grid: column _x, row _y.
public class BattleFormation
{
    public int _x;
    public int _y;

    public BattleFormation(int x, int y)
    {
        _x = x;
        _y = y;
    }
}
