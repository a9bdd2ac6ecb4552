/*
 * Shows the result of the last rob from the player's stored rob info. The title names the opponent
 * in red and says whether the rob succeeded, with the seed's result icon and the robbed amount
 * below. Close plays the scale tween backwards and destroys the popup after 0.3 seconds.
 */
using UnityEngine;
using System.Collections;

public class UI_Fief_Rob_Result : MonoBehaviour {
	public UILabel _labelTitle;
	public UISprite _spIcon;
	public UILabel _labelValue;
	public TweenScale _tweenScale;

	public void Init () {
		FiefRobInfo info = Game.getGame ()._playerInfo._fiefInfo._curRobInfo;
		if (info._robSuccess) {
			_labelTitle.text = Language.Get("你击败了{0},成功掠夺到以下资源:", "[FF0000]" + info._name + "[-]");
		} else {
			_labelTitle.text = Language.Get("你被{0}击败了,没有掠夺到任何资源", "[FF0000]" + info._name + "[-]");
		}
		// The icon is shown whether or not the rob succeeded, so _seedInfo must be set for either
		// outcome.
		_spIcon.spriteName = info._seedInfo._resultSpriteName;
		_labelValue.text = "x" + info._robValue;
	}

	public void Close ()
	{
		StartCoroutine(CloseViewDelay(0));
	}
	
	private IEnumerator CloseViewDelay(int btIndex)
	{
		_tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);
		PGResouceManage.Instance.DestroyRes(gameObject);
	}

	public void OnScaleAniFinished(Transform target)
	{
	}
}
