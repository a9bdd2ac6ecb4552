/*
 * Popup showing a stage's level, name and enemy heads. Battle passes the stage id to the callback
 * and then closes the popup; closing plays the scale tween in reverse and destroys the popup after
 * 0.3 s.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ixteTro;
using UnityEngine;

public class UIExploreStageDetail : MonoBehaviour
{
	public UILabel _intro;

	private PGExploreStage _stageInfo;

	private OnDelegateWithInt _battleDel;

	public TweenScale _tweenScale;

	public List<UI_General_Head> _headList = new List<UI_General_Head>();

	public void Init(PGExploreStage stage, OnDelegateWithInt battleDel)
	{
		this._stageInfo = stage;
		this._battleDel = battleDel;
		this._intro.text = string.Concat(new object[]
		{
			"Lv.",
			stage._level,
			" ",
			stage._name
		});
		int i;
		for (i = 0; i < this._headList.Count && i < this._stageInfo._unitList.Count; i++)
		{
			this._headList[i].InitWithExplore(this._stageInfo._unitList[i]);
		}
		// Head slots beyond the number of enemy units are hidden.
		while (i < this._headList.Count)
		{
			this._headList[i].gameObject.SetActive(false);
			i++;
		}
	}

	public void Battle()
	{
		this._battleDel(this._stageInfo._id);
		this.Close();
	}

	public void Close()
	{
		base.StartCoroutine(this.CloseViewDelay(0));
	}

	private IEnumerator CloseViewDelay(int btIndex)
	{
		this._tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);
		PGResouceManage.Instance.DestroyRes(base.gameObject, 0f);
		yield break;
	}

	public void OnScaleAniFinished(Transform target)
	{
	}
}
