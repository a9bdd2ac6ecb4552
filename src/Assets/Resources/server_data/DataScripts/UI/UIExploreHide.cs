/*
 * Sets up a hidden stage by giving its enemy cell and its box cell the same stage data, each with
 * its own callback and no player marker.
 */
using UnityEngine;

using ixteTro;

public class UIExploreHide : MonoBehaviour {
	
	//敌人位置
	public UIExploreEnemyCell _enemyCell;
	
	//宝箱位置
	public UIExploreBoxCell _boxCell;
	
	//保存的数据
	private PGExploreStage _stageInfo;

	/// <summary>
	/// 初始化隐藏关
	/// </summary>
	public void Init(PGExploreStage stage, OnDelegateWithInt battleDel, OnDelegateWithInt openBoxDel)
	{
		_stageInfo = stage;

		_enemyCell.Init(_stageInfo, battleDel);

		_boxCell.Init(_stageInfo, openBoxDel);
	}
}
