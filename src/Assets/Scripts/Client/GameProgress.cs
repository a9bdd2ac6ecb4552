/// <summary>
/// Which way the game is being entered (after login, reconnection, back from a battle ...) and the share
/// of the loading bar each loading step takes on that way.
/// </summary>
public static class GameProgress
{
    public enum GameProgressType
    {
        Game_Progress_Default,          // login after the first battle: the city
        Game_Progress_Frist,            // login before the first battle is done: the first battle
        Game_Progress_Logout,           // login again after a logout
        Game_Progress_Reconnection,     // reconnected outside the city
        Game_Progress_ReconnectionRPG,  // reconnected in the city
        Game_Progress_RPG,              // from a battle back to the city
    }

    public enum GameProgressStep
    {
        Step_static_data,
        Step_dynamic_data,
        Step_battel,
        Step_rpg_res,
    }

    private static GameProgressType _type = GameProgressType.Game_Progress_Default;

    public static void SetType(GameProgressType type)
    {
        _type = type;
    }

    public static new GameProgressType GetType()
    {
        return _type;
    }

    /// <summary>
    /// Share (0..1) of the whole loading bar that a step fills.
    /// After a login: static data, dynamic data, then the scene. From a battle to the city: only the city.
    /// </summary>
    public static float GetStep(GameProgressStep step)
    {
        if (_type == GameProgressType.Game_Progress_RPG)
        {
            return step == GameProgressStep.Step_rpg_res ? 1.0f : 0.0f;
        }
        switch (step)
        {
            case GameProgressStep.Step_static_data:
                return 0.3f;
            case GameProgressStep.Step_dynamic_data:
                return 0.3f;
            default:
                return 0.4f;
        }
    }
}
