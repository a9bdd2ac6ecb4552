/*
 * Shows who holds one mine hole and its countdown. Set stores the hole and callback, then shows
 * the owning society's name and flag. The name is green when the society id matches the player's
 * own society and red otherwise. When state equals 1, the background, name and flag are cleared
 * instead. A once-per-second UpdateTime repeat runs while the hole's last value is positive.
 */
using UnityEngine;

public class MineHole : MonoBehaviour
{
	public UISprite _background;
	public UILabel _labelName;
	public UILabel _labelLast;
	public UISprite _flag;
	public UI3DControl _3dControl;

	PGWorldMineHole _holeInfo;
	OnDelegateWithInt _delegate;

	public void Set (PGWorldMineHole info, OnDelegateWithInt del)
	{
		_holeInfo = info;
		_delegate = del;
		if (info == null) {
			Debuger.LogError ("info == NULL");
			return;
		}
		if (_holeInfo._holeStateInfo.state != 1) {
			PlayerInfo pInfo = Game.getGame ()._playerInfo;
			if (_holeInfo._holeStateInfo.societyInfo.societyId == pInfo._societyInfo._baseInfo._id) {
				_labelName.color = Color.green;
			} else {
				_labelName.color = Color.red;
			}
			_background.enabled = true;
			_labelName.text = _holeInfo._holeStateInfo.societyInfo.societyName;
			_flag.spriteName = Game.getGame ()._config.GetSocietyIcon (_holeInfo._holeStateInfo.societyInfo.societyFlagId);
		} else {
			_background.enabled = false;
			_labelName.text = string.Empty;
			_flag.spriteName = null;
		}
		// Cancels any earlier repeat first, so calling Set again does not stack timers.
		CancelInvoke ("UpdateTime");
		if (_holeInfo._holeStateInfo.last > 0) {
			InvokeRepeating ("UpdateTime", 0, 1.0f);
		} else {
			_labelLast.text = string.Empty;
		}
	}

	void UpdateTime ()
	{
		// Converts the hole's duration from minutes to milliseconds, e.g. 30 gives 1,800,000, and
		// passes it to the countdown formatter.
		long total = _holeInfo._holeTypeInfo._last * 60 * 1000;
		_labelLast.text = Global.FormatTimeCountdown (_holeInfo._holeStateInfo.last, true, total);
	}
}
