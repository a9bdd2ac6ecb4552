/*
 * Tracks the player's arena rank and defense formation, and decides whether to prompt for a
 * defense update. It compares the formation's officer ids with the current battle generals. A
 * counter suppresses the prompt once incremented, until it is reset.
 */
using System.Collections.Generic;
using ixteTro;

public class PGArenaInfo
{
	public int _myRank;

	public bool _myRankChange;

	public Formation _defenseFormation;

	private int _defenseChangeTipCount;

	/// <summary>
	/// True only when a non-empty formation differs from the battle list in size or names an
	/// officer missing from it; order is ignored.
	/// </summary>
	public bool IsDefenseNeedUpdate()
	{
		if (_defenseFormation != null && _defenseFormation.teamUnits.Count > 0)
		{
			List<GeneralInfo> list = Game.getGame()._playerInfo.CurBattleGeneralList();
			List<long> list2 = new List<long>();
			foreach (GeneralInfo item in list)
			{
				list2.Add(item._gID);
			}
			if (list2.Count != _defenseFormation.teamUnits.Count)
			{
				return true;
			}
			foreach (TeamUnit teamUnit in _defenseFormation.teamUnits)
			{
				if (!list2.Contains(teamUnit.officerId))
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool IsDefenseUpdateTip()
	{
		if (_defenseChangeTipCount <= 0)
		{
			return IsDefenseNeedUpdate();
		}
		return false;
	}

	public void AddDefenseChangeTip()
	{
		_defenseChangeTipCount++;
	}

	public void ResetDefenseChangeTip()
	{
		_defenseChangeTipCount = 0;
	}

	/// <summary>
	/// Shows the rank number when positive, otherwise a localized placeholder.
	/// </summary>
	public string GetRankStr()
	{
		string result = Language.Get("暂无排名");
		if (_myRank > 0)
		{
			result = _myRank.ToString();
		}
		return result;
	}
}
