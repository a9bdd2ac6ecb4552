/*
 * Drives one enemy marker on the explore map. Init greys the marker only when its stage is
 * unplayed and not attackable. A click on an attackable stage opens the stage detail popup and
 * hands it the stage and the battle callback. On normal stages the player marker first walks to
 * the enemy when it is farther than 2 local units away.
 */
using UnityEngine;
using System.Collections;

using ixteTro;

public class UIExploreEnemyCell : MonoBehaviour {
	
	//战斗按钮
	public UISprite _icon;
	public UISprite _frame;
	
	//临时保存的探索关卡
	public PGExploreStage _stageInfo;
	
	private OnDelegateWithInt _battleDel;
	
	private GameObject _player;
	
	/// <summary>
	/// 初始化探索敌人
	/// </summary>
	public void Init(PGExploreStage stage, OnDelegateWithInt battleDel, GameObject player = null)
	{
		_stageInfo = stage;
		_battleDel = battleDel;
		_player = player;
		
		if (_stageInfo._curState == ExploreEnemyState.NotAttack)
		{
			if (_stageInfo.IsAttackable())
			{
				NGUITools.SetGrey(this.gameObject, false);
			}
			else
			{
				NGUITools.SetGrey(this.gameObject, true);
			}
		}
		else
		{
			NGUITools.SetGrey(this.gameObject, false);
		}
	}
	
	public void OnItemClick()
	{
		if (_stageInfo._baseInfo._type == WSExploreStageType.NORMAL)
		{
			//关卡可打
			if (_stageInfo.IsAttackable())
			{
				//距离 大于2 时移动到该位置 否则打开详情
				if (Vector3.Distance(_player.transform.localPosition, this.gameObject.transform.localPosition) > 2)
				{
					Hashtable args = new Hashtable();
					args.Add("time", 0.6f);
					args.Add("easeType", iTween.EaseType.easeInOutSine);
					args.Add("position", this.gameObject.transform.localPosition);
					args.Add("movetopath", true);
					args.Add("islocal", true);
					args.Add("oncomplete", "OpenDetail");
					args.Add("oncompletetarget", this.gameObject);
					iTween.MoveTo(_player, args);
				}
				else
				{
					OpenDetail();
				}
			}
		}
		else
		{
			//关卡可打
			if (_stageInfo.IsAttackable())
			{
				OpenDetail();
			}
		}
	}
	
	private void OpenDetail()
	{
		GameObject detail = PGResouceManage.Instance.InstantiateRes(
			"/package_UI/Explore/UI_Explore_Stage_Detail", ".prefab", typeof(GameObject), false) as GameObject;
		GameObject uiDrop = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,
			detail, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
		UIExploreStageDetail uiEnemyDetail = uiDrop.GetComponent<UIExploreStageDetail>();
		// The battle callback is not called here. It is only passed on to the detail popup.
		uiEnemyDetail.Init(_stageInfo, _battleDel);
	}
}
