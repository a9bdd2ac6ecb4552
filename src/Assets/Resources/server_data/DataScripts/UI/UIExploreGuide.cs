/*
 * Runs the guide-choice screen before an explore run. Init clears the choice, shows the cost of
 * changing guides, fills up to three cells from the guide list and selects the first guide. Cells
 * report clicks to SelectGuide, which unselects the previously chosen cell and stores the new id.
 * StartExplore refuses while no guide is chosen; otherwise it asks for confirmation and then sends
 * the start request with the chosen id.
 */
using UnityEngine;
using System.Collections.Generic;

using ixteTro;

/// <summary>
/// 引路人选择界面交互
/// </summary>
public class UIExploreGuide : MonoBehaviour {
	
	//当前
	public UILabel _labelCost;
	
	public GameObject _btnChange;
	public GameObject _btnArmy;
	public GameObject _btnStart;
	public GameObject _btnRule;
	
	private OnDelegateWithNoArgs _openArmyDel;
	
	//返回回调
	private OnDelegateWithNoArgs _backDel;
	
	//引导人列表
	public List<UIExploreGuideCell> _cellList = new List<UIExploreGuideCell>();
	
	//选择的Id
	public int _curGuideId = -1;
	
	public void Init(OnDelegateWithNoArgs openArmyDel, OnDelegateWithNoArgs backDel)
	{
		_openArmyDel = openArmyDel;
		_backDel = backDel;
		
		// -1 means no guide is chosen. It stays -1 when the guide list is empty, and StartExplore
		// then shows a warning.
		_curGuideId = -1;
		
		PGExploreInfo exploreInfo = Game.getGame()._playerInfo._exploreInfo;
		
		//设置当前花费
		_labelCost.text = exploreInfo._changeGuideCost.ToString();
		
		// Only the first three guides are shown. With two guides, the third cell is not
		// initialised and keeps its previous contents.
		for (int i = 0; i < 3; i++)
		{
			if (i < exploreInfo._guideList.Count)
			{
				_cellList[i].Init(exploreInfo._guideList[i], new OnDelegateWithInt(SelectGuide));
				//默认首个引导人
				if (i == 0)
				{
					_curGuideId = exploreInfo._guideList[i].guideId;
					_cellList[i]._hook.SetActive(true);
				}
			}
			else
			{
				break;
			}
		}
		
		// The rule button is hidden while the client config's _isAppleCheck flag is set.
		NGUITools.SetActive(_btnRule, !LCClientConfig.Instance._clientConfig._isAppleCheck);
	}
	
	private void SelectGuide(int id)
	{
		foreach (UIExploreGuideCell cell in _cellList)
		{
			if (cell.GetGuideId() == _curGuideId)
			{
				cell.SetUnSelect();
			}
		}
		
		_curGuideId = id;
	}
	
	/// <summary>
	/// 更换引导人
	/// </summary>
	public void ChangeGuide()
	{
		PGExploreInfo exploreInfo = Game.getGame()._playerInfo._exploreInfo;
		
		if (exploreInfo.canChangeGuide())
		{
			Game.getGame().SendExploreChangeGuide();
		}
		else
		{
			WSMessageDlg.DoModal(Language.Get("金币不够了，亲"));
		}
	}
	
	/// <summary>
	/// 打开阵容界面
	/// </summary>
	public void OpenArmy()
	{
		if (_openArmyDel != null)
		{
			_openArmyDel();
		}
	}
	
	/// <summary>
	/// 开始探索
	/// </summary>
	public void StartExplore()
	{
		if (_curGuideId == -1)
		{
			WSMessageDlg.DoModal(Language.Get("必须先选一个引路人哦"));
		}
		else
		{
			WSMessageBox.DoModal(StartExploreConfirm, 1,
				Language.Get("提示"), Language.Get("开始后，将不能更换上阵武将！升级/进阶/装备/随从/科技/名将的变化依然有用哦～"),
				Language.Get("确定"), Language.Get("取消"), false);
		}
	}
	
	private void StartExploreConfirm(int state, int btnIndex)
	{
		if (btnIndex == 1)
		{
			Game.getGame().SendExploreStart(_curGuideId);
			
			//第一次进入秦皇陵
			if (!PGPlayerData.GetBool(PGPlayerData.KEY_EXPLORE))
			{
				// The first-entry flag is written only once, on the first confirmed start.
				PGPlayerData.SetBool(PGPlayerData.KEY_EXPLORE, true);
			}
		}
	}
	
	public void Close()
	{
		PGResouceManage.Instance.DestroyRes(this.gameObject);
	}
	
	public void ClickBack()
	{
		if (_backDel != null)
		{
			_backDel();
		}
		
		Close();
	}
	
	public void Rule()
	{
		Game.getGame().ShowRuleUI("rule_explore");
	}
}
