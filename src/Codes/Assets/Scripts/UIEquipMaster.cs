/*
 * Shows the strengthen and refine "master" panel for one general position. The lowest level among
 * the equipped pieces picks the current master tier, and the next tier sets the target that each
 * cell's progress bar counts towards. Init must run first, because it stores the position that
 * every later rebuild reads. Both tabs share one set of cells and three labels, so switching tabs
 * rewrites all of them. Close plays the scale tween in reverse and destroys the object after a
 * fixed delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIEquipMaster : MonoBehaviour {

	public UIButtonSelectNew _btnStrengthen;
	public UIButtonSelectNew _btnRefine;

	public UILabel _labelCur;
	public UILabel _labelPre;
	public UILabel _labelAfter;

	public TweenScale _tweenScale;

	/// <summary>
	/// Tracks the tab now shown, so the click handlers can ignore a click on the tab that is
	/// already open.
	/// </summary>
	private UIEquipDetailType _showType;
	private GeneralPosition _position;

	/// <summary>
	/// Filled in order from the equip slots. Cells beyond the number of slots are left untouched,
	/// and slots beyond the number of cells are not shown.
	/// </summary>
	public List<UIEquipMasterCell>	_cellList = new List<UIEquipMasterCell>();

	// Use this for initialization
	public void Init(GeneralPosition pos) 
	{
		_position = pos;
		// The panel always opens on the strengthen tab.
		SwitchTab(UIEquipDetailType.Strengthen);
	}

	/// <summary>
	/// Sets both button highlights and rebuilds the cells and labels for the chosen tab. Any other
	/// type only records _showType.
	/// </summary>
	private void SwitchTab(UIEquipDetailType type)
	{
		_showType = type;
		if (_showType == UIEquipDetailType.Strengthen)
		{
			_btnStrengthen.Select = true;
			_btnRefine.Select = false;
			InitStrengthen();
		}
		else if (_showType == UIEquipDetailType.Refine)
		{
			_btnStrengthen.Select = false;
			_btnRefine.Select = true;
			InitRefine();
		}
	}

	private void InitStrengthen()
	{
		PlayerInfo player = Game.getGame()._playerInfo;

		// -1 marks that no level has been seen yet, so the first equip always sets the minimum.
		int minLevel = -1;
		List<CEquipInfo> equipList = new List<CEquipInfo>();
		// Walks every equip type from Weapon to Tail for this position, because the master tier is
		// limited by the weakest piece. For example, levels 12, 15, 10 and 20 give minLevel 10.
		for (WSEquipType etype = WSEquipType.Weapon; etype <= WSEquipType.Tail; etype++)
		{
			CEquipInfo equip = player.GetEquip(_position, etype);
			if (minLevel == -1 || equip._level < minLevel)
			{
				minLevel = equip._level;
			}
			equipList.Add(equip);
		}

		WSEquipStrengthenMasterInfo curInfo = Game.getGame()._wsEquipStrengthenMasterContainer.GetPrototype(minLevel);
		// With no tier for the minimum level, the method returns before touching cells or labels,
		// so they keep whatever the previous tab wrote.
		if (curInfo == null)
		{
			return;
		}
		WSEquipStrengthenMasterInfo nextInfo = Game.getGame()._wsEquipStrengthenMasterContainer.GetNext(minLevel);
		for (int i = 0; i < _cellList.Count && i < equipList.Count; i++)
		{
			if (nextInfo != null)
			{
				// The cell shows progress from the piece's own level towards the next tier's
				// required level. -1 tells the cell the master is maxed, which draws a full bar
				// with no text.
				_cellList[i].Init(equipList[i], equipList[i]._level, nextInfo._minLevel);
			}
			else
			{
				_cellList[i].Init(equipList[i], equipList[i]._level, -1);
			}

		}
		
		// The [00FF00]...[-] pair is NGUI colour markup, so only the level number is drawn green.
		_labelCur.text = Language.Get("装备强化大师{0}级", new object[] {"[00FF00]" + curInfo._level + "[-]"});
		
		string str = string.Empty;
		str = Language.Get("装备强化大师{0}级", new object[] {curInfo._level.ToString()}) + System.Environment.NewLine;
		str = str + Language.Get("(全身四件装备强化至{0}级)", new object[] {curInfo._minLevel.ToString()}) + System.Environment.NewLine;
		// Only bonuses above zero get a line. The Trim below drops the trailing newline left by
		// the last added line.
		if (curInfo._addForce > 0)
		{
			str = str + Language.Get("武力＋{0}", new object[] {curInfo._addForce.ToString()}) + System.Environment.NewLine;
		}
		if (curInfo._addIntellect > 0)
		{
			str = str + Language.Get("智力＋{0}", new object[] {curInfo._addIntellect.ToString()}) + System.Environment.NewLine;
		}
		if (curInfo._addTroops > 0)
		{
			str = str + Language.Get("兵力＋{0}", new object[] {curInfo._addTroops.ToString()}) + System.Environment.NewLine;
		}
		if (curInfo._addMorale > 0)
		{
			str = str + Language.Get("初始士气＋{0}", new object[] {curInfo._addMorale.ToString()});
		}
		_labelPre.text = str.Trim();

		if (nextInfo != null)
		{
			str = Language.Get("装备强化大师{0}级", new object[] {nextInfo._level.ToString()}) + System.Environment.NewLine;
			str = str + Language.Get("(全身四件装备强化至{0}级)", new object[] {nextInfo._minLevel.ToString()}) + System.Environment.NewLine;
			if (nextInfo._addForce > 0)
			{
				str = str + Language.Get("武力＋{0}", new object[] {nextInfo._addForce.ToString()}) + System.Environment.NewLine;
			}
			if (nextInfo._addIntellect > 0)
			{
				str = str + Language.Get("智力＋{0}", new object[] {nextInfo._addIntellect.ToString()}) + System.Environment.NewLine;
			}
			if (nextInfo._addTroops > 0)
			{
				str = str + Language.Get("兵力＋{0}", new object[] {nextInfo._addTroops.ToString()}) + System.Environment.NewLine;
			}
			if (nextInfo._addMorale > 0)
			{
				str = str + Language.Get("初始士气＋{0}", new object[] {nextInfo._addMorale.ToString()});
			}
			_labelAfter.text = str.Trim();
		}
		else
		{
			// No next tier means the master is already at its highest level.
			_labelAfter.text = Language.Get("强化大师已经满级");
		}
	}
	private void InitRefine()
	{
		PlayerInfo player = Game.getGame()._playerInfo;
		
		int minLevel = -1;
		List<CEquipInfo> equipList = new List<CEquipInfo>();
		for (WSEquipType etype = WSEquipType.Weapon; etype <= WSEquipType.Tail; etype++)
		{
			CEquipInfo equip = player.GetEquip(_position, etype);
			// Same scan as InitStrengthen but over refine levels. The tiers come from the refine
			// master table, and their bonuses are listed as talent descriptions rather than fixed
			// stats.
			if (minLevel == -1 || equip.RefineLevel < minLevel)
			{
				minLevel = equip.RefineLevel;
			}
			equipList.Add(equip);
		}
		
		WSEquipRefineMasterInfo curInfo = Game.getGame()._wsEquipRefineMasterContainer.GetPrototype(minLevel);
		if (curInfo == null)
		{
			return;
		}
		WSEquipRefineMasterInfo nextInfo = Game.getGame()._wsEquipRefineMasterContainer.GetNext(minLevel);
		for (int i = 0; i < _cellList.Count && i < equipList.Count; i++)
		{
			if (nextInfo != null)
			{
				_cellList[i].Init(equipList[i], equipList[i].RefineLevel, nextInfo._minLevel);
			}
			else
			{
				_cellList[i].Init(equipList[i], equipList[i].RefineLevel, -1);
			}
		}
		
		_labelCur.text = Language.Get("装备精炼大师{0}级", new object[] {"[00FF00]" + curInfo._level + "[-]"});
		
		string str = string.Empty;
		str = Language.Get("装备精炼大师{0}级", new object[] {curInfo._level.ToString()}) + System.Environment.NewLine;
		str = str + Language.Get("(全身四件装备精炼至{0}级)", new object[] {curInfo._minLevel.ToString()}) + System.Environment.NewLine;
		// Each talent id adds one line of intro text, read at level 0.
		foreach (int talentId in curInfo._talents)
		{
			str = str + PGTalentInfo.GetTalentIntro(talentId, 0) + System.Environment.NewLine;
		}
		_labelPre.text = str.Trim();
		
		if (nextInfo != null)
		{
			str = Language.Get("装备精炼大师{0}级", new object[] {nextInfo._level.ToString()}) + System.Environment.NewLine;
			str = str + Language.Get("(全身四件装备精炼至{0}级)", new object[] {nextInfo._minLevel.ToString()}) + System.Environment.NewLine;
			foreach (int talentId in nextInfo._talents)
			{
				str = str + PGTalentInfo.GetTalentIntro(talentId, 0) + System.Environment.NewLine;
			}
			_labelAfter.text = str.Trim();
		}
		else
		{
			_labelAfter.text = Language.Get("精炼大师已经满级");
		}
	}

	public void Close()
	{
		_tweenScale.Play(false);
		// The 0.3 second wait in CloseDelay lets the reversed scale tween play before the object
		// is destroyed.
		StartCoroutine(CloseDelay());
	}
	
	private IEnumerator CloseDelay() 
	{
		yield return new WaitForSeconds(0.3f);
		
		PGResouceManage.Instance.DestroyRes(this.gameObject, 0f);
	}

	public void ClickStrengthenMaster()
	{
		// Clicking the tab that is already open does nothing, so identical content is not rebuilt.
		if (_showType == UIEquipDetailType.Strengthen)
		{
			return ;
		}
		SwitchTab(UIEquipDetailType.Strengthen);
	}

	public void ClickRefineMaster()
	{
		if (_showType == UIEquipDetailType.Refine)
		{
			return ;
		}
		SwitchTab(UIEquipDetailType.Refine);
	}
}
