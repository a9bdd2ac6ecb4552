/*
 * Shows the result of a fief harvest and lets the player share it. Init fills the seed's name and
 * sprites and the yield, which is the seed result raised by the fief's add percent and truncated.
 * It also sets the gain and share values from the server response. ClickShare serializes an empty
 * share request with protobuf, sends it, and closes with a scale-out tween before destroying the
 * panel.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class UI_Fief_Share_Panel:MonoBehaviour
{
	public TweenScale _tweenScale;
	public UILabel _name;
	public UILabel _yield;
	public UILabel _earning;
	public UILabel _share;

	public UISprite _frame;
	public UISprite _back;
	public UISprite _icon;
	public UISprite[] _spIcon;

	public void Init(ixteTro.CityGainResponse info,PGFiefItem curGainFief)
	{
		WSSeedInfo info_seed = curGainFief.SeedInfo;
		_name.text = info_seed._name;
		_yield.text = string.Empty + (int)(info_seed._result * (1.0f + curGainFief._baseInfo._addPercent*1.0f / 100.0f));
		_icon.spriteName = info_seed._icon;
		_back.spriteName = info_seed._background;
		_frame.spriteName = info_seed._frame;

		for (int index = 0; index < _spIcon.Length; index++) 
		{
			_spIcon[index].spriteName = info_seed._resultSpriteName;
		}
		_earning.text = info.gainValue.ToString();
		_share.text = info.shareValue.ToString();
	}

	// 分享
	public void ClickShare()
	{
		ixteTro.CityShareRequest city = new ixteTro.CityShareRequest();
		Stream tream = new MemoryStream();
		ProtoBuf.Serializer.Serialize<ixteTro.CityShareRequest>(tream,city);
		// The stream is rewound so Send reads the serialized bytes from the start.
		tream.Seek(0,SeekOrigin.Begin);
		Game.getGame().Send(PacketType.CS_CityShareRequest,tream);
		Close();
	}

	public void Close()
	{
		StartCoroutine(CloseViewDelay());
	}

	IEnumerator CloseViewDelay()
	{
		_tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);
		Destroy(gameObject);
	}


}
