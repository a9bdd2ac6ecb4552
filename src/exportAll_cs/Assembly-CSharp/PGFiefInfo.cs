/*
 * Keeps the fief list built from WSFiefInfo prototypes, plus the current rob target's data.
 * PGFiefInfo.InitLocal clears and rebuilds the list, giving each PGFiefItem its base info and then
 * its guard units. Lookups and open checks read from that base info.
 */
using System.Collections.Generic;

public class FiefRobInfo
{
	public FiefRoleType _roleType;
	public long _roleId;
	public string _name;
	public int _fiefId;
	public WSSeedInfo _seedInfo;
	public int _robValue;
	public bool _robSuccess;
}

public class PGFiefInfo
{
	public int _searchCost;
	public FiefRobInfo _curRobInfo;

	public float _updateTime = 0f;

	public bool _isNewRed = false;

	public List<PGFiefItem> _fiefList = new List<PGFiefItem>();

	public PGFiefItem GetFiefItemById(int id)
	{
		foreach (PGFiefItem item in _fiefList)
		{
			if (item._id == id)
			{
				return item;
			}
		}
		return null;
	}

	public void InitLocal()
	{
		_fiefList.Clear();
		foreach (WSFiefInfo info in Game.getGame()._wsFiefItemContainer._prototypeList)
		{
			PGFiefItem fiefItem = new PGFiefItem();
			fiefItem._baseInfo = info;
			fiefItem.InitGuardList();
			_fiefList.Add(fiefItem);
		}
	}
}

public class PGFiefItem
{
	public WSFiefInfo _baseInfo;
	public int _output;
	public int _seedId;
	public long _leftTime;
	public int _robCount;
	public bool _isNpcDefeated;
	public PGFiefType _type = PGFiefType.OWN;

	public List<WSStageUnitInfo> _guardList = new List<WSStageUnitInfo>();

	public int _id
	{
		get
		{
			return _baseInfo._id;
		}
	}

	public WSSeedInfo SeedInfo
	{
		get
		{
			return Game.getGame()._wsSeedInfoContainer.GetPrototypeByItemId(_seedId);
		}
	}

	/// <summary>
	/// Only OWN fiefs are gated, by the player's level against _openLevel; every other type reports
	/// open.
	/// </summary>
	public bool _isOpen
	{
		get
		{
			if (_type == PGFiefType.OWN)
				return Game.getGame()._playerInfo._level >= _baseInfo._openLevel;

			return true;
		}
	}

	/// <summary>
	/// Keeps the stage units whose _stageID equals this fief's id, so _baseInfo must be set first.
	/// </summary>
	public void InitGuardList()
	{
		_guardList.Clear();
		foreach (WSStageUnitInfo info in Game.getGame()._wsStageUnitContainer._prototypeList)
		{
			if (info._stageID == _baseInfo._id)
			{
				_guardList.Add(info);
			}
		}
	}

	/// <summary>
	/// Builds a new list on each call, mapping each guard's general id to an NPC prototype and
	/// leaving out ids with no prototype.
	/// </summary>
	public List<WSGeneralNpcInfo> GetGuardList()
	{
		List<WSGeneralNpcInfo> list = new List<WSGeneralNpcInfo>();
		foreach (WSStageUnitInfo info in _guardList)
		{
			WSGeneralNpcInfo npcInfo = Game.getGame()._wsGeneralNpcContainer.GetPrototype(info._generalID);
			if (npcInfo != null)
			{
				list.Add(npcInfo);
			}
		}
		return list;
	}
}
