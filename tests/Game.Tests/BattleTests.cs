using System;
using ixteTro;
using UnityEngine;
using Xunit;

// Job "fight a stage": the Battle scene's BattleManageOnLoad starts BattleManage on Game._battleInfo (the player's
// general against a stage's units from the config), the frames run, the client sends its units' states (2004), and the
// server's buff, death and end pushes (answers to that request, as the game server stand-in sends them) decide the fight
public class BattleTests : IDisposable
{
    const int StageId = 101;        // one Yellow Turban (p_stage_unit)
    const int TwoUnitStage = 102;   // two Yellow Turbans, one two cells behind the other

    /// <summary>
    /// xUnit builds a new instance of this class for each test, so every test gets its own server
    /// and Dispose closes it.
    /// </summary>
    readonly TestServer _server = new TestServer();

    public void Dispose()
    {
        _server.Dispose();
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void FightAStageRunsOnTheServersMessagesToItsResultPanel(bool victory)
    {
        // the loser's blow (a negative value, as a kill's), then the winner's kill
        long winner = victory ? 1 : 2, loser = victory ? 2 : 1;
        // Units start at 1000 of 1000 hp, so this blow of -400 leaves the winner at 600, which is
        // the 0.6 on its bar.
        var blow = new BuffStartResponse();
        blow.fightBuffInfos.Add(new FightBuffInfo { officerId = loser, targetOfficerId = winner, buffType = ixteTro.BuffType.force, buffValue = -400, currentSpeed = 3, currentMorale = 20, currentTargetMorale = 10 });
        var death = new BuffStartResponse { isOver = true };
        death.killInfos.Add(new killInfo { officerId = winner, targetOfficerId = loser });
        // Every answer here is registered against 2004, in the order the fight needs them: the
        // plain answer, the blow, the kill, then the end. The third argument names the command
        // each push arrives as.
        _server.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, new FightInfoChangeResponse { messageResponse = new MessageResponse() });
        _server.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, blow, (int)CMD.CMD_BUFF_START);
        _server.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, death, (int)CMD.CMD_BUFF_START);
        _server.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, new FightEndResponse { isVictory = victory, star = 3, dropResults = new DropResult() }, (int)CMD.CMD_FIGHT_END);

        BattleManage battle = StartStageFight(StageId);
        GeneralManage self = battle.FindGeneralManage(1);
        GeneralManage enemy = battle.FindGeneralManage(2);

        string panel = victory ? "UI_Battle_Result_Win" : "UI_Battle_Result_Lose";
        // Waits for the result panel named by the outcome; the other panel must stay absent.
        TestServer.RunUntil(() => FindActive(panel) != null, 20000);
        // The client's own general (id 1) must have been among the reported unit states.
        Assert.Contains(_server.Request<FightInfoChangeRequest>((int)CMD.CMD_FIGHT_INFO_CHANGE).fightInfos, i => i.officerId == 1);
        Assert.Equal(0.6f, Assert.Single(UnityEngine.Object.FindObjectsOfType<UIProgressHp>())._slider.value, 3);     // the winner's blood bar: 600 of 1000
        Assert.True((victory ? enemy : self).IsDie());
        Assert.False((victory ? self : enemy).IsDie());
        Assert.Null(FindActive(victory ? "UI_Battle_Result_Lose" : "UI_Battle_Result_Win"));
        // The stage's stars are recorded only on a victory: 3 after a win, 0 after a loss.
        Assert.Equal(victory ? 3 : 0, Game.getGame()._playerInfo.GetCommonStage(StageId)._star);
        Assert.Empty(Engine.Exceptions);
    }

    // Rule: a skill of target type "enemies around me" (SELF_ENEMY: Guan Yu's Green Dragon Slash, radius 30 in p_skill) marks the enemies within 30 of the
    // general while its cell is pressed, not those further; letting go releases it to the server (2010), whose answer
    // plays the skill (the model's "skill" clip, package_General_Ani): when it ends the client says so (2022), and the
    // server's pause end (2011) runs the fight on
    [Fact]
    public void PressingAReadySkillMarksTheEnemiesWithinItsRadiusAndReleasesIt()
    {
        // the server fills the general's morale
        var blow = new BuffStartResponse();
        // A blow of -1 barely touches hp but sets the general's morale to 100, the maximum Unit
        // gives, so its skill can be pressed.
        blow.fightBuffInfos.Add(new FightBuffInfo { officerId = 1, targetOfficerId = 2, buffType = ixteTro.BuffType.force, buffValue = -1, currentSpeed = 3, currentMorale = 100 });
        _server.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, blow, (int)CMD.CMD_BUFF_START);
        // The release answer names officer 3, the stage's second unit, as its target.
        ReleaseBuffResponse released = new ReleaseBuffResponse { messageResponse = new MessageResponse(), officerId = 1 };
        released.targetOfficerIds.Add(3);
        _server.Answer((int)CMD.CMD_RELEASE_BUFF, released);
        _server.Answer((int)CMD.CMD_END_PAUSE, new PauseEndResponse(), (int)CMD.CMD_PAUSE_END);
        BattleManage battle = StartStageFight(TwoUnitStage);
        GeneralManage self = battle.FindGeneralManage(1);
        // StartStageFight numbers the enemies from 2 in config order, so 2 is the stage's first
        // unit and 3 its second.
        GeneralManage near = battle.FindGeneralManage(3);     // Guan Yu, on the far right, stands 29.4 from the rear one,
        GeneralManage far = battle.FindGeneralManage(2);      // 31.5 from the front one
        // The press below needs the morale from the push above, so this waits for it first.
        TestServer.RunUntil(() => self._morale >= 100);

        // The first self cell belongs to Guan Yu, the only self unit.
        GameObject cell = UnityEngine.Object.FindObjectOfType<UIBattleManage>()._selfCells[0].gameObject;
        UICamera.Press(cell, true);
        // With a radius of 30, 29.4 falls inside and 31.5 outside; the caster itself is never
        // marked.
        Assert.True(HeadSign(near).activeSelf);
        Assert.False(HeadSign(far).activeSelf);
        Assert.False(HeadSign(self).activeSelf);

        UICamera.Press(cell, false);
        TestServer.RunUntil(() => _server.RequestCmds().Contains((int)CMD.CMD_RELEASE_BUFF));
        Assert.Equal(1, _server.Request<ReleaseBuffRequest>((int)CMD.CMD_RELEASE_BUFF).officerId);
        Assert.False(HeadSign(near).activeSelf);
        // Both the end-pause request and the status being back at run are needed before the fight
        // counts as going on.
        TestServer.RunUntil(() => _server.RequestCmds().Contains((int)CMD.CMD_END_PAUSE) && IsRunning(battle));
        Assert.Equal(1, _server.Request<endPauseRequest>((int)CMD.CMD_END_PAUSE).officerId);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// This reads a private field by reflection. If the field is renamed, GetField returns null and
    /// the call throws NullReferenceException.
    /// </summary>
    static GameObject HeadSign(GeneralManage g)
    {
        return (GameObject)typeof(GeneralManage).GetField("_headSign", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(g);
    }

    /// <summary>
    /// Instantiated panels carry a suffix such as "(Clone)", so the name is matched by prefix.
    /// Returns null when no active panel matches.
    /// </summary>
    static GameObject FindActive(string prefix)
    {
        foreach (UIPanel p in UnityEngine.Object.FindObjectsOfType<UIPanel>())
        {
            if (p.gameObject.activeInHierarchy && p.gameObject.name.StartsWith(prefix))
            {
                return p.gameObject;
            }
        }
        return null;
    }

    #region fight set-up

    // the player's general against the stage's units from the config, on the stage's battle map;
    // the frames run until the fight runs
    BattleManage StartStageFight(int stageId)
    {
        // Resetting before loading keeps state from an earlier test out of this fight.
        GameWorld.Reset();
        LoadConfig();
        Game game = Game.getGame();
        game._playerInfo = new PlayerInfo();
        game._playerInfo._level = 30;
        game._playerInfo._roleId = 77;
        // GetCommonStage below looks the stage up in this instance, so the stage must belong to
        // prototype 1.
        PGInstanceInfo instance = new PGInstanceInfo(true);
        instance._baseInfo = game._wsCommonInstanceContainer.GetPrototype(1);
        instance.InitStageList();
        game._playerInfo._commonInstanceList.Add(instance);
        // The connection must be up before the scene loads, or the battle's first requests have
        // nowhere to go.
        _server.Connect();

        BattleInfo info = new BattleInfo();
        info._type = BattleType.PVE_NORMAL;
        info._stageId = stageId;
        info._stageType = StageType.commonStage;
        info._battleSceneId = game._playerInfo.GetCommonStage(stageId)._baseInfo._sceneID;
        info._isLeft = true;
        info._timeLimit = 90;
        info._selfRoleId = 77;
        info._selfUnitList.Add(Unit(1, 102, new BattleFormation(7, 0), BattleGeneralType.BATTLE_GENERAL_SELF, 0));     // Guan Yu
        // Enemy ids continue after the player's 1. Rotation 180 turns them to face the player's
        // units at 0.
        long id = 2;
        foreach (WSStageUnitInfo u in game._wsStageUnitContainer.GetPrototypeListByStageId(stageId))
        {
            BattleUnitInfo e = Unit(id++, u._generalID, u._formation, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI, 180);
            e._rushType = u._teamType;
            info._enemyUnitList.Add(e);
        }
        // The combo skills are built from the unit lists, so both lists are filled first.
        info.InitMyComboSkill();
        info.InitEnemyComboSkill();
        game._battleInfo = info;

        Host.AddScenes();
        Game.LoadLevel("Battle");

        BattleManage battle = null;
        TestServer.RunUntil(() => (battle = UnityEngine.Object.FindObjectOfType<BattleManage>()) != null && IsRunning(battle));
        return battle;
    }

    static bool IsRunning(BattleManage battle)
    {
        // The status is compared by its enum name. If that value is renamed this never returns
        // true, and RunUntil waits out its limit.
        var field = typeof(BattleManageBase).GetField("_status", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        return field.GetValue(battle).ToString() == "BATTLE_STATUS_RUN";
    }

    static BattleUnitInfo Unit(long id, int dataId, BattleFormation pos, BattleGeneralType type, int rotate)
    {
        // Every unit starts with the same stats: 1000 hp, speed 3, and morale 0 of 100.
        return new BattleUnitInfo
        {
            _gGeneralId = id, _dataId = dataId, _force = 100, _intellect = 50, _hpCurrent = 1000, _hpTotal = 1000,
            _speed = 3, _rotate = rotate, _formation = pos, _gType = type, _morale = 0, _moraleMax = 100, _level = 10,
        };
    }

    // the static data as the login loads it (LoadStaticRes over Resources/package_Data), the tips as MainGame reads them
    static void LoadConfig()
    {
        Game.getGame()._wsTipsInfoContainer = WSTipsInfoContainer.LoadData(Resources.Load("package_Data/p_tips") as TextAsset);
        // The login answer carries role 77, the same role as the player info and _selfRoleId.
        CityTests.Receive(CMD.CMD_LOGIN, new LoginResponse { messageResponse = new MessageResponse(), roleId = 77 });
        LoadStaticRes.Instance.Init();
        GameWorld.RunUntil(() => LoadStaticRes.Instance.State == LoadStaticRes.LoadStaticResState.WS_FINISH, 200);
    }

    #endregion
}
