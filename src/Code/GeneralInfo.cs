/*
 * Computes a general's attribute values from configuration tables and player state. The template
 * attributes are combined with additions from quality level, level and star/step progression to
 * form _baseValue, and tech and fame additions on top of that give _normalValue. GetValue goes
 * further. It gathers talents from quality, star, equipment, suits, refine and strengthen masters,
 * team members, society tech and titles. It scales the base attributes by the combined talent
 * fractions, then adds tech, fame, equipment and accompany values to fill a PGValueInfo. Star
 * percentages depend on per-star step limits set through SetStepLimit, because any star that was
 * never set reads as limit 0.
 */
using System;
using System.Collections.Generic;
using ixteTro;

/// <summary>
/// Three-attribute accumulator that the stat calculations pass between their steps.
/// </summary>
public class GeneralValueFloat
{
	public float _force;

	public float _intellect;

	public float _troops;

	public PGTalentInfo _talentInfo;

	/// <summary>
	/// Recomputed on each read as the plain sum of the three attributes, e.g. 10 + 20 + 30 = 60.
	/// </summary>
	public float _power
	{
		get
		{
			return _force + _intellect + _troops;
		}
	}

	/// <summary>
	/// Adds the other value's attributes into this instance in place. A null argument leaves it
	/// unchanged, so callers can pass lookup results that may be null without checking them.
	/// </summary>
	public void AddValue(GeneralValueFloat newValue)
	{
		if (!(newValue == null))
		{
			_force += newValue._force;
			_intellect += newValue._intellect;
			_troops += newValue._troops;
		}
	}

	/// <summary>
	/// Returns a fresh object holding the given value's three attributes. It reads nothing from
	/// this instance and does not copy _talentInfo. A null argument throws.
	/// </summary>
	public GeneralValueFloat NewValue(GeneralValueFloat value)
	{
		GeneralValueFloat generalValueFloat = new GeneralValueFloat();
		generalValueFloat._force = value._force;
		generalValueFloat._intellect = value._intellect;
		generalValueFloat._troops = value._troops;
		return generalValueFloat;
	}

	/// <summary>
	/// Scales each attribute in place by (1 + fraction), so a percent field of 0.2 turns 50 into
	/// 60. A null argument leaves the value unchanged.
	/// </summary>
	public void AddPercent(GeneralValueFloat percent)
	{
		if (!(percent == null))
		{
			_force *= 1f + percent._force;
			_intellect *= 1f + percent._intellect;
			_troops *= 1f + percent._troops;
		}
	}
}
/// <summary>
/// One owned general. It holds its identity (_gID for this instance, _baseGeneralID for the
/// template row) and its progression state (level, quality, star, step). It also holds the lineup
/// position that links it to equipment and accompany slots in player info.
/// </summary>
public class GeneralInfo
{
	/// <summary>
	/// Accumulates what decomposing a general returns: a money total plus item counts keyed by item
	/// id.
	/// </summary>
	public class Reconver
	{
		public int money;

		private Dictionary<int, int> itemDictionary = new Dictionary<int, int>();

		/// <summary>
		/// Adds avalue to the count already stored for akey, or stores it when the key is new.
		/// Repeated calls for the same item therefore sum, e.g. 3 then 5 gives 8.
		/// </summary>
		public void SetItemDictionary(int akey, int avalue)
		{
			if (itemDictionary.ContainsKey(akey))
			{
				int num = itemDictionary[akey];
				itemDictionary.Remove(akey);
				itemDictionary.Add(akey, num + avalue);
			}
			else
			{
				itemDictionary.Add(akey, avalue);
			}
		}

		/// <summary>
		/// Returns the dictionary field itself, so changes made by callers are seen here.
		/// </summary>
		public Dictionary<int, int> GetItemDictionay()
		{
			return itemDictionary;
		}
	}

	/// <summary>
	/// Instance id; GetTeamTalent compares it to skip the general itself.
	/// </summary>
	public long _gID;

	public int _baseGeneralID;

	/// <summary>
	/// Template data that most calculations dereference directly, so it must be set before any
	/// stat, name or skill is read.
	/// </summary>
	public WSGeneralInfo _baseGeneralInfo;

	/// <summary>
	/// Lineup slot. IDLE makes GetEquipList and GetTeamTalent return empty lists, so no equipment
	/// or team talents apply.
	/// </summary>
	public GeneralPosition _position;

	private int _Lv = 1;

	public int _star;

	/// <summary>
	/// Progress within the current star; GetNextAddPercentByStar compares it with that star's step
	/// limit.
	/// </summary>
	public int _step;

	public int _stepProgress;

	/// <summary>
	/// Step items spent so far; decomposition returns this many of the first step-cost item.
	/// </summary>
	public int _stepItemSpend;

	private OfficerState _state = OfficerState.IDLE;

	public AccompanyValue _accompany = new AccompanyValue();

	private OfficerQualityLevel _qualityLevel = OfficerQualityLevel.NORMAL;

	/// <summary>
	/// Talents unlocked by quality level, rebuilt by RefreshTalents whenever _rankLevel is
	/// assigned.
	/// </summary>
	public List<CTalentInfo> _talentList = new List<CTalentInfo>();

	public int _order = -1;

	/// <summary>
	/// Maps a star to the number of steps it holds. Stars missing from it read as 0 through
	/// GetStepLimit.
	/// </summary>
	private Dictionary<int, int> _stepLimitInfo = new Dictionary<int, int>();

	public int Lv
	{
		get
		{
			return _Lv;
		}
		set
		{
			_Lv = value;
		}
	}

	/// <summary>
	/// Increments the level and returns the new value; no upper bound is applied here.
	/// </summary>
	public int Upgrade()
	{
		return ++_Lv;
	}

	/// <summary>
	/// Template name plus a suffix chosen from the current quality level.
	/// </summary>
	public string Name
	{
		get
		{
			return _baseGeneralInfo._name + Global.GetGeneralsNameSuffix(_qualityLevel, false);
		}
	}

	public OfficerState State
	{
		get
		{
			return _state;
		}
		// Each assignment refreshes the player's battle-general list when player info exists.
		// Setting IDLE also resets the position to IDLE, so later stat reads drop equipment and
		// team talents for this general.
		set
		{
			_state = value;
			if (Game.getGame()._playerInfo != null)
			{
				Game.getGame()._playerInfo.UpdateBattleGeneralList();
			}
			if (value == OfficerState.IDLE)
			{
				_position = GeneralPosition.IDLE;
			}
			else if (Game.getGame()._playerInfo != null)
			{
			}
		}
	}

	/// <summary>
	/// Built fresh on each read from the template attributes plus the quality-level, level and
	/// current-star additions. Changing the returned object does not affect the general.
	/// </summary>
	public GeneralValueFloat _baseValue
	{
		get
		{
			GeneralValueFloat generalValueFloat = new GeneralValueFloat();
			generalValueFloat._force = _baseGeneralInfo._strength;
			generalValueFloat._intellect = _baseGeneralInfo._intelligence;
			generalValueFloat._troops = _baseGeneralInfo._troops;
			generalValueFloat.AddValue(GetValueAddByQualityLevel(_qualityLevel));
			generalValueFloat.AddValue(GetValueAddByUpgrade(_Lv));
			generalValueFloat.AddValue(GetValueAddByStar());
			return generalValueFloat;
		}
	}

	/// <summary>
	/// Adds tech and fame bonuses to _baseValue. The base value is read once into a local, so the
	/// tech bonus is computed from the same object that is summed.
	/// </summary>
	public GeneralValueFloat _normalValue
	{
		get
		{
			GeneralValueFloat generalValueFloat = new GeneralValueFloat();
			GeneralValueFloat baseValue = _baseValue;
			generalValueFloat.AddValue(baseValue);
			generalValueFloat.AddValue(GetValueAddByTech(baseValue));
			generalValueFloat.AddValue(GetValueAddByFamous());
			return generalValueFloat;
		}
	}

	/// <summary>
	/// Sum of the three normal-value attributes; the whole chain is recalculated on every read.
	/// </summary>
	public float _powerNormal
	{
		get
		{
			return _normalValue._power;
		}
	}

	public OfficerQualityLevel _rankLevel
	{
		get
		{
			return _qualityLevel;
		}
		// Setting the quality level also rebuilds _talentList, which keeps the quality talents in
		// step with the level.
		set
		{
			_qualityLevel = value;
			RefreshTalents();
		}
	}

	/// <summary>
	/// Active skill prototype for the template's skill id at the current quality level.
	/// </summary>
	public WSSkillInfo ActiveSikll
	{
		get
		{
			return Game.getGame()._wsSkillInfoContainer.GetPrototype(_baseGeneralInfo._activeSkill, _qualityLevel);
		}
	}

	/// <summary>
	/// Clears and refills _talentList from the template's unactivated skill list. It takes entries
	/// whose index is at most the quality level's numeric value minus 2, so a level whose value is
	/// 4 takes indices 0 to 2. Ids with no talent prototype are skipped without moving that cap.
	/// </summary>
	private void RefreshTalents()
	{
		_talentList.Clear();
		WSTalentInfoContainer wSTalentInfoContainer = Game.getGame()._wsTalentInfoContainer;
		for (int i = 0; i < _baseGeneralInfo._unActiveSkillList.Count; i++)
		{
			if (i > (int)(_qualityLevel - 2))
			{
				break;
			}
			WSTalentInfo prototype = wSTalentInfoContainer.GetPrototype(_baseGeneralInfo._unActiveSkillList[i]);
			if (prototype != null)
			{
				CTalentInfo cTalentInfo = new CTalentInfo();
				cTalentInfo._baseInfo = prototype;
				_talentList.Add(cTalentInfo);
			}
		}
	}

	public string GetGeneralTypeName()
	{
		return _baseGeneralInfo.GetGeneralTypeName();
	}

	/// <summary>
	/// Quality bonus is the template attributes times a multiplier chosen by template quality and
	/// qLevel. For example, GENERAL_QUALITY_4 at ZHEN with strength 100 adds 100 force. Any quality
	/// or level not listed gives a multiplier of 0, so the result is all zeros.
	/// </summary>
	public GeneralValueFloat GetValueAddByQualityLevel(OfficerQualityLevel qLevel)
	{
		GeneralValueFloat generalValueFloat = new GeneralValueFloat();
		float num = 0f;
		if (_baseGeneralInfo._quality == GeneralQuality.GENERAL_QUALITY_3)
		{
			switch (qLevel)
			{
			case OfficerQualityLevel.NORMALONE:
				num = 0.2f;
				break;
			case OfficerQualityLevel.NORMALTWO:
				num = 0.4f;
				break;
			case OfficerQualityLevel.ZHEN:
				num = 0.6f;
				break;
			case OfficerQualityLevel.ZHENONE:
				num = 0.8f;
				break;
			case OfficerQualityLevel.ZHENTWO:
				num = 1f;
				break;
			case OfficerQualityLevel.GUI:
				num = 1.2f;
				break;
			case OfficerQualityLevel.GUIONE:
				num = 1.4f;
				break;
			case OfficerQualityLevel.GUITWO:
				num = 1.65f;
				break;
			case OfficerQualityLevel.GUITHREE:
				num = 2f;
				break;
			case OfficerQualityLevel.SHEN:
				num = 2.4f;
				break;
			}
		}
		else if (_baseGeneralInfo._quality == GeneralQuality.GENERAL_QUALITY_4)
		{
			switch (qLevel)
			{
			case OfficerQualityLevel.NORMALONE:
				num = 0.3f;
				break;
			case OfficerQualityLevel.NORMALTWO:
				num = 0.6f;
				break;
			case OfficerQualityLevel.ZHEN:
				num = 1f;
				break;
			case OfficerQualityLevel.ZHENONE:
				num = 1.3f;
				break;
			case OfficerQualityLevel.ZHENTWO:
				num = 1.7f;
				break;
			case OfficerQualityLevel.GUI:
				num = 2.2f;
				break;
			case OfficerQualityLevel.GUIONE:
				num = 2.55f;
				break;
			case OfficerQualityLevel.GUITWO:
				num = 3f;
				break;
			case OfficerQualityLevel.GUITHREE:
				num = 3.55f;
				break;
			case OfficerQualityLevel.SHEN:
				num = 4.2f;
				break;
			}
		}
		generalValueFloat._force = _baseGeneralInfo._strength * num;
		generalValueFloat._intellect = _baseGeneralInfo._intelligence * num;
		generalValueFloat._troops = _baseGeneralInfo._troops * num;
		return generalValueFloat;
	}

	/// <summary>
	/// Level bonus grows linearly from zero at level 1, with per-level increments that depend on
	/// general type. A GENERAL_TYPE_YONG at level 10 gets 27 force, 9 intellect and 18 troops.
	/// Types not listed return zeros.
	/// </summary>
	public GeneralValueFloat GetValueAddByUpgrade(int level)
	{
		GeneralValueFloat generalValueFloat = new GeneralValueFloat();
		switch (_baseGeneralInfo._type)
		{
		case GeneralType.GENERAL_TYPE_YONG:
			generalValueFloat._force = (level - 1) * 3;
			generalValueFloat._intellect = (level - 1) * 1;
			generalValueFloat._troops = (level - 1) * 2;
			break;
		case GeneralType.GENERAL_TYPE_JIANG:
			generalValueFloat._force = (level - 1) * 2;
			generalValueFloat._intellect = (level - 1) * 1;
			generalValueFloat._troops = (level - 1) * 3;
			break;
		case GeneralType.GENERAL_TYPE_ZHI:
			generalValueFloat._force = (level - 1) * 2;
			generalValueFloat._intellect = (level - 1) * 2;
			generalValueFloat._troops = (level - 1) * 2;
			break;
		case GeneralType.GENERAL_TYPE_CE:
			generalValueFloat._force = (level - 1) * 1;
			generalValueFloat._intellect = (level - 1) * 3;
			generalValueFloat._troops = (level - 1) * 2;
			break;
		}
		return generalValueFloat;
	}

	/// <summary>
	/// Accompany bonus for the three main attributes, one slot lookup each. Morale is read
	/// separately by GetValue.
	/// </summary>
	public GeneralValueFloat GetValueAddByAccompany()
	{
		float value = GetValueAddByAccompanyCell(RetainerType.FORCE);
		float value2 = GetValueAddByAccompanyCell(RetainerType.INTELLIGENCE);
		float value3 = GetValueAddByAccompanyCell(RetainerType.TROOPS);
		return new GeneralValueFloat
		{
			_force = value,
			_intellect = value2,
			_troops = value3
		};
	}

	/// <summary>
	/// Finds the general accompanying this position in the given slot and returns 0 if there is
	/// none. When that companion's template id matches the friend entry configured for this general
	/// and slot, the entry's add id is passed to PGMathTool as equipSetID; otherwise 0 is passed.
	/// Requires player info to exist.
	/// </summary>
	public float GetValueAddByAccompanyCell(RetainerType type)
	{
		GeneralInfo accompany = Game.getGame()._playerInfo.GetAccompany(_position, type);
		float result = 0f;
		if (accompany != null)
		{
			int equipSetID = 0;
			WSGeneralFriendsInfo prototype = Game.getGame()._wsGeneralFriendsInfoContainer.GetPrototype(_baseGeneralID);
			if (prototype != null)
			{
				switch (type)
				{
				case RetainerType.FORCE:
					if (accompany._baseGeneralID == prototype._forceGeneral)
					{
						equipSetID = prototype._forceAdd;
					}
					break;
				case RetainerType.INTELLIGENCE:
					if (accompany._baseGeneralID == prototype._intellectGeneral)
					{
						equipSetID = prototype._intellectAdd;
					}
					break;
				case RetainerType.TROOPS:
					if (accompany._baseGeneralID == prototype._troopsGeneral)
					{
						equipSetID = prototype._troopsAdd;
					}
					break;
				case RetainerType.MORALE:
					if (accompany._baseGeneralID == prototype._moraleGeneral)
					{
						equipSetID = prototype._moraleAdd;
					}
					break;
				}
			}
			result = PGMathTool.GetAccompanyAddValue(accompany, type, equipSetID);
		}
		return result;
	}

	/// <summary>
	/// Sums each equipped item's value; the result is zeros for an idle general.
	/// </summary>
	public GeneralValueFloat GetValueAddByEquip()
	{
		GeneralValueFloat generalValueFloat = new GeneralValueFloat();
		List<CEquipInfo> equipList = GetEquipList();
		foreach (CEquipInfo item in equipList)
		{
			generalValueFloat.AddValue(item.GetValue());
		}
		return generalValueFloat;
	}

	public GeneralValueFloat GetValueAddByTech(GeneralValueFloat baseValue)
	{
		return Game.getGame()._playerInfo.GetValueAddByTech(_baseGeneralInfo._armyType, baseValue);
	}

	/// <summary>
	/// Fame bonus comes from player info and does not depend on this general.
	/// </summary>
	public GeneralValueFloat GetValueAddByFamous()
	{
		return Game.getGame()._playerInfo.GetValueAddByFamous();
	}

	/// <summary>
	/// Same composition as _baseValue, but with a chosen quality level and level, and with either
	/// the current or the next star/step percentages. GetValue uses it for previews.
	/// </summary>
	private GeneralValueFloat GetBaseValue(OfficerQualityLevel qLevel, int level, bool showNextStar)
	{
		GeneralValueFloat generalValueFloat = new GeneralValueFloat();
		generalValueFloat._force = _baseGeneralInfo._strength;
		generalValueFloat._intellect = _baseGeneralInfo._intelligence;
		generalValueFloat._troops = _baseGeneralInfo._troops;
		generalValueFloat.AddValue(GetValueAddByQualityLevel(qLevel));
		generalValueFloat.AddValue(GetValueAddByUpgrade(level));
		if (showNextStar)
		{
			generalValueFloat.AddValue(GetValueAddByStarNext());
		}
		else
		{
			generalValueFloat.AddValue(GetValueAddByStar());
		}
		return generalValueFloat;
	}

	/// <summary>
	/// Assigns limits by list index, so list[0] becomes star 0's limit.
	/// </summary>
	public void SetStepLimit(List<int> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			SetStepLimit(i, list[i]);
		}
	}

	/// <summary>
	/// Replaces any limit already stored for the star.
	/// </summary>
	public void SetStepLimit(int star, int limit)
	{
		if (_stepLimitInfo.ContainsKey(star))
		{
			_stepLimitInfo.Remove(star);
		}
		_stepLimitInfo.Add(star, limit);
	}

	/// <summary>
	/// Returns 0 for a star never set, since TryGetValue leaves the out value at its default.
	/// </summary>
	public int GetStepLimit(int star)
	{
		int value = 0;
		_stepLimitInfo.TryGetValue(star, out value);
		return value;
	}

	/// <summary>
	/// Star bonuses are percentages of the template attributes; strength 200 with a force percent
	/// of 15 adds 30 force.
	/// </summary>
	private GeneralValueFloat GetValueAddByStar()
	{
		GeneralValueFloat generalValueFloat = new GeneralValueFloat();
		GeneralValueFloat curAddPercentByStar = GetCurAddPercentByStar();
		generalValueFloat._force = (float)_baseGeneralInfo._strength * curAddPercentByStar._force / 100f;
		generalValueFloat._intellect = (float)_baseGeneralInfo._intelligence * curAddPercentByStar._intellect / 100f;
		generalValueFloat._troops = (float)_baseGeneralInfo._troops * curAddPercentByStar._troops / 100f;
		return generalValueFloat;
	}

	private GeneralValueFloat GetValueAddByStarNext()
	{
		GeneralValueFloat generalValueFloat = new GeneralValueFloat();
		GeneralValueFloat nextAddPercentByStar = GetNextAddPercentByStar();
		generalValueFloat._force = (float)_baseGeneralInfo._strength * nextAddPercentByStar._force / 100f;
		generalValueFloat._intellect = (float)_baseGeneralInfo._intelligence * nextAddPercentByStar._intellect / 100f;
		generalValueFloat._troops = (float)_baseGeneralInfo._troops * nextAddPercentByStar._troops / 100f;
		return generalValueFloat;
	}

	public GeneralValueFloat GetCurAddPercentByStar()
	{
		return GetAddPercentByStar(_star, _step);
	}

	/// <summary>
	/// Once _step reaches the star's limit, the preview moves to step 0 of the next star; otherwise
	/// it is the next step of the current star. With limit 5 and step 5 at star 2, it reads star 3,
	/// step 0.
	/// </summary>
	public GeneralValueFloat GetNextAddPercentByStar()
	{
		int stepLimit = GetStepLimit(_star);
		if (_step >= stepLimit)
		{
			return GetAddPercentByStar(_star + 1, 0);
		}
		return GetAddPercentByStar(_star, _step + 1);
	}

	/// <summary>
	/// Cumulative percent up to (star, step). For each star from 0 to the target it adds that
	/// star's attributes, then the attributes of steps 1 through that star's limit; the target star
	/// uses steps 1 through step instead. For example, star 1 step 2 with star 0's limit at 3 sums
	/// star 0, its steps 1 to 3, star 1, and its steps 1 to 2. The result is zeros when star
	/// exceeds the configured maximum or step exceeds the star's limit.
	/// </summary>
	private GeneralValueFloat GetAddPercentByStar(int star, int step)
	{
		GeneralValueFloat generalValueFloat = new GeneralValueFloat();
		WSGeneralsStarContainer wSGeneralsStarContainer = Game.getGame()._wsGeneralsStarContainer;
		if (star > wSGeneralsStarContainer._maxStar)
		{
			return generalValueFloat;
		}
		if (step > GetStepLimit(star))
		{
			return generalValueFloat;
		}
		for (int i = 0; i <= star; i++)
		{
			WSGeneralsStar wSGeneralsStar = Game.getGame()._wsGeneralsStarContainer.GetPrototypeByStar(i);
			if (wSGeneralsStar != null)
			{
				generalValueFloat._force += wSGeneralsStar._attributes[0];
				generalValueFloat._intellect += wSGeneralsStar._attributes[1];
				generalValueFloat._troops += wSGeneralsStar._attributes[2];
			}
			int stepLimit = GetStepLimit(i);
			if (i == star)
			{
				stepLimit = step;
			}
			for (int j = 1; j <= stepLimit; j++)
			{
				WSGeneralsStepInStar wSGeneralsStepInStar = Game.getGame()._wsGeneralsStepInStarContainer.GetPrototypeByStarAndStep(i, j);
				generalValueFloat._force += wSGeneralsStepInStar._attributes[0];
				generalValueFloat._intellect += wSGeneralsStepInStar._attributes[1];
				generalValueFloat._troops += wSGeneralsStepInStar._attributes[2];
			}
		}
		return generalValueFloat;
	}

	public List<CTalentInfo> GetCurActiveTalentListByStar()
	{
		return GetActiveTalentListByStar(_star);
	}

	public List<CTalentInfo> GetNextActiveTalentListByStar()
	{
		return GetActiveTalentListByStar(_star + 1);
	}

	/// <summary>
	/// A star opens the first _openTalentCount entries of the template's star skill list. None are
	/// opened if that list is shorter than the count, and stars past the maximum give an empty
	/// list.
	/// </summary>
	private List<CTalentInfo> GetActiveTalentListByStar(int star)
	{
		List<CTalentInfo> list = new List<CTalentInfo>();
		WSGeneralsStarContainer wSGeneralsStarContainer = Game.getGame()._wsGeneralsStarContainer;
		if (star > wSGeneralsStarContainer._maxStar)
		{
			return list;
		}
		WSGeneralsStar wSGeneralsStar = Game.getGame()._wsGeneralsStarContainer.GetPrototypeByStar(star);
		if (wSGeneralsStar != null && _baseGeneralInfo._starSkill.Length >= wSGeneralsStar._openTalentCount)
		{
			for (int i = 0; i < wSGeneralsStar._openTalentCount; i++)
			{
				CTalentInfo item = new CTalentInfo(_baseGeneralInfo._starSkill[i]);
				list.Add(item);
			}
		}
		// A star above 0 is expected to open at least one talent, so an empty result is logged as
		// an error but still returned.
		if (star > 0 && list.Count < 1)
		{
			Debuger.LogError("武将星级大于0但是激活的天赋数量小于1");
		}
		return list;
	}

	/// <summary>
	/// Decomposition return. The per-level _soul values for levels 1 to the current level, the
	/// quality-level money costs and the star money costs (star 0 included) go into one total.
	/// Money is 80% of that total plus the template value. Returned items are soul and chips from
	/// the current quality row, chips and items for each star, and the spent step items.
	/// </summary>
	public Reconver GetDecomposeValue()
	{
		Reconver reconver = new Reconver();
		WSCardUpgradeSoulContainer wSCardUpgradeSoulCaontainer = Game.getGame()._wsCardUpgradeSoulCaontainer;
		int num = 0;
		for (int i = 1; i <= _Lv; i++)
		{
			WSCardUpgradeSoul prototype = wSCardUpgradeSoulCaontainer.GetPrototype(i);
			num += prototype._soul;
		}
		WSUpQualityInfo prototype2 = Game.getGame()._wsUpQualityInfoContainer.GetPrototype(_baseGeneralInfo._quality, _qualityLevel);
		WSGeneralChipInfo prototypeByGeneralId = Game.getGame()._wsGeneralChipInfoContainer.GetPrototypeByGeneralId(_baseGeneralID);
		if (prototype2 != null)
		{
			reconver.SetItemDictionary(Game.getGame()._config.soul4ItemId, prototype2._returnItemNum + _baseGeneralInfo._baseDecomposeSoulCount);
		}
		if (prototype2 != null && prototypeByGeneralId != null)
		{
			reconver.SetItemDictionary(prototypeByGeneralId._itemId, prototype2._returnChipNum + _baseGeneralInfo._baseDecomposeChipCount);
		}
		// Quality costs for levels 1 through the current level's numeric value.
		for (int j = 1; j <= (int)_qualityLevel; j++)
		{
			prototype2 = Game.getGame()._wsUpQualityInfoContainer.GetPrototype(_baseGeneralInfo._quality, (OfficerQualityLevel)j);
			num += prototype2._costMoney;
		}
		for (int k = 0; k <= _star; k++)
		{
			WSGeneralsStar prototypeByStar = Game.getGame()._wsGeneralsStarContainer.GetPrototypeByStar(k);
			if (prototypeByStar != null)
			{
				num += prototypeByStar._costMoney;
				if (prototypeByGeneralId != null)
				{
					reconver.SetItemDictionary(prototypeByGeneralId._itemId, prototypeByStar._costChipNum);
				}
				for (int l = 0; l < prototypeByStar._costItemIds.Length; l++)
				{
					reconver.SetItemDictionary(prototypeByStar._costItemIds[l], prototypeByStar._costItemNums[l]);
				}
			}
		}
		// All spent step items come back as the first cost item of the first step prototype,
		// counted by _stepItemSpend.
		WSGeneralsStepInStar wSGeneralsStepInStar = Game.getGame()._wsGeneralsStepInStarContainer._prototypeList[0];
		if (wSGeneralsStepInStar._costItemIds.Length > 0)
		{
			reconver.SetItemDictionary(wSGeneralsStepInStar._costItemIds[0], _stepItemSpend);
		}
		// The cast truncates, e.g. a total of 1001 gives 800.
		reconver.money += (int)((double)num * 0.8);
		reconver.money += _baseGeneralInfo._value;
		return reconver;
	}

	/// <summary>
	/// Fills in the active skill description. Each buff id in braces becomes kMath × intellect +
	/// bMath, truncated, for buffs with a nonzero factor. {time} becomes intellect / 160, capped at
	/// half the longest buff time. Intellect 400 gives 2, but with a longest time of 3 the cap is 1
	/// after integer halving, so 1 is shown. The result is empty when there is no active skill.
	/// </summary>
	public string GetSkillIntro()
	{
		WSSkillInfo activeSikll = ActiveSikll;
		string text = string.Empty;
		if (activeSikll != null)
		{
			text = activeSikll._describe;
			float intellect = _normalValue._intellect;
			int num = 0;
			foreach (int item in activeSikll._buffList)
			{
				WSBuffInfo prototype = Game.getGame()._wsBuffInfoContainer.GetPrototype(item);
				if (prototype == null)
				{
					continue;
				}
				if (prototype._time > num)
				{
					num = prototype._time;
				}
				if (prototype._kMath != 0f || prototype._bMath != 0f)
				{
					int num2 = (int)(prototype._kMath * intellect + prototype._bMath);
					text = text.Replace("{" + item + "}", num2.ToString());
				}
			}
			int num3 = (int)(intellect / 160f);
			if (num3 > num / 2)
			{
				num3 = num / 2;
			}
			text = text.Replace("{time}", num3.ToString());
		}
		return text;
	}

	/// <summary>
	/// Talent the next quality level would unlock, at index (current level value minus 1), which
	/// matches RefreshTalents' cap one level higher. Returns null at SHEN or when the list is too
	/// short.
	/// </summary>
	public WSTalentInfo GetNextTalent()
	{
		if (_qualityLevel == OfficerQualityLevel.SHEN)
		{
			return null;
		}
		int num = (int)_qualityLevel + 1 - 2;
		if (_baseGeneralInfo._unActiveSkillList.Count > num)
		{
			WSTalentInfo prototype = Game.getGame()._wsTalentInfoContainer.GetPrototype(_baseGeneralInfo._unActiveSkillList[num]);
			return prototype;
		}
		return null;
	}

	/// <summary>
	/// Full battle stats, optionally previewing the next quality level and/or the next star.
	/// Talents from every source merge into one PGTalentInfo whose attribute fields act as
	/// fractions of the base, so base force 100 with talent force 0.1 gives 110 before tech and
	/// fame. Tech receives the chosen base, not the talent-scaled value. Equipment (plus strengthen
	/// master) and accompany values are added last, and hp, attack and defense come from those
	/// totals.
	/// </summary>
	public PGValueInfo GetValue(bool showNextQualityLevel = false, bool showNextStar = false)
	{
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		PGValueInfo pGValueInfo = new PGValueInfo();
		List<CTalentInfo> list = new List<CTalentInfo>();
		list.AddRange(_talentList);
		// Preview adds the talent the next quality level would unlock, using the same index as
		// GetNextTalent.
		if (showNextQualityLevel)
		{
			int num = (int)(_rankLevel - 1);
			if (num >= 0 && num < _baseGeneralInfo._unActiveSkillList.Count)
			{
				CTalentInfo cTalentInfo = new CTalentInfo(_baseGeneralInfo._unActiveSkillList[num]);
				if (cTalentInfo != null)
				{
					list.Add(cTalentInfo);
				}
			}
		}
		// Star talents come from either the next or the current star, never both, so they are not
		// counted twice.
		if (showNextStar)
		{
			list.AddRange(GetNextActiveTalentListByStar());
		}
		else
		{
			list.AddRange(GetCurActiveTalentListByStar());
		}
		List<CEquipInfo> equipList = GetEquipList();
		foreach (CEquipInfo item in equipList)
		{
			list.AddRange(item._talentList);
		}
		list.AddRange(GetEquipSuitTalent(equipList));
		list.AddRange(GetEquipRefineMasterTalent(equipList));
		list.AddRange(GetTeamTalent());
		PGSocietyTechInfo techInfo = playerInfo._societyInfo._techInfo;
		if (techInfo != null)
		{
			list.AddRange(techInfo.GetWarTalentList());
		}
		list.AddRange(playerInfo._playerTitleMG.GetCurTitleTalent());
		WSEquipStrengthenMasterInfo equipStrengthenMaster = GetEquipStrengthenMaster(equipList);
		PGTalentInfo talentValue = PGTalentInfo.GetTalentValue(list);
		GeneralValueFloat generalValueFloat = null;
		if (showNextQualityLevel || showNextStar)
		{
			OfficerQualityLevel qLevel = _qualityLevel;
			if (showNextQualityLevel)
			{
				qLevel = (OfficerQualityLevel)((int)(_qualityLevel + 1));
			}
			generalValueFloat = GetBaseValue(qLevel, _Lv, showNextStar);
		}
		else
		{
			generalValueFloat = _baseValue;
		}
		GeneralValueFloat generalValueFloat2 = new GeneralValueFloat();
		generalValueFloat2.AddValue(generalValueFloat);
		generalValueFloat2._force += generalValueFloat._force * talentValue._force;
		generalValueFloat2._intellect += generalValueFloat._intellect * talentValue._intellect;
		generalValueFloat2._troops += generalValueFloat._troops * talentValue._troops;
		generalValueFloat2.AddValue(GetValueAddByTech(generalValueFloat));
		generalValueFloat2.AddValue(GetValueAddByFamous());
		GeneralValueFloat valueAddByEquip = GetValueAddByEquip();
		if (equipStrengthenMaster != null)
		{
			valueAddByEquip._force += equipStrengthenMaster._addForce;
			valueAddByEquip._intellect += equipStrengthenMaster._addIntellect;
			valueAddByEquip._troops += equipStrengthenMaster._addTroops;
		}
		GeneralValueFloat valueAddByAccompany = GetValueAddByAccompany();
		// Morale from the accompany slot feeds only _morale, not the three attributes.
		float valueAddByAccompanyCell = GetValueAddByAccompanyCell(RetainerType.MORALE);
		GeneralValueFloat generalValueFloat3 = new GeneralValueFloat();
		generalValueFloat3.AddValue(generalValueFloat2);
		generalValueFloat3.AddValue(valueAddByEquip);
		generalValueFloat3.AddValue(valueAddByAccompany);
		pGValueInfo._force = generalValueFloat3._force;
		pGValueInfo._intellect = generalValueFloat3._intellect;
		pGValueInfo._troops = generalValueFloat3._troops;
		pGValueInfo._hp = PGValueInfo.GetHp(generalValueFloat3._troops, _baseGeneralInfo._armyType, talentValue._hpRevise, talentValue._hpValue);
		pGValueInfo._attackValue = PGValueInfo.GetAttackValue(generalValueFloat3._force, _baseGeneralInfo._armyType, talentValue._attackRevise, talentValue._attackValue);
		pGValueInfo._defenseValue = PGValueInfo.GetDefenseValue(generalValueFloat3._force, talentValue._defenseRevise, talentValue._defenseValue);
		pGValueInfo._attackAddPercent = talentValue._attackAddPercent;
		pGValueInfo._attackReducePercent = talentValue._attackReducePercent;
		pGValueInfo._skillHarmPercent = talentValue._skillHarmPercent;
		pGValueInfo._skillDefensePercent = talentValue._skillDefensePercent;
		pGValueInfo._hitPercent = talentValue._hitPercent;
		pGValueInfo._hitDefensePercent = talentValue._hitDefensePercent;
		pGValueInfo._stormHitPercent = talentValue._stormhitPercent;
		pGValueInfo._stormHitDefensePercent = talentValue._stormHitDefensePercent;
		pGValueInfo._parryPercent = talentValue._parryPercent;
		pGValueInfo._parryBreakPercent = talentValue._parryBreakPercent;
		pGValueInfo.CalculatePower();
		// The general, equipment and accompany parts are also kept separately.
		pGValueInfo._threeValueGeneral = generalValueFloat2;
		pGValueInfo._threeValueEquip = valueAddByEquip;
		pGValueInfo._threeValueAccompany = valueAddByAccompany;
		pGValueInfo._morale = talentValue._morale + valueAddByAccompanyCell;
		if (equipStrengthenMaster != null)
		{
			pGValueInfo._morale += equipStrengthenMaster._addMorale;
		}
		return pGValueInfo;
	}

	/// <summary>
	/// Collects equipped items for each slot from Weapon through Shoes in enum order; idle generals
	/// have none.
	/// </summary>
	public List<CEquipInfo> GetEquipList()
	{
		List<CEquipInfo> list = new List<CEquipInfo>();
		if (_position == GeneralPosition.IDLE)
		{
			return list;
		}
		for (WSEquipType wSEquipType = WSEquipType.Weapon; wSEquipType <= WSEquipType.Shoes; wSEquipType++)
		{
			CEquipInfo equip = Game.getGame()._playerInfo.GetEquip(_position, wSEquipType);
			if (equip != null)
			{
				list.Add(equip);
			}
		}
		return list;
	}

	/// <summary>
	/// For each distinct suit among the equipment, adds the two-, three- and four-piece talents
	/// once the player's count for this position reaches 2, 3 or 4. Suit ids of 0 or below and
	/// suits with no prototype are skipped.
	/// </summary>
	public List<CTalentInfo> GetEquipSuitTalent(List<CEquipInfo> equipList)
	{
		List<CTalentInfo> list = new List<CTalentInfo>();
		List<int> list2 = new List<int>();
		foreach (CEquipInfo equip in equipList)
		{
			int num = equip._baseEquipInfo._suitId;
			if (num <= 0)
			{
				continue;
			}
			WSSuitInfo prototype = Game.getGame()._wsSuitInfoContainer.GetPrototype(num);
			if (prototype == null || list2.Contains(num))
			{
				continue;
			}
			list2.Add(num);
			int suitCount = Game.getGame()._playerInfo.GetSuitCount((int)_position, num);
			if (suitCount >= 2)
			{
				list.Add(new CTalentInfo(prototype._twoTalentId));
				if (suitCount >= 3)
				{
					list.Add(new CTalentInfo(prototype._threeTalentId));
					if (suitCount >= 4)
					{
						list.Add(new CTalentInfo(prototype._fourTalentId));
					}
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Needs at least four equipped items. The master row is chosen by the lowest refine level
	/// among them, so levels 5, 3, 7 and 4 use row 3. A missing row gives no talents.
	/// </summary>
	public List<CTalentInfo> GetEquipRefineMasterTalent(List<CEquipInfo> equipList)
	{
		List<CTalentInfo> list = new List<CTalentInfo>();
		if (equipList.Count < 4)
		{
			return list;
		}
		int num = -1;
		foreach (CEquipInfo equip in equipList)
		{
			if (num == -1 || equip.RefineLevel < num)
			{
				num = equip.RefineLevel;
			}
		}
		WSEquipRefineMasterInfo prototype = Game.getGame()._wsEquipRefineMasterContainer.GetPrototype(num);
		if (prototype == null)
		{
			return list;
		}
		foreach (int talent in prototype._talents)
		{
			list.Add(new CTalentInfo(talent));
		}
		return list;
	}

	/// <summary>
	/// Same lowest-level rule as the refine master, but on strengthen level. Returns null with
	/// fewer than four items or when no row exists.
	/// </summary>
	public WSEquipStrengthenMasterInfo GetEquipStrengthenMaster(List<CEquipInfo> equipList)
	{
		WSEquipStrengthenMasterInfo result = null;
		if (equipList.Count < 4)
		{
			return null;
		}
		int num = -1;
		foreach (CEquipInfo equip in equipList)
		{
			if (num == -1 || equip._level < num)
			{
				num = equip._level;
			}
		}
		result = Game.getGame()._wsEquipStrengthenMasterContainer.GetPrototype(num);
		return result;
	}

	/// <summary>
	/// Collects talents of the other battle generals whose IsTeamTalentWork accepts this general.
	/// The general itself is skipped by _gID, and idle generals get none.
	/// </summary>
	public List<CTalentInfo> GetTeamTalent()
	{
		List<CTalentInfo> list = new List<CTalentInfo>();
		if (_position == GeneralPosition.IDLE)
		{
			return list;
		}
		List<GeneralInfo> battleGeneralList = Game.getGame()._playerInfo.CurBattleGeneralList();
		foreach (GeneralInfo generalInfo in battleGeneralList)
		{
			if (generalInfo._gID == _gID)
			{
				continue;
			}
			foreach (CTalentInfo talent in generalInfo._talentList)
			{
				if (talent.IsTeamTalentWork(this))
				{
					list.Add(talent);
				}
			}
		}
		return list;
	}
}
