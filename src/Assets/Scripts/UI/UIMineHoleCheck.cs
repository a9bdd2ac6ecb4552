/*
 * Popup listing a mine hole's name, output rate and expected total output. Init fills every label
 * straight from the local hole data without any server request. Attack checks the player's state,
 * passes the hole id to the callback and closes the popup with a reversed scale tween.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIMineHoleCheck : MonoBehaviour
{
	public UILabel _labelName;
	public UILabel _labelTotal;
	public UILabel _labelOutput;

	OnDelegateWithInt _delegate;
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

	public void Init (PGWorldMineHole hole, OnDelegateWithInt del)
	{
		_worldMineHole = hole;
		_delegate = del;
		// With a null hole the labels stay untouched, and Attack later skips the callback.
		if (hole == null) {
			return;
		}
		_labelName.text = hole._holeTypeInfo._name;
		// The output vector holds the amount in y and the minutes per batch in x.
		_labelOutput.text = Language.Get ("{0}个/{1}分钟", hole._holeTypeInfo._output.y, hole._holeTypeInfo._output.x);

		int total = 0;
		PlayerInfo pInfo = Game.getGame ()._playerInfo;
		// A positive last is treated as a start time in ms, and the remaining minutes are used.
		// For example, _last 60 and 1,500,000 ms elapsed give 1500 s, then 25 min, then dis 35.
		// Otherwise the full duration is used.
		if (hole._holeStateInfo.last > 0) {
			long timetag = 0;
			timetag = Game.getGame ().getTimeTag () - _worldMineHole._holeStateInfo.last;
			long sec = timetag / 1000;

			int dis = (int)sec / 60;
			dis = _worldMineHole._holeTypeInfo._last - dis;
			total = pInfo._worldMine.CalculateOutPut (dis, hole._holeTypeInfo._output);
		} else {
			total = pInfo._worldMine.CalculateOutPut (hole._holeTypeInfo._last, hole._holeTypeInfo._output);
		}

		_labelTotal.text = total.ToString ();
	}

	public void Attack ()
	{
		PlayerInfo pInfo = Game.getGame ()._playerInfo;
		if (!pInfo._worldMine.CheckPlayerState ()) {
			return;
		}
		if (_delegate != null && _worldMineHole != null) {
			_delegate (_worldMineHole._holeStateInfo.id);
		}

		Close ();
	}
}
