/*
 * One row in the red-packet list. It shows the sender's name, a countdown, and an opened or
 * unopened icon with a "new" marker. Clicking it calls the list's callback with the highlight
 * object, then sends a detail request with the packet's role id and packet id.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using ixteTro;

public class UI_Fief_RedPacket_Cell : OWTableViewCell {
	public UILabel _name;
	public UILabel _tiemr;
	public UISprite _icon;
	public UISprite _back;
	public GameObject _new;
	private ixteTro.RedPacketInfo _redPacketInfo;
	private OnDelegateWithGO _callBack;

	public void Init (ixteTro.RedPacketInfo info, OnDelegateWithGO callBack) {
		_callBack = callBack;
		_redPacketInfo = info;
		_name.text = info.name;
		_tiemr.text = WSTools.GetTimeStr (_redPacketInfo.timer);
		if (info.isRob) {
			_icon.spriteName = "hongbaokai";
			NGUITools.SetActive(_new, false);
		} else {
			_icon.spriteName = "hongbaoguan";
			NGUITools.SetActive(_new, true);
		}
		WSUITools.GetOrAddUIButtonMessage (gameObject, gameObject, "Click");
		// Timer runs immediately and then every 60 seconds. A timer of 5 shows 4 at once, reaches
		// 0 after four more ticks, and then the repeat is cancelled.
		InvokeRepeating ("Timer", 0f, 60f);
	}

	private void Click()
	{
		// The list callback runs before the request is sent, and it receives the row's back sprite
		// object.
		_callBack (_back.gameObject);
		CheckRedPacketDetailRequest request = new CheckRedPacketDetailRequest ();
		request.roleId = _redPacketInfo.roleId;
		request.redPacketID = _redPacketInfo.redPacketID;
		MemoryStream stream = new MemoryStream ();
		Serializer.Serialize (stream, request);
		// Rewound after serialization so Send reads the whole message.
		stream.Seek (0, SeekOrigin.Begin);
		Game.getGame ().Send (7012, stream);
	}

	private void Timer()
	{
		_redPacketInfo.timer--;
		if (_redPacketInfo.timer <= 0) {
			CancelInvoke("Timer");
		}
		_tiemr.text = WSTools.GetTimeStr (_redPacketInfo.timer);
	}
}
