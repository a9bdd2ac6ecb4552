/*
 * Drives one treasure-box marker on the explore map. Init stores the stage, the open-box callback
 * and the player marker, then picks the closed or open sprite and grey look from the stage state.
 * A click goes through OpenBox. For an unplayed box it may show a drop preview popup. For an
 * unclaimed box it calls the callback with the stage id, and on normal stages it first walks the
 * player marker over to the box.
 */
using UnityEngine;
using System.Collections;

using ixteTro;

public class UIExploreBoxCell : MonoBehaviour {
	
	//宝箱图片
	public UISprite _box;
	
	//宝箱关卡数据
	public PGExploreStage _stageInfo;
	
	private OnDelegateWithInt _boxDel;
	
	private GameObject _player;
	
	/// <summary>
	/// 初始化
	/// </summary>
	public void Init(PGExploreStage stage, OnDelegateWithInt boxDel, GameObject player = null)
	{
		_stageInfo = stage;
		_boxDel = boxDel;
		_player = player;
		
		// Any state other than the three below leaves the sprite and the grey look as they were.
		if (_stageInfo._curState == ExploreEnemyState.NotAttack)
		{
			_box.spriteName = "sp_box";
			NGUITools.SetGrey(this.gameObject, true, false);
		}
		else if (_stageInfo._curState == ExploreEnemyState.PassButNoBox)
		{
			_box.spriteName = "sp_box";
			NGUITools.SetGrey(this.gameObject, false);
		}
		else if (_stageInfo._curState == ExploreEnemyState.PassAndBox)
		{
			_box.spriteName = "sp_box_open";
			NGUITools.SetGrey(this.gameObject, false);
		}
	}
	
	public void OpenBox()
	{
		if (_stageInfo._curState == ExploreEnemyState.NotAttack)
		{
			if (_stageInfo._baseInfo._type == WSExploreStageType.HIDE)
			{
				OpenBoxPreview();
			}
			else
			{
				PGExploreInfo exploreInfo = Game.getGame()._playerInfo._exploreInfo;
				// A normal stage's box can be previewed only once the stage before it is no longer
				// NotAttack. For stage 5, nothing happens while stage 4 is NotAttack. When there
				// is no previous stage, the preview is allowed.
				PGExploreStage lastStage = exploreInfo.GetNormalStage(_stageInfo._id - 1);
				if (lastStage != null)
				{
					if (lastStage._curState != ExploreEnemyState.NotAttack)
					{
						OpenBoxPreview();
					}
				}
				else
				{
					OpenBoxPreview();
				}
			}
		}
		//打过未领取
		else if (_stageInfo._curState == ExploreEnemyState.PassButNoBox)
		{
			if (_stageInfo._baseInfo._type == WSExploreStageType.NORMAL)
			{
				//距离 大于2 时移动到该位置 否则打开宝箱
				if (Vector3.Distance(_player.transform.localPosition, this.gameObject.transform.localPosition) > 2)
				{
					Hashtable args = new Hashtable();
					args.Add("time", 0.6f);
					args.Add("easeType", iTween.EaseType.easeInOutSine);
					args.Add("position", this.gameObject.transform.localPosition);
					args.Add("movetopath", true);
					args.Add("islocal", true);
					args.Add("oncomplete", "OpenBoxConfirm");
					args.Add("oncompletetarget", this.gameObject);
					iTween.MoveTo(_player, args);
				}
				else
				{
					OpenBoxConfirm();
				}
			}
			else
			{
				OpenBoxConfirm();
			}
		}
	}
	
	public void OpenBoxConfirm()
	{
		_boxDel(_stageInfo._id);
	}
	
	private void OpenBoxPreview()
	{
		GameObject preview = PGResouceManage.Instance.InstantiateRes(
			"/package_UI/Explore/UI_Explore_Box_Preview", ".prefab", typeof(GameObject), false) as GameObject;
		GameObject uiDrop = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,
			preview, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
		UIExploreBoxPreview uiBoxDetail = uiDrop.GetComponent<UIExploreBoxPreview>();
		// The HP bonus fraction becomes a whole percent by truncation, so 0.255 becomes 25.
		uiBoxDetail.Init(_stageInfo._baseInfo._dropId, _stageInfo._baseInfo._dropHpRate, 
			(int)(_stageInfo._baseInfo._dropHpAdd*100));
	}
}
