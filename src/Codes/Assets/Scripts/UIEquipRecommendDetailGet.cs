/*
 * Lists where an item can be obtained, using the achieve-way entry named by the item's shared
 * data. A type 2 entry fills one cell per stage id and hides the rest. Every other type hides all
 * cells and shows the entry's text instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEquipRecommendDetailGet : MonoBehaviour {

	public UILabel _labelEmpty;

	public List<UIEquipAchieveWayCell> _achieveWayList = new List<UIEquipAchieveWayCell>();

	public TweenScale _tweenScale;

	// Use this for initialization
	public void Init(int itemID, OnDelegateWithInt2 openStageDel) 
	{
		WSItemShared itemShared = Game.getGame()._wsItemSharedContainer.GetPrototype(itemID);
		WSAchieveWayInfo achieveWay = Game.getGame()._wsAchieveWayInfoContainer.GetPrototype(itemShared._achieveWay);

		// Type 2 uses _value1 as the stage type for every cell and _value2 as the stage ids.
		if(achieveWay._type == 2)
		{
			_labelEmpty.text = string.Empty;
			int i = 0;
			// i carries into the next loop so the leftover cells are hidden. For example, three
			// cells and two stage ids show cells 0 and 1 and hide cell 2.
			for(; i < _achieveWayList.Count && i < achieveWay._value2.Length; i++)
			{
				_achieveWayList[i].gameObject.SetActive(true);
				_achieveWayList[i].Init((WSAchieveWayStageType)achieveWay._value1, achieveWay._value2[i], openStageDel);
			}

			for(; i < _achieveWayList.Count; i++)
			{
				_achieveWayList[i].gameObject.SetActive(false);
			}
		}
		else if(achieveWay._type == 1)
		{
			foreach(UIEquipAchieveWayCell cell in _achieveWayList)
			{
				cell.gameObject.SetActive(false);
			}

			_labelEmpty.text = achieveWay._value3;
		}
		else
		{
			foreach(UIEquipAchieveWayCell cell in _achieveWayList)
			{
				cell.gameObject.SetActive(false);
			}

			_labelEmpty.text = achieveWay._value3;
		}
	}

	public void Close()
	{
		StartCoroutine(CloseViewDelay(0));
	}
	
	private IEnumerator CloseViewDelay(int btIndex) 
	{
		if(_tweenScale!=null)
			_tweenScale.Play(false);
		// Gives the reversed tween 0.3 seconds before the object is destroyed; here the tween may
		// be absent.
		yield return new WaitForSeconds(0.3f);
		
		PGResouceManage.Instance.DestroyRes(this.gameObject, 0f);
	}

	public void OnScaleAniFinished(Transform target)
	{
	}
}
