/*
 * Pings the game's current server address about every two seconds and shows the round-trip time as
 * a bar of signal sprites. Awake starts the timer, RepeatPing starts a new Ping only after the
 * last one is done, and UpdateState sorts the time into one of four bands. The band is stored in
 * _curPingType so the sprites are repainted only when the band changes.
 */
using UnityEngine;

// 显示玩家网络状态 
public class ShowPing : MonoBehaviour {
	
	public UILabel _text;
	public UILabel _txtping;
	public UISprite[] _sprite;
	
	private Ping _ping;
	private PingType _curPingType;
	
	private Color _green = new Color(0,1,0,1);
	private Color _green2 = new Color(0.8f,1,0,1);
	private Color _yellow = new Color(1,1,0,1);
	private Color _red = new Color(1,0,0,1);
	private Color _black = new Color(0.01f,0.01f,0.01f,1);
	
	public enum PingType
	{
		p1,
		p2,
		p3,
		p4
	}
	
	void Awake()
	{
		_txtping.text = string.Empty;
		
		// The first call comes at once; after that RepeatPing runs every 2 seconds. A ping still
		// running at a tick is left alone until a later tick.
		InvokeRepeating("RepeatPing", (float)0, (float)2);
	}
	
	/// <summary>
	/// 重复ping.
	/// </summary>
	private void RepeatPing()
	{
		if(_ping == null)
		{
			NewPing();
		}
		else
		{
			// 完成
			if(_ping.isDone)
			{
				// 更新状态
				UpdateState();
				// 创建新的ping
				NewPing();
			}			
		}
	}
	
	/// <summary>
	/// 创建
	/// </summary>
	private void NewPing()
	{
		// With no address set, _ping stays null, so the next tick tries again.
		if(!string.IsNullOrEmpty(Game.getGame()._curIpAddress))
		{
			_ping = new Ping(Game.getGame()._curIpAddress);
		}
	}
	
	/// <summary>
	/// 更新状态
	/// </summary>
	private void UpdateState()
	{		
		if(Global.TEST_VERSION)
		{
			_txtping.text = _ping.time.ToString();
		}
		
		// A time of -1 means no reply and shows the same single red bar as a time over 400.
		if(_ping.time == -1)		// 丢包
		{
			if(_curPingType == PingType.p4)
				return;
			ShowRed();
		}
		else if(_ping.time <= 100)
		{
			if(_curPingType == PingType.p1)
				return;
			ShowGreen();
		}
		else if(_ping.time <= 200)
		{
			if(_curPingType == PingType.p2)
				return;
			ShowGreen2();
		}
		else if(_ping.time <= 400)
		{
			if(_curPingType == PingType.p3)
				return;
			ShowYello();
		}
		else
		{
			if(_curPingType == PingType.p4)
				return;
			ShowRed();
		}	
	}
	
	/// <summary>
	/// 显示4格
	/// </summary>
	void ShowGreen()
	{
		_curPingType = PingType.p1;
		for(int i = 0; i < _sprite.Length; i++)
		{
			_sprite[i].color = _green;			
		}
	}
	
	void ShowGreen2()
	{
		_curPingType = PingType.p2;
		for(int i = 0; i < _sprite.Length; i++)
		{
			if(i < 3)
				_sprite[i].color = _green2;
			else
				_sprite[i].color = _black;
		}
	}
	
	/// <summary>
	/// 显示黄色2格
	/// </summary>
	void ShowYello()
	{
		_curPingType = PingType.p3;
		for(int i = 0; i < _sprite.Length; i++)
		{
			if(i < 2)
				_sprite[i].color = _yellow;			
			else
				_sprite[i].color = _black;
		}
	}
	
	/// <summary>
	/// 显示红色1格
	/// </summary>
	void ShowRed()
	{
		_curPingType = PingType.p4;
		for(int i = 0; i < _sprite.Length; i++)
		{
			if(i < 1)
				_sprite[i].color = _red;
			else
				_sprite[i].color = _black;
		}
	}
}
