/// <summary>
/// Holds the data for one battle and works out which combo skills each side can use. BattleUnitInfo
/// carries one unit's stats, and BattleInfo keeps a unit list and a combo-skill list for each side.
/// InitMyComboSkill and InitEnemyComboSkill read their side's unit list, so fill that list before
/// calling them. Each one then rebuilds its combo list from the game-wide prototype list.
/// FindSelfComboSkill and FindEnemyComboSkill look up entries by skill id afterwards, while
/// FindSelfCombo and FindEnemyCombo look up by group while the lists are being built.
/// </summary>
public class BattleUnitInfo
{
    public long _gGeneralId = 0;
    public int _dataId = 0;
    public int _force = 0;
    public int _intellect = 0;
    public float _hpCurrent = 0;
    public float _hpTotal = 0;
    public float _speed = 0;
    public int _rotate = 0;
    public BattleFormation _formation = null;
    public ixteTro.TeamType _rushType;
    public BattleGeneralType _gType; // 兵种
    public int _morale = 0;
    public int _moraleMax = 0;
    public bool _invisible = false;
    public int _level = 0;
    public ixteTro.OfficerQualityLevel _qLevel = ixteTro.OfficerQualityLevel.NORMAL; // 品阶
    public int _techLevel = 1;
};

public class BattleInfo
{
    public int _timeLimit = 0; // 战斗时常限制
	public int _stageId = 0; // 关卡ID
	public ixteTro.StageType _stageType;	// 关卡类型 
    public int _fiefId = 0; // 领地ID
    public long _fiefTargetID; // 领地目标地盘ID
    public int _attackRank = 0;
	public BattleType _type; // 战斗类型
	public bool _isLeft; // 相对于战斗部队，左方还是右方
	public int _battleSceneId = 0; // 战斗场景Id

	public long _selfRoleId = 0;
	public long _enemyRoleId = 0;

	public System.Collections.Generic.List<BattleUnitInfo> _selfUnitList = new System.Collections.Generic.List<BattleUnitInfo>();
	public System.Collections.Generic.List<BattleUnitInfo> _enemyUnitList = new System.Collections.Generic.List<BattleUnitInfo>();

	public System.Collections.Generic.List<WSComboSkillInfo> _myComboSkillList = new System.Collections.Generic.List<WSComboSkillInfo> ();
	public System.Collections.Generic.List<WSComboSkillInfo> _enemyComboSkillList = new System.Collections.Generic.List<WSComboSkillInfo> ();

	public void InitEnemyComboSkill()
	{
		// For an enemy whose prototype is marked NPC, the prototype's _itemId goes into the id set
		// instead of the unit's _dataId, so combos are matched against _itemId for those units.
		System.Collections.Generic.List<int> generalIds = new System.Collections.Generic.List<int> ();
		foreach(var ui in _enemyUnitList)
		{
			var prototype = Game.getGame().GetGeneralProtype(ui._dataId);
			if(prototype._isNpc)
			{
				generalIds.Add(prototype._itemId);
			}
			else
			{
				generalIds.Add(ui._dataId);
			}
		}

		// Clearing first makes each call rebuild the list from scratch, so repeated calls don't
		// pile up duplicates.
		_enemyComboSkillList.Clear ();

		foreach(var fit in Game.getGame()._wsComboSkillInfoContainer._prototypeList)
		{
			// A prototype qualifies only if every id in its _generalIds is present among the
			// gathered ids; an empty _generalIds array qualifies trivially.
			bool valid = true;
			foreach(var gid in fit._generalIds)
			{
				if(!generalIds.Contains(gid))
				{
					valid = false;
					break;
				}
			}

			if(valid)
			{
				// Only one combo per _group is kept: a qualifying combo replaces the held one only
				// when it needs strictly more generals, e.g. a 3-general combo replaces a
				// 2-general one, while a second 2-general combo is ignored.
				var old = FindEnemyCombo(fit._group);
				if(old == null)
				{
					_enemyComboSkillList.Add(fit);
				}
				else
				{
					if(fit._generalIds.Length > old._generalIds.Length)
					{
						_enemyComboSkillList.Remove(old);
						_enemyComboSkillList.Add(fit);
					}
				}
			}
		}

		_enemyComboSkillList.Sort (SortComboSkill);
	}

	public void InitMyComboSkill()
	{
		// Own units are matched by _dataId directly, with no NPC-to-_itemId mapping as on the
		// enemy side.
		System.Collections.Generic.List<int> generalIds = new System.Collections.Generic.List<int> ();
		foreach(var ui in _selfUnitList)
		{
			generalIds.Add(ui._dataId);
		}

		_myComboSkillList.Clear ();
		
		foreach(var fit in Game.getGame()._wsComboSkillInfoContainer._prototypeList)
		{
			bool valid = true;
			foreach(var gid in fit._generalIds)
			{
				if(!generalIds.Contains(gid))
				{
					valid = false;
					break;
				}
			}
			
			if(valid)
			{
				var old = FindSelfCombo(fit._group);
				if(old == null)
				{
					_myComboSkillList.Add(fit);
				}
				else
				{
					if(fit._generalIds.Length > old._generalIds.Length)
					{
						_myComboSkillList.Remove(old);
						_myComboSkillList.Add(fit);
					}
				}
			}
		}
        _myComboSkillList.Sort(SortComboSkill);
	}

    /// <summary>
    /// Linear scan returning the first entry with this skill id, or null if none is found.
    /// </summary>
    public WSComboSkillInfo FindSelfComboSkill(int skillId)
    {
        foreach (var fit in _myComboSkillList)
        {
            if (fit._skillId == skillId)
            {
                return fit;
            }
        }
        return null;
    }

    public WSComboSkillInfo FindEnemyComboSkill(int skillId)
    {
        foreach (var fit in _enemyComboSkillList)
        {
            if (fit._skillId == skillId)
            {
                return fit;
            }
        }
        return null;
    }

	/// <summary>
	/// Group lookup used only while building the list, so each group keeps at most one entry.
	/// </summary>
	WSComboSkillInfo FindSelfCombo(int group)
	{
		foreach(var fit in _myComboSkillList)
		{
			if(fit._group == group)
			{
				return fit;
			}
		}

		return null;
	}

	WSComboSkillInfo FindEnemyCombo(int group)
	{
		foreach(var fit in _enemyComboSkillList)
		{
			if(fit._group == group)
			{
				return fit;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Orders by _skillInfo._morale ascending and breaks ties by _id ascending, e.g. morale 30
	/// sorts before 50, and two morale-30 combos sort by id.
	/// </summary>
	int SortComboSkill(WSComboSkillInfo a, WSComboSkillInfo b)
	{
		if(a._skillInfo._morale == b._skillInfo._morale)
		{
			return a._id.CompareTo(b._id);
		}
		
		return a._skillInfo._morale.CompareTo(b._skillInfo._morale);
	}
}
