/*
 * Popup showing the player who holds a mine hole. Init stores the hole and callback and sends a
 * check request for the hole's id. The reply comes back later through OnReceiveEvent, which on
 * success fills the name, level, power, icon, guard count and one square per officer. Attack
 * checks the player's state, runs the callback and closes the popup with a reversed scale tween.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIMineHoleAttacker : MonoBehaviour
{
	public UILabel _labelName;
	public UILabel _labelLevel;
	public UILabel _labelPower;
	public UISprite _icon;
	public UILabel _labelGuard;
	public List<UISquareItem> _suqares = new List<UISquareItem> ();

	OnDelegateWithNoArgs _delegate;
	public TweenScale _tweenScale;

	public void Close ()
	{
		StartCoroutine (CloseViewDelay (0));
	}

	/// <summary>
	/// Plays the tween backwards and waits 0.3 s so the shrink is visible before the object is
	/// destroyed.
	/// </summary>
	IEnumerator CloseViewDelay (int btIndex)
	{
		_tweenScale.Play (false);
		yield return new WaitForSeconds (0.3f);

		PGResouceManage.Instance.DestroyRes (gameObject, 0.0f);
	}

	public void OnScaleAniFinished (Transform target)
	{
		if (target == null) {
			return;
		}
		if (target.transform.localScale.x > 0.8) {
			
		}
	}

	PGWorldMineHole _worldMineHole;

	public void Init (PGWorldMineHole hole, OnDelegateWithNoArgs del)
	{
		_worldMineHole = hole;
		_delegate = del;
		// The reply only reaches this popup while it is enabled, because the receive handler is
		// registered in OnEnable.
		Game.getGame ().SendRequestCheckMineHole (_worldMineHole._holeStateInfo.id);
	}

	public void Attack ()
	{
		PlayerInfo pInfo = Game.getGame ()._playerInfo;
		if (!pInfo._worldMine.CheckPlayerState ()) {
			return;
		}
		if (_delegate != null) {
			_delegate ();
		}

		Close ();
	}

	/// <summary>
	/// Adding the handler in OnEnable and removing it in OnDisable stops it from firing after the
	/// popup is disabled or destroyed.
	/// </summary>
	public void OnEnable ()
	{
		Game.getGame ().AddReceiveDelegate (OnReceiveEvent);
	}

	public void OnDisable ()
	{
		Game.getGame ().RemoveReceiveDelegate (OnReceiveEvent);
	}

	public void OnReceiveEvent (int cmd, byte[] data)
	{
		CMD c = (CMD)cmd;
		switch (c) {
		case CMD.MINE_HOLE_CHECK:
			ixteTro.MineHoleInfoResponse hole = ProtoBuf.Serializer.Deserialize<ixteTro.MineHoleInfoResponse> (Game.BytesToStream (data));
			Game.DebugPort (CMD.MINE_HOLE_CHECK, hole);
			if (hole.messageResponse.state == 0) {
				_labelName.text = hole.occupier.roleName;
				_labelLevel.text = Language.Get ("等级:{0}", hole.occupier.roleLevel);
				_labelPower.text = Language.Get ("战力:{0}", hole.power);
				_icon.spriteName = Game.getGame ().GetIconNameWithIconId (hole.occupier.roleIcon);
				_labelGuard.text = Language.Get ("守卫数量:{0}", hole.guards.Count);
				// Squares past the officer count are hidden, and officers past the square count
				// are not shown. For example, 5 squares and 3 officers fill squares 0–2 and hide
				// squares 3–4.
				for (int i = 0; i < _suqares.Count; i++) {
					UISquareItem square = _suqares [i];
					if (hole.officerInfos.Count > i) {
						NGUITools.SetActive (square.gameObject, true);
						var info = hole.officerInfos [i];
						square._background.spriteName = Global.GetIconBackground (info.qLevel);
						square._frame.spriteName = Global.GetIconFrame (info.qLevel);
						square._icon.spriteName = Game.getGame ().GetIconNameWithIconId (info.dataId);
					} else {
						NGUITools.SetActive (square.gameObject, false);
					}
				}
			} else {
				// A non-zero state shows the server's message in a modal and leaves the labels
				// unchanged.
				WSMessageDlg.DoModal (hole.messageResponse.msg, true);
			}
			break;
		default:
			break;
		}
	}
}
