/*
 * Popup for a held mine hole, driven by server replies. Init sends a check request. On a
 * successful MINE_HOLE_CHECK reply, OnReceiveEvent shows the holder, works out whether the local
 * role is the holder, a guard or neither, sets each guard slot's label and callback, computes the
 * expected output and starts a once-per-second UpdateTime. The hire, fire and leave actions each
 * send a protobuf request. Successful hire or fire replies send a new check request, which
 * rebuilds the slots. A successful leave refreshes money and the force item count, then closes.
 * UpdateTime recomputes points and income, and turns the leave button into a close button once the
 * hole's time is up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIMineHoleOccupier : MonoBehaviour
{
	public UILabel _labelName;
	public UISprite _icon;
	public UILabel _labelPoint;
	public UILabel _labelTotalOutput;
	public UILabel _labelOutput;
	public UILabel _labelIncome;
	public UISquareItem _incomeIcon;
	public List<UIMineHoleGuard> _suqares = new List<UIMineHoleGuard> ();
	public GameObject _btnLeave;
	/// <summary>
	/// Guard count from the last check reply; GuardHire refuses locally once it reaches 2.
	/// </summary>
	int _guardCount;
	public TweenScale _tweenScale;

	public void Close ()
	{
		StartCoroutine (CloseViewDelay (0));
	}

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
	/// <summary>
	/// True only when the local role is among the guards and is not the holder; it selects the
	/// guard output and guard start time.
	/// </summary>
	bool _isGuard;
	/// <summary>
	/// Start times from the check reply: the holder's time and the local guard's time. UpdateTime
	/// subtracts them from getTimeTag.
	/// </summary>
	long _occupyLast;
	long _guardLast;
	/// <summary>
	/// General id from the reply, used for the income icon when the mineral is Chip.
	/// </summary>
	int _generalDataId;

	public void Init (PGWorldMineHole hole)
	{
		_worldMineHole = hole;
		Game.getGame ().SendRequestCheckMineHole (_worldMineHole._holeStateInfo.id);
		// The button's visibility is set later, from the reply, according to whether the local
		// role is the holder.
		WSUITools.GetOrAddUIButtonMessage (_btnLeave, gameObject, "Leave");
	}

	/// <summary>
	/// Shows a confirmation, then posts to the society chat channel a message whose markup wraps
	/// the text in a mine_guard url carrying this hole's id.
	/// </summary>
	void Invit (long roleId)
	{
		WSMessageDlg.DoModal (Language.Get ("邀请已发送至军团聊天频道"), true);
		string str = Language.Get ("速度来人帮我守矿");
		string link = string.Format ("[url=mine_guard:{0}][u][DEAE2E]{1}[-][/u][/url]", _worldMineHole._holeStateInfo.id, str);
		ChatManage.Instance.SendChat (ixteTro.ChatChannelType.Society, link, ixteTro.PublicChatType.FunChat, false);
	}

	void GuardHire (long roleId)
	{
		PlayerInfo pInfo = Game.getGame ()._playerInfo;
		if (!pInfo._worldMine.CheckPlayerState ()) {
			return;
		}

		// Uses the count from the latest reply; a server rejection of the hire is shown by the
		// MINE_HOLE_GUARD_HIRE case.
		if (_guardCount >= 2) {
			WSMessageDlg.DoModal (Language.Get ("守卫已经满了"), true);
			return;
		}

		SendRequestMineHoleHireGuard (_worldMineHole._holeStateInfo.id);
	}

	/// <summary>
	/// One request covers both the holder removing a guard and a guard removing itself; roleId says
	/// who leaves.
	/// </summary>
	void GuardFire (long roleId)//踢&&离开
	{
		SendRequestMineHoleFireGuard (_worldMineHole._holeStateInfo.id, roleId);
	}

	void Leave ()
	{
		PlayerInfo pInfo = Game.getGame ()._playerInfo;
		// The force item count picks the prompt: one item is consumed if any remain, otherwise
		// diamonds are spent.
		int count = pInfo.GetItemCount (Game.getGame ()._config.forceItemId); 
		WSItemSharedContainer wcc = Game.getGame ()._wsItemSharedContainer;
		WSItemShared item = wcc.GetPrototype (Game.getGame ()._config.forceItemId);
		if (count > 0) {
			string content = Language.Get ("离开将会消耗1个{0},背包一共还有{1}个,是否直接离开?", item._name, count);
			// userData 100 tags this prompt, so MessageBoxCallback acts only on it.
			WSMessageBox.DoModal (MessageBoxCallback, 100, Language.Get ("提示"), content, Language.Get ("确定"), Language.Get ("取消"), false);
		} else {
			// Default diamond cost, used when the params table has no MineHoleLeaveCost entry.
			int costVip = 100;
			WSParamsInfoContainer wpc = Game.getGame ()._wsParamsInfoContainer;
			WSParamsInfo info = wpc.GetPrototypeWithIDType (WSParamsInfo.IDType.MineHoleLeaveCost);
			if (info != null) {
				costVip = info._value;
			}
			string content = Language.Get ("没有足够的{0},离开将会花费{1}钻石,是否直接离开?", item._name, costVip);
			WSMessageBox.DoModal (MessageBoxCallback, 100, Language.Get ("提示"), content, Language.Get ("确定"), Language.Get ("取消"), false);
		}
	}

	void MessageBoxCallback (int userData, int btIndex)
	{
		// Only button index 1 sends the leave request; any other button simply dismisses the
		// prompt.
		if (userData == 100 && btIndex == 1) {
			SendRequestMineHoleLeave (_worldMineHole._holeStateInfo.id);
		}
	}

	public void SendRequestMineHoleHireGuard (int holeId)
	{
		ixteTro.MineHoleHireGuardRequest req = new ixteTro.MineHoleHireGuardRequest ();
		req.id = holeId;
		System.IO.Stream stream = new System.IO.MemoryStream ();
		ProtoBuf.Serializer.Serialize (stream, req);
		// Rewinds the stream after serializing so Send reads the message from its start.
		stream.Seek (0, System.IO.SeekOrigin.Begin);
		Game.getGame ().Send (27013, stream, true);
	}

	public void SendRequestMineHoleFireGuard (int holeId, long roleId)
	{
		ixteTro.MineHoleFireGuardRequest req = new ixteTro.MineHoleFireGuardRequest ();
		req.id = holeId;
		req.roleId = roleId;
		System.IO.Stream stream = new System.IO.MemoryStream ();
		ProtoBuf.Serializer.Serialize (stream, req);
		stream.Seek (0, System.IO.SeekOrigin.Begin);
		Game.getGame ().Send (27014, stream, true);
	}

	public void SendRequestMineHoleLeave (int holeId)
	{
		ixteTro.MineHoleLeaveRequest req = new ixteTro.MineHoleLeaveRequest ();
		req.id = holeId;
		System.IO.Stream stream = new System.IO.MemoryStream ();
		ProtoBuf.Serializer.Serialize (stream, req);
		stream.Seek (0, System.IO.SeekOrigin.Begin);
		Game.getGame ().Send (27015, stream, true);
	}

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
				_icon.spriteName = Game.getGame ().GetIconNameWithIconId (hole.occupier.roleIcon);
				_guardCount = hole.guards.Count;
				_generalDataId = hole.generalDataId;
				_occupyLast = hole.last;
				_isGuard = false;
				// Decides the slot setup below, and shows the leave button only to the holder.
				bool isPlayerSelf = (Game.getGame ()._roleID == hole.occupier.roleId);
				NGUITools.SetActive (_btnLeave, isPlayerSelf);
				// A filled slot shows the guard; the holder gets a remove button, the local guard
				// gets a leave button (which also sets _isGuard), and anyone else gets a hire
				// button.
				for (int i = 0; i < _suqares.Count; i++) {
					UIMineHoleGuard square = _suqares [i];
					if (hole.guards.Count > i) {
						var guard = hole.guards [i];
						square.Init (guard);
						if (isPlayerSelf) {
							square._btnLabel.text = Language.Get ("踢出");
							square.SetDelelgate (GuardFire, guard.guard.roleId);
						} else {
							if (Game.getGame ()._roleID == guard.guard.roleId) {
								_isGuard = true;
								_guardLast = guard.last;
								square._btnLabel.text = Language.Get ("离开");
								square.SetDelelgate (GuardFire, guard.guard.roleId);
							} else {
								square._btnLabel.text = Language.Get ("守卫");
                                square.SetDelelgate(GuardHire, 0);
							}
						}
					} else {
						square.Init (null);
						// Empty slots are usable only on Rare holes, where the holder can invite
						// and others can hire. On other holes, SetGrey is called with true and no
						// callback is set.
						if (_worldMineHole._holeTypeInfo._mineQuality == MineQuality.Rare) {
							if (isPlayerSelf) {
								square._btnLabel.text = Language.Get ("邀请");
								square.SetDelelgate (Invit, hole.id);
							} else {
								square._btnLabel.text = Language.Get ("守卫");
								square.SetDelelgate (GuardHire, hole.id);
							}
							NGUITools.SetGrey (square._btn, false, true);
						} else {
							square._btnLabel.text = Language.Get ("守卫");
							NGUITools.SetGrey (square._btn, true, true);
						}
					}
				}

				// Elapsed time runs from the hole's stored last to the reply's holder or guard
				// time, giving the minutes left. For example, _last 120 and 3,600,000 ms give 3600
				// s, then 60 min, then dis 60.
				long timetag = 0;
				Vector2 vg = Vector2.zero;
				if (_isGuard) {
					vg = _worldMineHole._holeTypeInfo.guardOutput;
					timetag = _guardLast - _worldMineHole._holeStateInfo.last;
				} else {
					vg = _worldMineHole._holeTypeInfo._output;
					timetag = _occupyLast - _worldMineHole._holeStateInfo.last;
				}
				_labelOutput.text = Language.Get ("{0}个/{1}分钟", vg.y, vg.x);
				long sec = timetag / 1000;
				int dis = (int)sec / 60;
				dis = _worldMineHole._holeTypeInfo._last - dis;
				PlayerInfo pInfo = Game.getGame ()._playerInfo;
				int total = pInfo._worldMine.CalculateOutPut (dis, vg);
				_labelTotalOutput.text = total.ToString ();

				// Cancels before restarting so repeated check replies do not stack timers.
				CancelInvoke ("UpdateTime");
				InvokeRepeating ("UpdateTime", 0, 1.0f);
			} else {
				WSMessageDlg.DoModal (hole.messageResponse.msg, true);
			}
			break;
		case CMD.MINE_HOLE_GUARD_HIRE:
			ixteTro.MineHoleHireGuardResponse hire = ProtoBuf.Serializer.Deserialize<ixteTro.MineHoleHireGuardResponse> (Game.BytesToStream (data));
			Game.DebugPort (CMD.MINE_HOLE_GUARD_HIRE, hire);
			if (hire.messageResponse.state == 0) {
				// Re-requests the hole so the slots and counts reflect the change.
				Game.getGame ().SendRequestCheckMineHole (_worldMineHole._holeStateInfo.id);
			} else {
				WSMessageDlg.DoModal (hire.messageResponse.msg, true);
			}
			break;
		case CMD.MINE_HOLE_GUARD_FIRE:
			ixteTro.MineHoleFireGuardResponse fire = ProtoBuf.Serializer.Deserialize<ixteTro.MineHoleFireGuardResponse> (Game.BytesToStream (data));
			Game.DebugPort (CMD.MINE_HOLE_GUARD_FIRE, fire);
			if (fire.messageResponse.state == 0) {
				Game.getGame ().SendRequestCheckMineHole (_worldMineHole._holeStateInfo.id);
			} else {
				WSMessageDlg.DoModal (fire.messageResponse.msg, true);
			}
			break;
		case CMD.MINE_HOLE_LEAVE:
			ixteTro.MineHoleLeaveResponse leave = ProtoBuf.Serializer.Deserialize<ixteTro.MineHoleLeaveResponse> (Game.BytesToStream (data));
			Game.DebugPort (CMD.MINE_HOLE_LEAVE, leave);
			if (leave.messageResponse.state == 0) {
				// Leaving costs either diamonds or a force item, so both are requested again
				// before closing.
				Game.getGame ().SendRequestPlayerMoney (true);
				Game.getGame ().SendRequestCheckOneItem (Game.getGame ()._config.forceItemId);
				Close ();
			} else {
				WSMessageDlg.DoModal (leave.messageResponse.msg, true);
			}
			break;
		default:
			break;
		}
	}

	void UpdateTime ()
	{
		// Stops the timer when the hole data is missing, instead of failing every second.
		if (_worldMineHole == null || _worldMineHole._holeTypeInfo == null) {
			CancelInvoke ("UpdateTime");
			return;
		}
		PlayerInfo pInfo = Game.getGame ()._playerInfo;

		// Points come from minutes held, base plus extra, both based on _occupyLast even for a
		// guard.
		int minute = pInfo._worldMine.CalculateTimeLast (_occupyLast);
		int point = pInfo._worldMine.CalculatePoint (minute, _worldMineHole._holeTypeInfo._point);
		point += pInfo._worldMine.CalculateExtraPoint (minute, _worldMineHole._holeTypeInfo._extraPoint);

		_labelPoint.text = point.ToString ();

		long timetag = 0;
		if (_isGuard) {
			timetag = Game.getGame ().getTimeTag () - _guardLast;
		} else {
			timetag = Game.getGame ().getTimeTag () - _occupyLast;
		}
		// Income counts whole minutes from the local start time; for example, 125,000 ms gives 125
		// s, then 2 minutes.
		long sec = timetag / 1000;

		int dis = (int)sec / 60;
		int total = 0;
		if (_isGuard) {
			total = pInfo._worldMine.CalculateOutPut (dis, _worldMineHole._holeTypeInfo.guardOutput);
		} else {
			total = pInfo._worldMine.CalculateOutPut (dis, _worldMineHole._holeTypeInfo._output);
		}
		_labelIncome.text = string.Format ("x{0}", total);
		NGUITools.SetActive (_incomeIcon.gameObject, true);

		// Picks the income icon by mineral type. Chip uses the item of the general from the reply.
		// Any other type, or an unknown general, leaves the icon as it was.
		DropItem item = null;
		if (_worldMineHole._holeTypeInfo._mineralType == MineralType.Gold) {
			item = Game.getGame ().GetItemDisplayInfo (Game.getGame ()._config.goldItemId);
		} else if (_worldMineHole._holeTypeInfo._mineralType == MineralType.Diamond) {
			item = Game.getGame ().GetItemDisplayInfo (Game.getGame ()._config.diamondItemId);
		} else if (_worldMineHole._holeTypeInfo._mineralType == MineralType.Chip) {
			WSGeneralInfoContainer wgc = Game.getGame ()._wsGeneralInfoContainer;
			WSGeneralInfo general = wgc.GetPrototype (_generalDataId);
			if (general != null) {
				item = Game.getGame ().GetItemDisplayInfo (general._itemId);
			}
		}
		if (item != null) {
			_incomeIcon._background.atlas = item._atlas;
			_incomeIcon._frame.atlas = item._atlas;
			_incomeIcon._icon.atlas = item._atlas;
			_incomeIcon._background.spriteName = item.background;
			_incomeIcon._frame.spriteName = item.frame;
			_incomeIcon._icon.spriteName = item.icon;
		}

		// Once the time since the hole's last value reaches its duration in ms, the timer stops
		// and the leave button is shown and wired to Close.
		timetag = Game.getGame ().getTimeTag () - _worldMineHole._holeStateInfo.last;
		long total2 = _worldMineHole._holeTypeInfo._last * 60 * 1000;
		if (timetag >= total2) {
			CancelInvoke ("UpdateTime");
			NGUITools.SetActive (_btnLeave, true);
			WSUITools.GetOrAddUIButtonMessage (_btnLeave, gameObject, "Close");
		}
	}
}
