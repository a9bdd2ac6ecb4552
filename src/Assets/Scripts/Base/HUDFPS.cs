/*
 * Shows a frame-rate label near the bottom-left corner, recomputed from the frames counted over
 * spans of real time longer than updateInterval. Instance finds an existing HUDFPS, or creates one
 * on a new object that is kept across scene loads.
 */
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
	public float updateInterval = 0.5f;

	public float updatePingInterval = 0.5f;
	
	private static HUDFPS _instance = null;
	public static HUDFPS Instance
	{
		get
		{
			if(null == _instance)
			{
				_instance = FindObjectOfType(typeof(HUDFPS)) as HUDFPS;
				if(null == _instance)
				{
					GameObject obj = new GameObject("HUDFPS");					
					DontDestroyOnLoad(obj);
					_instance = obj.AddComponent<HUDFPS>();
				}
			}

			return _instance;
		}
	}
	
	private float _lastTime = 0;
	private float _checkTime = 0;
	private float _nFrames = 0;
	private float _pingValue = 0;
	private Ping _ping;

	private float test_ups;
	
	public void Init()
	{
		DontDestroyOnLoad(this.gameObject);
		this._lastTime = Time.realtimeSinceStartup;
		this._checkTime = _lastTime + this.updateInterval;
		this._nFrames = 0;
	}
	
	void Update()
	{
		this._nFrames++;
		
		float timeNow = Time.realtimeSinceStartup;
		float deltaTime = timeNow - this._lastTime;
		
		// The rate is frames over elapsed real time; for example, 31 frames in 0.52 s gives about
		// 59.6. realtimeSinceStartup is not affected by time scale.
		if (deltaTime > updateInterval)
        {
            float fps = 1.0f / deltaTime;
            float ups = _nFrames / deltaTime;
			this.test_ups = ups;
			
            this._lastTime = timeNow;
            this._nFrames = 0;
        }
	}

	void OnGUI()
	{
		GUI.Label(new Rect(10, Screen.height-50, 200, 200), string.Format("{0:F2} FPS ", this.test_ups));
	}

	/// <summary>
	/// Keeps one Ping to the current server address in flight: the first call only starts it, and
	/// later calls record its time once it is done and start a new one.
	/// </summary>
	private void UpdateGamePing()
	{
		if(null == _ping)
		{
			if(!string.IsNullOrEmpty(Game.getGame()._curIpAddress))
			{
				_ping = new Ping(Game.getGame()._curIpAddress);
			}

			return;
		}
		
		if(_ping.isDone)
		{
			_pingValue = _ping.time;
			if(!string.IsNullOrEmpty(Game.getGame()._curIpAddress))
			{
				_ping = new Ping(Game.getGame()._curIpAddress);
			}
		}
	}
}
