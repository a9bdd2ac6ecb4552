/*
 * Turns server protobuf responses into the client's cached player and battle state, and builds and
 * sends the outgoing requests. Each player-state handler clears a list on _playerInfo (generals,
 * common or elite instances, army tech parts) and then refills it from the response, joined with
 * prototype containers reached through getGame(). The battle handlers convert each fight unit with
 * GenerateUnitInfo, facing own units at 0 and enemies at 180, and set up combo skills once both
 * sides are filled. Each Send method fills a request object, serializes it with protobuf-net into
 * a memory stream, rewinds the stream and passes it with a numeric message id to Send, or to
 * SendCenterServer for the center login.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class Game : SocketClassListener
{
	/// <summary>
	/// Comparer for List.Sort that puts the smallest itemId first, returning CompareTo's negative,
	/// zero or positive result.
	/// </summary>
	private int SortByItemId(ixteTro.ActivityItemInfo a, ixteTro.ActivityItemInfo b)
	{
		return a.itemId.CompareTo(b.itemId);
	}

	/// <summary>
	/// Comparer that orders by needMoney, smallest first.
	/// </summary>
	private int SortFirstCharge(ixteTro.ActivityFirstChargeInfo a, ixteTro.ActivityFirstChargeInfo b)
	{
		return a.needMoney.CompareTo(b.needMoney);
	}

	
	/// <summary>
	/// Maps a wire part type to the technology slot used as a key in the tech prototype lookups:
	/// weapons to WEAPON, helmets to ARMOUR, item to SHIELD, formation to SPECIAL.
	/// </summary>
	private PGTechnologyType ConvertPartType(ixteTro.PartType type)
	{
		// This initial value is also the fallback, so any part type the switch does not list comes
		// back as WEAPON.
		PGTechnologyType res = PGTechnologyType.WEAPON;
		
		switch (type) {
		case ixteTro.PartType.weapons:
			res = PGTechnologyType.WEAPON;
			break;
		case ixteTro.PartType.helmets:
			res = PGTechnologyType.ARMOUR;
			break;
		case ixteTro.PartType.item:
			res = PGTechnologyType.SHIELD;
			break;
		case ixteTro.PartType.formation:
			res = PGTechnologyType.SPECIAL;
			break;
		}

		return res;
	}

	
	/// <summary>
	/// Rebuilds the cached general list from the server's full officer list.
	/// </summary>
	private void HandleAllCards(List<ixteTro.OfficerInfo> list)
	{
		// Clearing first stops entries from an earlier call surviving, so only officers in this
		// response remain.
		_playerInfo._generalList.Clear();

		foreach (ixteTro.OfficerInfo info in list) {
			_playerInfo.AddPlayerOfficer(info);
		}

		// The battle general list is refreshed only when at least one officer was added; an empty
		// response leaves it untouched.
		if(_playerInfo._generalList.Count > 0)
		{
			_playerInfo.UpdateBattleGeneralList();
		}

		// Runs on every call, empty or not, and only after the list has been rebuilt.
		_playerInfo.SetPlayerIcon();
	}

	/// <summary>
	/// Casts each team unit's numeric position to GeneralPosition to look up the general held in
	/// that slot.
	/// </summary>
	private void HandleTeam(List<ixteTro.TeamUnitPro> list)
	{
		foreach (ixteTro.TeamUnitPro unit in list) {
			GeneralInfo card = getGame()._playerInfo.GetGeneralWithPos((GeneralPosition)unit.position);
			if(card != null)
			{
			}
		}
	}

	/// <summary>
	/// Rebuilds the common instance list from the server's progress, or seeds one starting instance
	/// when the server reports none.
	/// </summary>
	private void HandleAllCommonInstance(ixteTro.AllCommonInstanceResponse resp)
	{
		_playerInfo._commonInstanceList.Clear();

		// Branches on whether the server sent any progress; the empty case goes to the seeding
		// branch below.
		if(resp.commonInstanceInfo.Count > 0)
		{
			//对instanceId排序
			resp.commonInstanceInfo.Sort(SortInstanceById);

			// The Sort above reorders the response's own list in place, so instances are added by
			// ascending instanceId; ids 3, 1, 2 are added as 1, 2, 3.
			foreach (ixteTro.InstanceInfo info in resp.commonInstanceInfo) {
				// The true argument marks a common instance; the elite handler passes false.
				PGInstanceInfo inst = new PGInstanceInfo(true);
				WSInstanceInfo wsInst = getGame()._wsCommonInstanceContainer.GetPrototype(info.instanceId);
				inst._baseInfo = wsInst;
				// Stage lists are set up after _baseInfo is assigned and before any GetStage
				// lookup below.
				inst.InitStageList();
				inst._commonAward = info.commonAward;
				inst._advanceAward = info.advancedAward;
				inst._prefectAward = info.perfectAward;
				foreach (ixteTro.StageInfo stageInfo in info.stageInfos) {
					// Only stages the server lists get their count and stars set; any other stage
					// keeps the values InitStageList gave it.
					PGStageInfo stage = inst.GetStage(stageInfo.stageId);
					stage._curCount = stageInfo.currentCount;
					stage._star = stageInfo.star;
				}

				_playerInfo._commonInstanceList.Add(inst);
			}

			// Called with true only after every common instance has been added, so it works on the
			// complete list.
			_playerInfo.GetCurInstanceInfo(true);
		}
		else
		{
			//创建第一个副本的数据
			PGInstanceInfo inst = new PGInstanceInfo(true);
			// Without server progress, a single entry is built from the first prototype in the
			// container, with no awards or stage counts copied; this needs the container to hold
			// at least one prototype.
			WSInstanceInfo wsInst = getGame()._wsCommonInstanceContainer._prototypeList[0];
			inst._baseInfo = wsInst;
			inst.InitStageList();
			_playerInfo._commonInstanceList.Add(inst);
		}
	}

	/// <summary>
	/// Mirrors HandleAllCommonInstance for elite instances, using the false flag, the elite
	/// prototype container and the elite list, and also copying each stage's purchase count.
	/// </summary>
	private void HandleAllEliteInstance(ixteTro.AllEliteInstanceResponse resp)
	{
		_playerInfo._eliteInstanceList.Clear();
		
		if(resp.eliteInstanceInfo.Count > 0)
		{
			//对instanceId排序
			resp.eliteInstanceInfo.Sort(SortInstanceById);
			
			foreach (ixteTro.InstanceInfo info in resp.eliteInstanceInfo) {
				PGInstanceInfo inst = new PGInstanceInfo(false);
				WSInstanceInfo wsInst = getGame()._wsEliteInstanceContainer.GetPrototype(info.instanceId);
				inst._baseInfo = wsInst;
				inst.InitStageList();
				inst._commonAward = info.commonAward;
				inst._advanceAward = info.advancedAward;
				inst._prefectAward = info.perfectAward;
				foreach (ixteTro.StageInfo stageInfo in info.stageInfos) {
					PGStageInfo stage = inst.GetStage(stageInfo.stageId);
					stage._curCount = stageInfo.currentCount;
					// Only elite stages copy buyStageCount; the common handler never sets
					// _buyCount.
					stage._buyCount = stageInfo.buyStageCount;
					stage._star = stageInfo.star;
				}
				
				_playerInfo._eliteInstanceList.Add(inst);
			}
			
			// Called with false only after the whole elite list is built.
			_playerInfo.GetCurInstanceInfo(false);
		}
		else
		{
			//创建第一个副本的数据
			PGInstanceInfo inst = new PGInstanceInfo(false);
			// Same seeding as the common case: the first elite prototype, no progress data, and at
			// least one prototype needed.
			WSInstanceInfo wsInst = getGame()._wsEliteInstanceContainer._prototypeList[0];
			inst._baseInfo = wsInst;
			inst.InitStageList();
			_playerInfo._eliteInstanceList.Add(inst);
		}
	}

	/// <summary>
	/// Orders instance entries by ascending instanceId; both instance handlers sort the response
	/// list with it before building.
	/// </summary>
	private int SortInstanceById(ixteTro.InstanceInfo a, ixteTro.InstanceInfo b)
	{
		return a.instanceId.CompareTo(b.instanceId);
	}
	
	/// <summary>
	/// Refreshes the pike, archer and cavalry tech entries from one response, running the same
	/// steps three times with a different army type constant each time.
	/// </summary>
	private void HandleAllTech(ixteTro.ShowArmysResponse resp)
	{
		PGTech tech = getGame()._playerInfo._tech;

		// A single reset count is stored for all three armies.
		tech._resetCount = resp.currentResetCount;

		// Level and army type are assigned before the part loop because both prototype lookups
		// inside it read _level and _armyType.
		tech._pikeInfo._level = resp.pikeInfo.armyLevel;
		tech._pikeInfo._baseInfo = getGame()._wsTechInfoContainer.GetPrototype(resp.pikeInfo.armyLevel);
		tech._pikeInfo._armyType = ArmyType.ARMY_TYPE_QIANG;
		// Both lists are cleared so a repeat call replaces the entries instead of appending to
		// them.
		tech._pikeInfo._unitList.Clear();
		tech._pikeInfo._baseList.Clear();
		foreach (ixteTro.PartInfo part in resp.pikeInfo.partInfos) {
			// The unit lookup is keyed by army type, level, converted slot and strengthenLevel;
			// the base lookup below uses the same keys without the strengthen level.
			WSTechnologyInfo unit = getGame()._wsTechnologyContainer.GetPrototype(tech._pikeInfo._armyType, tech._pikeInfo._level, ConvertPartType(part.partType), part.strengthenLevel);
			// Each part adds one entry to each list, so _unitList[i] and _baseList[i] always
			// describe the same part.
			tech._pikeInfo._unitList.Add(unit);
			WSTechBaseInfo baseInfo = getGame()._wsTechBaseContainer.GetPrototype(tech._pikeInfo._armyType, tech._pikeInfo._level, ConvertPartType(part.partType));
			tech._pikeInfo._baseList.Add(baseInfo);
		}

		// Same steps for the archer entry, using ARMY_TYPE_GONG; its type is also set before the
		// loop that reads it.
		tech._archerInfo._level = resp.archerInfo.armyLevel;
		tech._archerInfo._baseInfo = getGame()._wsTechInfoContainer.GetPrototype(resp.archerInfo.armyLevel);
		tech._archerInfo._armyType = ArmyType.ARMY_TYPE_GONG;
		tech._archerInfo._unitList.Clear();
		tech._archerInfo._baseList.Clear();
		foreach (ixteTro.PartInfo part in resp.archerInfo.partInfos) {
			WSTechnologyInfo unit = getGame()._wsTechnologyContainer.GetPrototype(tech._archerInfo._armyType, tech._archerInfo._level, ConvertPartType(part.partType), part.strengthenLevel);
			tech._archerInfo._unitList.Add(unit);
			WSTechBaseInfo baseInfo = getGame()._wsTechBaseContainer.GetPrototype(tech._archerInfo._armyType, tech._archerInfo._level, ConvertPartType(part.partType));
			tech._archerInfo._baseList.Add(baseInfo);
		}

		// Same steps for the cavalry entry, using ARMY_TYPE_QI.
		tech._cavalryInfo._level = resp.cavalryInfo.armyLevel;
		tech._cavalryInfo._baseInfo = getGame()._wsTechInfoContainer.GetPrototype(resp.cavalryInfo.armyLevel);
		tech._cavalryInfo._armyType = ArmyType.ARMY_TYPE_QI;
		tech._cavalryInfo._unitList.Clear();
		tech._cavalryInfo._baseList.Clear();
		foreach (ixteTro.PartInfo part in resp.cavalryInfo.partInfos) {
			WSTechnologyInfo unit = getGame()._wsTechnologyContainer.GetPrototype(tech._cavalryInfo._armyType, tech._cavalryInfo._level, ConvertPartType(part.partType), part.strengthenLevel);
			tech._cavalryInfo._unitList.Add(unit);
			WSTechBaseInfo baseInfo = getGame()._wsTechBaseContainer.GetPrototype(tech._cavalryInfo._armyType, tech._cavalryInfo._level, ConvertPartType(part.partType));
			tech._cavalryInfo._baseList.Add(baseInfo);
		}
	}

	/// <summary>
	/// Reports whether any arena record is newer than the time saved locally; it only reads the
	/// stored time and never writes it.
	/// </summary>
	public bool CheckArenaRecordNewMsg(List<ixteTro.ArenaRecordInfo> list)
	{
		bool hasNew = false;

		// PlayerPrefs.GetString returns an empty string when the key is missing, and then the
		// method returns false without looking at the list.
		string localLastStr = PlayerPrefs.GetString("last_arena_record_time");

		if(!localLastStr.Equals(string.Empty))
		{
			long localLastTime = long.Parse(localLastStr);
			long serverTime = 0;
			// Keeps the latest time among two kinds of record only: a lost attack (not won, rank
			// dropped) and a won defence (won, rank unchanged); any other record, such as a win
			// that changed rank, is skipped.
			foreach (ixteTro.ArenaRecordInfo info in list) {
				if(!info.isWin && info.rankChange < 0 && info.time > serverTime)//进攻失败
				{
					serverTime = info.time;
				}
				else if(info.isWin && info.rankChange == 0 && info.time > serverTime)//防守成功
				{
					serverTime = info.time;
				}
			}

			//检查是否有新的记录
			if(serverTime > localLastTime)
			{
				// Example: stored 100, with a lost attack at 90, a won defence at 120 and a
				// rank-changing win at 150, gives serverTime 120, which is above 100, so true. An
				// empty list leaves serverTime at 0.
				hasNew = true;
			}
		}

		return hasNew;
	}

	/// <summary>
	/// Refills the existing _battleInfo in place, unlike the real-time handler below, which builds
	/// a new object.
	/// </summary>
	private void HandlePvpArena(ixteTro.FightArenaStartResponse respStart)
	{
		// Only the time limit and the two unit lists are replaced; every other field on
		// _battleInfo keeps its earlier value.
		_battleInfo._timeLimit = respStart.timeLimit;

		//战斗_战斗数据
		_battleInfo._selfUnitList.Clear();
		foreach (ixteTro.FightUnit info in respStart.fightUnits) {
			// Own units face 0 and enemies face 180; enemies here are tagged
			// BATTLE_GENERAL_ENEMY_AI, while the real-time handler uses BATTLE_GENERAL_ENEMY_REAL.
			_battleInfo._selfUnitList.Add(GenerateUnitInfo(info, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
		}

		_battleInfo._enemyUnitList.Clear();
		foreach (ixteTro.FightUnit info in respStart.targetFightUnits) {
			_battleInfo._enemyUnitList.Add(GenerateUnitInfo(info, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI));
		}

		// Combo skills are set up only after both unit lists have been filled.
		_battleInfo.InitMyComboSkill();
		_battleInfo.InitEnemyComboSkill();
	}

	private void HandlePvpStartResponse(ixteTro.PVPFightStartResponse respStart)
	{
		// A new BattleInfo is built in full and assigned to getGame()._battleInfo only at the end,
		// so nothing earlier in this method touches the previous battle.
		BattleInfo battle = new BattleInfo();
		battle._type = BattleType.PVP_REAL_TIME;
		battle._stageId = respStart.checkpointId;
		battle._battleSceneId = getGame()._config.PVPSceneId;
		// The server's isActive flag is stored as _isLeft.
		battle._isLeft = respStart.isActive;
		battle._timeLimit = respStart.timeLimit;
		battle._selfRoleId = _playerInfo._roleId;
		battle._enemyRoleId = respStart.enemyRoleId;

		foreach (ixteTro.FightUnit info in respStart.fightUnits) {
			battle._selfUnitList.Add(GenerateUnitInfo(info, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
		}
		foreach (ixteTro.FightUnit info in respStart.targetFightUnits) {
			battle._enemyUnitList.Add(GenerateUnitInfo(info, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL));
		}

		// As in the arena handler, combo skill setup follows the filling of both lists.
		battle.InitMyComboSkill();
		battle.InitEnemyComboSkill();

		getGame()._battleInfo = battle;
	}

	//protobuf ==> battleUnit
	public BattleUnitInfo GenerateUnitInfo(ixteTro.FightUnit fUnit, int rotate, BattleGeneralType gType)
	{
		// Copies a fight unit's stats into a new BattleUnitInfo; the caller supplies facing and
		// side.
		BattleUnitInfo info = new BattleUnitInfo();

		info._gGeneralId = fUnit.officerId;
		info._dataId = fUnit.dataId;
		info._force = fUnit.force;
		info._intellect = fUnit.intellect;
		info._hpCurrent = fUnit.hp;
		// Total hp is found by dividing current hp by hpPercent; if hpPercent is the remaining
		// share as a fraction, 500 hp at 0.5 gives 1000.
		info._hpTotal = fUnit.hp / fUnit.hpPercent;
		info._speed = fUnit.speed;
		info._rotate = rotate;
		// The int casts drop any fractional part of the position coordinates.
		info._formation = new BattleFormation((int)fUnit.position.x, (int)fUnit.position.y);
		info._rushType = fUnit.teamType;
		info._gType = gType;
		info._morale = fUnit.morale;
		info._invisible = fUnit.isAmbush;
		info._qLevel = fUnit.qLevel;
		info._level = fUnit.level;
		info._techLevel = fUnit.techLevel;

		// _moraleMax is set only when both the general prototype and its active skill at this
		// qLevel are found; otherwise it keeps its default.
		WSGeneralBaseInfo ws = getGame().GetGeneralProtype(fUnit.dataId);
		if(ws != null)
		{
			WSSkillInfo skill = getGame()._wsSkillInfoContainer.GetPrototype(ws._activeSkill, fUnit.qLevel);
			if(skill != null)
			{
				info._moraleMax = skill._morale;
			}
		}

		return info;
	}

	/// <summary>
	/// Orders reward entries by ascending id.
	/// </summary>
	private int SortByRewardInfo(ixteTro.RewardInfo a, ixteTro.RewardInfo b)
	{
		return a.id.CompareTo(b.id);
	}

	//服务器错误
	private void ShowServerError(string msg)
	{
		// Shows a modal box whose body is the server's message, with titles and button text from
		// Language.Get and ExistConfirm as the button callback.
		WSMessageBox.DoModal(ExistConfirm, 0, Language.Get("提示"), msg, Language.Get("确定"), null, true);
	}
	
	/// <summary>
	/// Does nothing with its arguments, so closing the error box triggers nothing further in this
	/// class.
	/// </summary>
	private void ExistConfirm(int userData, int btnIndex)
	{
	}

	//先锋营
	public void SendArenaFirstPlayer()
	{
		// Sends an empty request; false is passed as Send's third argument.
		ixteTro.ArenaFirstPlayerRequest req = new ixteTro.ArenaFirstPlayerRequest();
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		// Rewinds to the start, because serializing leaves the position at the end and Send would
		// otherwise read no bytes.
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(9020, stream, false);
	}

	public void SendSocietyKickLeader()
	{
		ixteTro.SociatyReplaceRequest req = new ixteTro.SociatyReplaceRequest();

		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		// Uses the two-argument Send, as do most requests below that pass no third argument.
		getGame().Send(22064, stream);
	}

	public void SendSocietyCollectRequest(int id, int generalId)
	{
		ixteTro.SociatyMineCollectRequest req = new ixteTro.SociatyMineCollectRequest();
		
		// Both ids go into the request exactly as given.
		req.dataId = id;
		req.generalId = generalId;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22063, stream);
	}

	public void SendSocietyInitRequest()
	{
		ixteTro.SociatyMineInitRequest req = new ixteTro.SociatyMineInitRequest();

		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22062, stream);
	}

	public void SendSocietyShopImport(int importId, int itemId, int count)
	{
		ixteTro.SociatyShopImportRequest req = new ixteTro.SociatyShopImportRequest();
		// All three values are copied into the request without any checks.
		req.importId = importId;
		req.itemId = itemId;
		req.importCount = count;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22061, stream);
	}

	public void SendSocietyShopBuy(int itemId, int buyCount)
	{
		ixteTro.SociatyShopBuyRequest req = new ixteTro.SociatyShopBuyRequest();
		// Item id and count are passed through unchecked.
		req.itemId = itemId;
		req.buyCount = buyCount;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22060, stream);
	}

	public void SendSocietyShopInit()
	{
		ixteTro.SociatyShopInitRequest req = new ixteTro.SociatyShopInitRequest();
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22059, stream);
	}

	//转交帮主
	public void SendRequestUpgradeMember(long roleId)
	{
		ixteTro.SociatyChangeLeaderRequest req = new ixteTro.SociatyChangeLeaderRequest();
		// Only the target role id is sent.
		req.roleId = roleId;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22015, stream);
	}

	public void SendRequestRemoveMember(long roleId)
	{
		ixteTro.SociatyKickRequest req = new ixteTro.SociatyKickRequest();
		// Only the target role id is sent.
		req.roleId = roleId;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22021, stream);
	}

	public void SendSocietyContributeDo(ixteTro.SociatyTechType type, int techId, int contributeId)
	{
		ixteTro.SociatyContributeDoRequest req = new ixteTro.SociatyContributeDoRequest();
		// Type, tech id and contribution id are all copied into the request.
		req.type = type;
		req.techId = techId;
		req.contributeId = contributeId;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22058, stream);
	}

	public void SendSocietyContributeCheck(ixteTro.SociatyTechType type, int id)
	{
		ixteTro.SociatyContributeCheckRequest req = new ixteTro.SociatyContributeCheckRequest();
		// The id parameter fills the request's techId field.
		req.type = type;
		req.techId = id;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22057, stream);
	}

	public void SendSocietyTechCheck()
	{
		ixteTro.SociatyTechCheckRequest req = new ixteTro.SociatyTechCheckRequest();
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		// Passes true as Send's third argument.
		getGame().Send(22056, stream, true);
	}

	public void SendSocietyChangeJobNames(List<ixteTro.SociatyJobName> list)
	{
		ixteTro.SociatyClassNameRequest req = new ixteTro.SociatyClassNameRequest();
		
		// AddRange copies the caller's entries into the request's list; the caller's list is not
		// changed.
		req.jobNames.AddRange(list);
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22052, stream);
	}

	public void SendSocietyChangeJob(long roleId, bool isUp)
	{
		ixteTro.SociatyChangeJobRequest req = new ixteTro.SociatyChangeJobRequest();
		req.roleId = roleId;
		// isUp is sent as given with the role id.
		req.isUp = isUp;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22051, stream);
	}

	public void SendSocietyFlag(int iconId)
	{
		ixteTro.SociatyChangeFlagRequest req = new ixteTro.SociatyChangeFlagRequest();
		// Only the icon id is sent.
		req.iconId = iconId;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22050, stream);
	}

	public void SendSocietyInviteAnswer(long id, bool isAgree)
	{
		ixteTro.SociatyInviteAnswerRequest req = new ixteTro.SociatyInviteAnswerRequest();
		req.sociatyId = id;
		// The society id and the answer are both copied into the request.
		req.isAgree = isAgree;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22055, stream);
	}

	public void SendSocietyInvite(long roleId)
	{
		ixteTro.SociatyInviteRequest req = new ixteTro.SociatyInviteRequest();
		// Only the invited role id is sent.
		req.roleId = roleId;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22053, stream);
	}

	public void SendSocietyInviteList(bool showMask)
	{
		ixteTro.SociatyInviteListRequest req = new ixteTro.SociatyInviteListRequest();
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		// Forwards the caller's showMask flag as Send's third argument.
		getGame().Send(22054, stream, showMask);
	}

	public void SendReqSocietyLog()
	{
		// Sends an empty request.
		ixteTro.AskSociatyLogRequest req = new ixteTro.AskSociatyLogRequest();
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22027, stream);
	}

	public void SendRequestSocietyQuit()
	{
		ixteTro.SociatyExistRequest req = new ixteTro.SociatyExistRequest();
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		// Passes true as Send's third argument.
		getGame().Send(22007, stream, true);
	}

	public void SendRequestSocietyDisband()
	{
		// Sends an empty request with the two-argument Send.
		ixteTro.SociatyCancelRequest req = new ixteTro.SociatyCancelRequest();
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22014, stream);
	}

	public void SendRequestSocietyEditNotice(string notice)
	{
		ixteTro.SociatyChangeNoticeRequest req = new ixteTro.SociatyChangeNoticeRequest();
		// The notice text is sent exactly as given.
		req.newNotice = notice;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22016, stream);
	}

	public void SendRequestSocietySetting(ixteTro.SociatyJoinLimit jl, int lv)
	{
		ixteTro.SociatyChangeSetRequest req = new ixteTro.SociatyChangeSetRequest();
		// Join limit type and level are copied into the request.
		req.limitType = jl;
		req.limitLevel = lv;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22022, stream);
	}

	public void SendRequestSocietyApplyAccept(long roleId)
	{
		ixteTro.SociatyPassApplyRequest req = new ixteTro.SociatyPassApplyRequest();
		// Only the applicant's role id is sent.
		req.roleId = roleId;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22019, stream);
	}

	public void SendRequestSocietyApplyRefuse(long roleId)
	{
		ixteTro.SociatyRefuseApplyRequest req = new ixteTro.SociatyRefuseApplyRequest();
		// Only the applicant's role id is sent.
		req.roleId = roleId;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22020, stream);
	}

	public void SendRequestCheckApplyList(bool showMask)
	{
		ixteTro.SociatyCheckApplyRequest req = new ixteTro.SociatyCheckApplyRequest();
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		// Forwards showMask as Send's third argument.
		getGame().Send(22018, stream, showMask);
	}

	public void SendReqSocietyContributeList()
	{
		// Sends an empty request.
		ixteTro.SociatyContributeListRequest req = new ixteTro.SociatyContributeListRequest();
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22049, stream);
	}

	public void SendReqSocietyLobby()
	{
		// Sends an empty request.
		ixteTro.SociatyInitRequest req = new ixteTro.SociatyInitRequest();
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22006, stream);
	}
	
	public void SendRequestSocietyList(int page)
	{
		ixteTro.SociatyChooseRequest req = new ixteTro.SociatyChooseRequest();
		// The page number is sent as given.
		req.page = page;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22001, stream);
	}
	
	public void SendRequestSocietyApply(long societyId)
	{
		ixteTro.SociatyJoinRequest req = new ixteTro.SociatyJoinRequest();
		// The society id fills the request's sociatyId field.
		req.sociatyId = societyId;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22002, stream);
	}

	public void SendRequestSocietyRevoke(long societyId)
	{
		ixteTro.SociatyJoinCancelRequest req = new ixteTro.SociatyJoinCancelRequest();
		// The society id fills the request's sociatyId field.
		req.sociatyId = societyId;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22003, stream);
	}

	public void SendRequestSocietyCreate(string name, int iconId)
	{
		ixteTro.SociatyCreateRequest req = new ixteTro.SociatyCreateRequest();
		// Name and icon id are copied into the request unchanged.
		req.name = name;
		req.iconId = iconId;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22004, stream);
	}

	public void SendRequestSocietySearch(long societyId)
	{
		ixteTro.SociatySearchRequest req = new ixteTro.SociatySearchRequest();
		// The society id fills the request's id field.
		req.id = societyId;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(22005, stream);
	}

	//连接中央服务器
	public void SendCenterServerLogin()
	{
		ixteTro.CenterLoginRequest req = new ixteTro.CenterLoginRequest();
		// The role id comes from the cached player info, and the message goes through
		// SendCenterServer instead of Send, with false as its third argument.
		req.roleId = _playerInfo._roleId;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().SendCenterServer(32767, stream, false);
	}

	//查看对方玩家详细信息
	public void SendRoleDetail(long roleId, bool showGenerals)
	{
		ixteTro.RoleOtherCardInfoRequest req = new ixteTro.RoleOtherCardInfoRequest();
		req.roleId = roleId;
		// The showGenerals argument fills the request's showFormation field.
		req.showFormation = showGenerals;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(1041, stream);
	}

	public void SendJadeTrack(long roleId)
	{
		ixteTro.JadeTrackRequest req = new ixteTro.JadeTrackRequest();
		// The role id fills the request's targetRoleId field.
		req.targetRoleId = roleId;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(26029, stream);
	}

	public void SendJadeRobCdReset()
	{
		// Sends an empty request.
		ixteTro.JadeRobCdResetRequest req = new ixteTro.JadeRobCdResetRequest();
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(26028, stream);
	}

	public void SendJadeRobCountBuy()
	{
		// Sends an empty request.
		ixteTro.JadeRobCountBuyRequest req = new ixteTro.JadeRobCountBuyRequest();
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(26027, stream);
	}

	public void SendJadeComposeOnce(int dataId)
	{
		ixteTro.JadeComposeOnceRequest req = new ixteTro.JadeComposeOnceRequest();
		// Only the data id is sent.
		req.dataId = dataId;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(26026, stream);
	}

	public void SendJadeSocietyRank()
	{
		ixteTro.SociatyJadeRankRequest req = new ixteTro.SociatyJadeRankRequest();
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		// Passes false as Send's third argument.
		getGame().Send(25106, stream, false);
	}

	public void SendJadeSelfComposeAward()
	{
		ixteTro.JadeSelfComposeAwardRequest req = new ixteTro.JadeSelfComposeAwardRequest();
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		// Passes false as Send's third argument.
		getGame().Send(26024, stream, false);
	}

	public void SendJadeRob(int tableId, ixteTro.JadeTableSeatType seatType)
	{
		ixteTro.JadeTableRobJadeRequest req = new ixteTro.JadeTableRobJadeRequest();
		// Table id and seat type are both copied into the request.
		req.tableId = tableId;
		req.seatType = seatType;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(26015, stream);
	}

	public void SendJadeSeatRob(int tableId, ixteTro.JadeTableSeatType seatType)
	{
		ixteTro.JadeTableRobSeatRequest req = new ixteTro.JadeTableRobSeatRequest();
		// Table id and seat type are both copied into the request.
		req.tableId = tableId;
		req.seatType = seatType;
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(26014, stream);
	}

	public void SendJadeGet()
	{
		// Sends an empty request with the two-argument Send.
		ixteTro.JadeGetRequest req = new ixteTro.JadeGetRequest();
		
		System.IO.Stream stream = new System.IO.MemoryStream( );
		ProtoBuf.Serializer.Serialize(stream, req);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		getGame().Send(26019, stream);
	}
};
