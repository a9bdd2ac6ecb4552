/*
 * Controls a popup that introduces a battle: an intro line, a power line, an action button label
 * and guard heads. Each Init overload fills these from a different source: own-fief NPC guards, an
 * enemy player's formation, or an enemy fief's NPCs. The button runs the start delegate and closes
 * the popup, and tapping the mask just closes it. Closing plays the scale tween backwards and
 * destroys the object after 0.3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//UI_Fief_Popup
//描述：封地剧情弹出页面的控制脚本
public class UI_Fief_Popup : MonoBehaviour {
	public UILabel _labelIntro;
	public UILabel _labelPower;
	public UILabel _labelBtn;
	public GameObject _btn;
	public GameObject _mask;
	public TweenScale _tweenScale;
	public List<UI_General_Head> _headList = new List<UI_General_Head> ();
	private PGFiefItem _fiefItem;
	private OnDelegateWithNoArgs _startDel;

	public void Init(PGFiefItem fiefItem, OnDelegateWithNoArgs startDel) {
		_fiefItem = fiefItem;
		_startDel = startDel;

		_labelIntro.text = Language.Get ("打败封地驻守武将后，可攻占此封地：");
		_labelPower.text = string.Empty;
		_labelBtn.text = Language.Get ("攻击");
		List<WSGeneralNpcInfo> npcList = _fiefItem.GetGuardList ();
		int i = 0;
		// Heads are filled up to the smaller count, and the second loop hides the rest. For
		// example, with 5 heads and 3 guards, heads 0–2 are filled and 3–4 are hidden.
		for (; i < _headList.Count && i < npcList.Count; i++) {
			_headList[i].InitWithNpc(npcList[i]);
		}
		for (; i < _headList.Count; i++) {
			_headList[i].gameObject.SetActive(false);
		}

		WSUITools.GetOrAddUIButtonMessage (_btn, gameObject, "StartBattle");
		WSUITools.GetOrAddUIButtonMessage (_mask, gameObject, "Close");
	}

	public void Init(ixteTro.CityOtherPlayerInfo enemyInfo, List<ixteTro.FormationOfficerInfo> enemyList, OnDelegateWithNoArgs startDel) {
		_startDel = startDel;
		_labelIntro.text = "Lv." + enemyInfo.level + "   " + enemyInfo.name;
		_labelPower.text = Language.Get("战力:{0}", enemyInfo.power);
		_labelBtn.text = Language.Get ("掠夺");

		int i = 0;
		for (; i < _headList.Count && i < enemyList.Count; i++) {
			_headList[i].InitWithEnemy(enemyList[i]);
		}
		for (; i < _headList.Count; i++) {
			_headList[i].gameObject.SetActive(false);
		}
		
		WSUITools.GetOrAddUIButtonMessage (_btn, gameObject, "StartBattle");
		WSUITools.GetOrAddUIButtonMessage (_mask, gameObject, "Close");
	}

	public void Init(ixteTro.CityOtherPlayerInfo enemyInfo, WSFiefNpcInfo fiefNpcInfo, List<WSGeneralNpcInfo> enemyList, OnDelegateWithNoArgs startDel) {
		_startDel = startDel;
		// The level shown comes from the first NPC in the list, so this overload needs at least
		// one entry.
		_labelIntro.text = "Lv." + enemyList[0]._npcLevel + "   " + fiefNpcInfo._name;
		_labelPower.text = Language.Get("战力:{0}", enemyInfo.power);
		_labelBtn.text = Language.Get ("掠夺");
		
		int i = 0;
		for (; i < _headList.Count && i < enemyList.Count; i++) {
			_headList[i].InitWithNpc(enemyList[i]);
		}
		for (; i < _headList.Count; i++) {
			_headList[i].gameObject.SetActive(false);
		}
		
		WSUITools.GetOrAddUIButtonMessage (_btn, gameObject, "StartBattle");
		WSUITools.GetOrAddUIButtonMessage (_mask, gameObject, "Close");
	}

	private void StartBattle()
	{
		// With no start delegate, the button does nothing and the popup stays open.
		if (_startDel != null) {
			_startDel();
			Close();
		}
	}

	private void Close()
	{
		StartCoroutine(CloseViewDelay(0));
	}
	
	private IEnumerator CloseViewDelay(int btIndex)
	{
		_tweenScale.Play(false);
		// Waits for the 0.3-second closing tween before destroying the object.
		yield return new WaitForSeconds(0.3f);
		PGResouceManage.Instance.DestroyRes(gameObject);
	}

	public void OnScaleAniFinished(Transform target)
	{
		// A scale above 0.8 means the opening tween finished, not the closing one, so the guide
		// hint for step 4 appears only on open.
		if (target.localScale.x > 0.8f) {
			//ui guide
			PGGuideManage guideManage = Game.getGame ()._playerInfo._guideManage;
			if (guideManage.CheckCurGuide (WSGuideType.FIEF, 4)) {
				UIGuideNoForceManage.Show(string.Empty, _btn.transform.position, gameObject);
			}
		}
	}
}
