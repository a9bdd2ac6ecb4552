/*
 * Sorts fame records into three lists by WSFamousType and computes totals over them. InitLocal
 * makes one PGFamousItem per WSFamousInfo prototype. It sets the item's _baseInfo, lets the item
 * resolve its general, and appends it to the matching list. GetAddByType and GetProgress read the
 * list for one type, while GetItem and GetFamousCount scan all three.
 */
using System;
using System.Collections.Generic;

public class PGFamousInfo
{
	public float _weiValue;
	public float _shuValue;
	public float _wuValue;

	public List<PGFamousItem> _weiList = new List<PGFamousItem>();
	public List<PGFamousItem> _shuList = new List<PGFamousItem>();
	public List<PGFamousItem> _wuList = new List<PGFamousItem>();

	/// <summary>
	/// Sums level times the per-level stat for the type: force for WEI, intellect for SHU, troops
	/// for WU. For example, WEI items at levels 3 and 1 with _levelForce 2 give 3*2 + 1*2 = 8.
	/// </summary>
	public float GetAddByType(WSFamousType type)
	{
		float value = 0f;
		List<PGFamousItem> list = GetItemListByFamousType(type);
		foreach (PGFamousItem item in list)
		{
			if (type == WSFamousType.WEI)
			{
				value += item._level * item._baseInfo._levelForce;
			}
			else if (type == WSFamousType.SHU)
			{
				value += item._level * item._baseInfo._levelIntellect;
			}
			else if (type == WSFamousType.WU)
			{
				value += item._level * item._baseInfo._levelTroops;
			}
		}
		return value;
	}

	/// <summary>
	/// Searches WEI, then SHU, then WU, and returns the first item whose _id (its base info's
	/// general id) matches, or null.
	/// </summary>
	public PGFamousItem GetItem(int id)
	{
		foreach (PGFamousItem item in _weiList)
		{
			if (item._id == id)
			{
				return item;
			}
		}

		foreach (PGFamousItem item in _shuList)
		{
			if (item._id == id)
			{
				return item;
			}
		}

		foreach (PGFamousItem item in _wuList)
		{
			if (item._id == id)
			{
				return item;
			}
		}

		return null;
	}

	public List<PGFamousItem> GetItemListByFamousType(WSFamousType ft)
	{
		switch (ft)
		{
			case WSFamousType.WEI:
				return _weiList;
			case WSFamousType.SHU:
				return _shuList;
			case WSFamousType.WU:
				return _wuList;
		}

		return null;
	}

	/// <summary>
	/// Gives the share of the type's items with a level above zero, so 2 leveled items out of 5
	/// give 0.4. Types outside the three cases return 0.
	/// </summary>
	public float GetProgress(WSFamousType type)
	{
		float pro = 0f;
		switch (type)
		{
			case WSFamousType.WEI:
				{
					int count = 0;
					foreach (PGFamousItem info in _weiList)
					{
						if (info._level > 0)
						{
							count++;
						}
					}
					Debuger.Log("count:" + count + "--" + _weiList.Count);
					pro = count * 1.0f / _weiList.Count;
				}
				break;
			case WSFamousType.SHU:
				{
					int count = 0;
					foreach (PGFamousItem info in _shuList)
					{
						if (info._level > 0)
						{
							count++;
						}
					}
					pro = count * 1.0f / _shuList.Count;
				}
				break;
			case WSFamousType.WU:
				{
					int count = 0;
					foreach (PGFamousItem info in _wuList)
					{
						if (info._level > 0)
						{
							count++;
						}
					}
					pro = count * 1.0f / _wuList.Count;
				}
				break;
		}
		return pro;
	}

	/// <summary>
	/// Appends to the existing lists without clearing them and skips prototypes of any other type.
	/// </summary>
	public void InitLocal()
	{
		foreach (WSFamousInfo famousInfo in Game.getGame()._wsFamousInfoContainer._prototypeList)
		{
			PGFamousItem pgFamInfo = new PGFamousItem();
			switch (famousInfo._type)
			{
				case WSFamousType.WEI:
					// _baseInfo must be set before the item's InitLocal, which reads
					// _baseInfo._generalId.
					pgFamInfo._baseInfo = famousInfo;
					pgFamInfo.InitLocal();
					_weiList.Add(pgFamInfo);
					break;
				case WSFamousType.SHU:
					pgFamInfo._baseInfo = famousInfo;
					pgFamInfo.InitLocal();
					_shuList.Add(pgFamInfo);
					break;
				case WSFamousType.WU:
					pgFamInfo._baseInfo = famousInfo;
					pgFamInfo.InitLocal();
					_wuList.Add(pgFamInfo);
					break;
			}
		}
	}

	/// <summary>
	/// Counts items in all three lists at or above the level, so level 1 counts every leveled item.
	/// </summary>
	public int GetFamousCount(int level)
	{
		int count = 0;
		foreach (PGFamousItem info in _weiList)
		{
			if (info._level >= level)
			{
				count++;
			}
		}
		foreach (PGFamousItem info in _shuList)
		{
			if (info._level >= level)
			{
				count++;
			}
		}
		foreach (PGFamousItem info in _wuList)
		{
			if (info._level >= level)
			{
				count++;
			}
		}
		return count;
	}
}

public class PGFamousItem
{
	public int _level;
	public int _curExp;

	public WSFamousInfo _baseInfo;
	public WSGeneralInfo _general;

	public int _id
	{
		get
		{
			return _baseInfo._generalId;
		}
	}

	/// <summary>
	/// Looks up the experience for the next level, so an item at level 4 asks for level 5.
	/// </summary>
	public int GetMaxExpNeed()
	{
		return Game.getGame()._wsFamousUpgradeInfoContainer.GetExpNeddByLevel(_level + 1);
	}

	/// <summary>
	/// Joins localized parts only for stats whose level times per-level value is positive. A level
	/// of 0 or below returns an empty string.
	/// </summary>
	public string GetCurAdd()
	{
		string str = string.Empty;
		float value = 0f;
		if (_level > 0)
		{
			value = _level * _baseInfo._levelForce;
			if (value > 0)
			{
				str += Language.Get("武力+{0}", value);
			}
			value = _level * _baseInfo._levelIntellect;
			if (value > 0)
			{
				str += Language.Get("智力+{0}", value);
			}
			value = _level * _baseInfo._levelTroops;
			if (value > 0)
			{
				str += Language.Get("兵力+{0}", value);
			}
		}
		return str;
	}

	public void InitLocal()
	{
		WSGeneralInfo info = Game.getGame()._wsGeneralInfoContainer.GetPrototype(_baseInfo._generalId);
		_general = info;
	}
}
