/*
 * Equipment definition layered on the shared item fields, with stat bonuses, compose and suit
 * data, and methods that build display text. The description methods pull talent and suit records
 * from the game's global containers, so those must be loaded before any text is built.
 */
using UnityEngine;
using System;
using System.Collections.Generic; 

public class WSEquipInfo : WSItemShared
{
	public int _id;
	public int _itemId;
	public WSEquipType _eType;
	public QualityType _equipQuality;
	public float _force;
	public float _intellect;
	public float _troops;
	public float _forceRevise;
	public float _intellectRevise;
	public float _troopsRevise;
	public int _composeEquipId;
	public int[] _composeItemIds;
	public int[] _composeItemNums;
	public int _composeMaterialItemId;
	public int _composeMaterialCount;
	public int _suitId;
	public int _baseExp;
	public int _costMoney;
	public int _limitLevel;
	public int _baseValue;
	public List<int> _talentSkills = new List<int>();

	/// <summary>
	/// Adds one localized line per stat that is strictly positive, then one line per talent name.
	/// For example, force 10, intellect 0, troops 5 and one known talent give three lines. Talent
	/// ids with no record are skipped, and Trim drops the final newline.
	/// </summary>
	public string GetBaseDataDescription()
	{
		string str = string.Empty;
 
		if(_force > 0)
		{
			str += Language.Get("武力+{0}",new object[]{_force}) + Environment.NewLine;
		}
		if(_intellect > 0)
		{
			str += Language.Get("智力+{0}",new object[]{_intellect}) + Environment.NewLine;
		}
		if(_troops > 0)
		{
			str += Language.Get("兵力+{0}",new object[]{_troops}) + Environment.NewLine;
		}
		foreach(int tInfoId in _talentSkills)
		{
			WSTalentInfo tInfo = Game.getGame()._wsTalentInfoContainer.GetPrototype(tInfoId);
			if (tInfo == null) {
				continue;
			}
			str += tInfo._name + Environment.NewLine;
		}
		return str.Trim();
	}

	public string GetSuitDescription()
	{
		string str = string.Empty;
		// -1 marks equipment with no suit and yields an empty string.
		if(_suitId == -1)
		{
			return str;
		}

		WSSuitInfo suitInfo = Game.getGame()._wsSuitInfoContainer.GetPrototype(_suitId);
		str += suitInfo._name + Environment.NewLine;
		// Lists exactly four member equipment names, so the suit's _equipInfos is read at indexes
		// 0 to 3.
		for(int i=0;i<4;++i)
		{
			WSEquipInfo equipInfo = suitInfo._equipInfos[i];
			str += equipInfo._name + Environment.NewLine;
		}

		List<int> talentIdList = new List<int>();
		talentIdList.Add(suitInfo._twoTalentId);
		talentIdList.Add(suitInfo._threeTalentId);
		talentIdList.Add(suitInfo._fourTalentId);

		List<string> numStrList = new List<string>();
		numStrList.Add(Language.Get("两件效果:"));
		numStrList.Add(Language.Get("三件效果:"));
		numStrList.Add(Language.Get("四件效果:"));

		// Talent ids and labels line up by index for the two-, three- and four-piece bonuses. A
		// bonus whose talent is not found is left out without shifting the others.
		for(int i=0;i<talentIdList.Count;++i)
		{
			WSTalentInfo talent = Game.getGame()._wsTalentInfoContainer.GetPrototype(talentIdList[i]);
			if(talent != null)
			{
				str += numStrList[i] + talent._describe + Environment.NewLine;
			}
		}

		return str.Trim();
	}

	public string getTypeName()
	{
		return Global.getTypeName(_eType);
	}

	public string GetColorName()
	{
		// Wraps the name in a bracketed color tag chosen by quality and closes it with [-].
		return "[" + Global.GetColorByQuality(_equipQuality) + "]" + _name + "[-]";
	}
}
