using UnityEngine;

/// <summary>
/// Kept across scenes: pumps Game.UpdateGame every frame (received messages and socket status are handled there)
/// and sends the heartbeats: Game.HeartBeat to the game server after login (server time, day change),
/// and the sky ladder heartbeat to the center server while a realtime PvP match is on.
/// </summary>
public class GameDontDestroy : MonoBehaviour
{
    // seconds between two heartbeats; below a minute, so the midnight check of the answer is not missed
    public const float HEART_BEAT_INTERVAL = 30f;
    public const float SKY_LADDER_HEART_BEAT_INTERVAL = 5f;

    private static GameDontDestroy _instance;

    private bool _heartBeat = false;
    private float _nextHeartBeatTime = 0f;

    private bool _skyLadderHeartBeat = false;
    private float _nextSkyLadderHeartBeatTime = 0f;

    public static GameDontDestroy Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(GameDontDestroy)) as GameDontDestroy;
                if (_instance == null)
                {
                    GameObject go = new GameObject("GameDontDestroy");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<GameDontDestroy>();
                }
            }
            return _instance;
        }
    }

    public void Init()
    {
        _heartBeat = false;
        _skyLadderHeartBeat = false;
    }

    public void startHeartBeat()
    {
        _heartBeat = true;
        _nextHeartBeatTime = 0f;
    }

    public void StartSkyLadderHeartBeat()
    {
        _skyLadderHeartBeat = true;
        _nextSkyLadderHeartBeatTime = 0f;
    }

    public void EndSkyLadderHeartBeat()
    {
        _skyLadderHeartBeat = false;
    }

    void Update()
    {
        Game game = Game.getGame();
        game.UpdateGame();

        float now = Time.realtimeSinceStartup;
        if (_heartBeat && now >= _nextHeartBeatTime && game.SocketConnect == SocketConnectStatus.SOCKET_CONNECT_SUCCESS)
        {
            _nextHeartBeatTime = now + HEART_BEAT_INTERVAL;
            game.HeartBeat();
        }

        if (_skyLadderHeartBeat && now >= _nextSkyLadderHeartBeatTime)
        {
            _nextSkyLadderHeartBeatTime = now + SKY_LADDER_HEART_BEAT_INTERVAL;
            game.SendSkyLadderHeartBeat();
        }
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
