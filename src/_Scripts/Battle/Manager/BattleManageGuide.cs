/*
 * Runs a scripted first battle on top of BattleManageBase: it builds the battle setup from the
 * first-battle general data and steps a status machine in SetStatus. That machine goes from the
 * begin animation and talk, to running, to pauses for skills and the combo, and then to the end
 * animation, end talk and result flow. Once the begin talk ends, UpdateSecond runs every second.
 * It settles attacks, timed buffs, skill triggers and the combo gauge from fixed per-general
 * values. UpdateGame adds a one-off charge damage each frame. The steps share _status,
 * _totalMorale, _skillCurGeneral and _continueBuffList. The skip button jumps straight to the
 * result flow, and from then on _isSkipGuide stops the begin, tick and end handlers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;

public class BattleManageGuide : BattleManageBase {
	/// <summary>
	/// A timed buff that InitBuff places on one target. HandleContinueBuff ticks it once per second
	/// until it expires.
	/// </summary>
	private class FirstBattleContinueBuff {
		/// <summary>
		/// Battle unit id of the general that carries the buff.
		/// </summary>
		public long _gId;
		/// <summary>
		/// General credited with the kill when this buff's per-tick damage drops the target to
		/// zero.
		/// </summary>
		public GeneralManage _attacker = null;
		public WSBuffInfo _baseInfo = null;
		/// <summary>
		/// Signed amount. For damage types it is clamped to zero or less. For force it is the
		/// amount added to the target's attack, which is subtracted again on expiry.
		/// </summary>
		public int _value;
		/// <summary>
		/// Remaining ticks. With 2, the first tick applies and goes to 1, the second applies and
		/// goes to 0, and the third removes the buff.
		/// </summary>
		public int _time;
	}

	/// <summary>
	/// Per-general constants taken from the global container in InitBattleInfo. FindInfo searches
	/// this list and the enemy list. A force buff also changes _attack here while it lasts.
	/// </summary>
	private List<WSFirstBattleGeneralInfo> _selfInfoList = new List<WSFirstBattleGeneralInfo>();
	private List<WSFirstBattleGeneralInfo> _enemyInfoList = new List<WSFirstBattleGeneralInfo>();
	/// <summary>
	/// First-battle configuration read in InitBattleInfo: begin, end and combo talk ids, the combo
	/// morale threshold, combo damage and the combo buff id.
	/// </summary>
	private WSFirstBattleInfo _firstBattleInfo = null;
	private List<FirstBattleContinueBuff> _continueBuffList = new List<FirstBattleContinueBuff>();
	/// <summary>
	/// Morale gained by the self side in HandleAttack, both when attacking and when being attacked.
	/// It is compared against the combo threshold and reset to 0 when the combo fires.
	/// </summary>
	private int _totalMorale = 0;
	/// <summary>
	/// The general whose skill is pending, set by HandleSkill. OnSkillTalkFinish, AIPlaySkill and
	/// InitBuff read it.
	/// </summary>
	private GeneralManage _skillCurGeneral = null;
    /// <summary>
    /// Set only by ClickSkip and never cleared. Once set, OnBattleBegin, UpdateSecond and
    /// PlayEndSlowFinish do nothing further.
    /// </summary>
    private bool _isSkipGuide = false;

    private UISkipPanel _skipPanel = null;

	/// <summary>
	/// Builds one UI item per general on each side, tagged with its BattleUnitId as a string, with
	/// starting morale as base over need (base 30 and need 100 give 0.3). Every general's id must
	/// be found by FindInfo, because the result is used without a check. The same tag strings later
	/// drive morale updates, the highlighted portrait and PlayerPlaySkill.
	/// </summary>
	protected override void InitUIBattleManage() {
		UIBattleGroupItem[] selfItems = new UIBattleGroupItem[_selfManageList.Count];
		for ( int i = 0; i < _selfManageList.Count; ++i ) {
			GeneralManage g = _selfManageList[i];
			UIBattleGroupItem item = new UIBattleGroupItem();
			item._generalsStatus = E_BattleGeneralsStatus.Normal;
			item._tag = g.BattleUnitId.ToString();
			item._text = g._name;
			item._generalIcon = g.GeneralInfoBase._icon;
			WSFirstBattleGeneralInfo info = FindInfo(g.BattleUnitId);
			item._morale = 1.0f * info._baseMorale / info._needMorale;
			selfItems[i] = item;
		}

		UIBattleGroupItem[] enemyItems = new UIBattleGroupItem[_enemyManageList.Count];
		for ( int i = 0; i < _enemyManageList.Count; ++i ) {
			GeneralManage g = _enemyManageList[i];
			UIBattleGroupItem item = new UIBattleGroupItem();
			item._generalsStatus = E_BattleGeneralsStatus.Normal;
			item._tag = g.BattleUnitId.ToString();
			item._text = g._name;
			item._generalIcon = g.GeneralInfoBase._icon;
			WSFirstBattleGeneralInfo info = FindInfo(g.BattleUnitId);
			item._morale = 1.0f * info._baseMorale / info._needMorale;
			enemyItems[i] = item;
		}

		_uiBattleManage.Init( selfItems, enemyItems );
		// Auto fight and give up are turned off and the countdown is hidden, so only the skill and
		// combo callbacks reach this class.
		_uiBattleManage.SetAutoFight(false,false,false, null );
		_uiBattleManage.SetGiveUp(false, null);
		// A tap on a general portrait calls PlayerPlaySkill with that general's tag.
		_uiBattleManage.SetSkill(null, PlayerPlaySkill, null);
		_uiBattleManage.SetCombo(_battleInfo._myComboSkillList, ShowComboSkillView );
		_uiBattleManage._objectCountDown.SetActive(false);

		_endCameraFadeGray = false;
	}

	/// <summary>
	/// Runs after the prelude. It resumes the scene and music, starts the begin animation, and
	/// opens the skip panel on the alert layer with ClickSkip as its callback.
	/// </summary>
	protected override void FirstBattlePreludeBack() {
        StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstBattlePreludeEnd);
        if (_sceneConfig != null ) {
			_sceneConfig.ResumeScene();
			_sceneConfig.StartMusic();
		}
		SetStatus(BattleStatus.BATTLE_STATUS_BEGIN_ANI);

        GameObject skipPanel = PGResouceManage.Instance.InstantiateRes("/package_UI/Public/UI_Skip_Panel", ".prefab", typeof(GameObject), false) as GameObject;
        GameObject skipPanelParent = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, skipPanel, null, UIRootManage.UIType.UI_TYPE_ALERT, UIPageName.None);
        _skipPanel = skipPanelParent.GetComponent<UISkipPanel>();
        if ( _skipPanel != null ) {
			_skipPanel.InitStory( ClickSkip );
		}
	}

    /// <summary>
    /// The flag check makes repeated taps harmless. The method freezes the scene and the battle,
    /// closes any talk, and jumps straight to the result card flow instead of playing out the
    /// fight.
    /// </summary>
    private void ClickSkip() {
		if ( _isSkipGuide ) {
			return;
		}
        if (_sceneConfig != null ) {
            _sceneConfig.PauseAnim();
        }
		PauseBattle( null );
		PGTalkManage.DestroyTalkUI();

		SetStatus( BattleStatus.BATTLE_STATUS_END_RESULT );

		_isSkipGuide = true;
	}

	private void OnReleaseComboSkill() {
	}

	/// <summary>
	/// Called from SetStatus on READY, before the Init coroutine that needs _battleInfo. Each
	/// first-battle general becomes a BattleUnitInfo with full HP and level 1. Self units face
	/// rotation 0 and enemies 180, so the sides face each other.
	/// </summary>
	private void InitBattleInfo() {
		_selfInfoList = Game.getGame()._wsFirstBattleGeneralContainer._selfList;
		_enemyInfoList = Game.getGame()._wsFirstBattleGeneralContainer._enemyList;

		_battleInfo = new BattleInfo();
		_battleInfo._battleSceneId = 2;
		_battleInfo._isLeft = true;
		_battleInfo._type = BattleType.PVE_NORMAL;
		_battleInfo._selfRoleId = Game.getGame()._playerInfo._roleId;
		_battleInfo._enemyRoleId = 0L;

		foreach ( WSFirstBattleGeneralInfo info in _selfInfoList ) {
			BattleUnitInfo battleInfo = new BattleUnitInfo();
			battleInfo._dataId = info._dataId;
			battleInfo._formation = info._formation;
			battleInfo._gType = BattleGeneralType.BATTLE_GENERAL_SELF;
			battleInfo._hpCurrent = info._hp;
			battleInfo._hpTotal = info._hp;
			battleInfo._invisible = info._invisible;
			battleInfo._morale = info._baseMorale;
			battleInfo._moraleMax = info._needMorale;
			battleInfo._qLevel = info._qLevel;
			battleInfo._rotate = 0;
			battleInfo._rushType = info._moveType;
			battleInfo._speed = info._speed;
			battleInfo._gGeneralId = info._id;
			battleInfo._level = 1;
			_battleInfo._selfUnitList.Add( battleInfo );
		}

		foreach ( WSFirstBattleGeneralInfo info in _enemyInfoList ) {
			BattleUnitInfo battleInfo = new BattleUnitInfo();
			battleInfo._dataId = info._dataId;
			battleInfo._formation = info._formation;
			battleInfo._gType = BattleGeneralType.BATTLE_GENERAL_ENEMY_AI;
			battleInfo._hpCurrent = info._hp;
			battleInfo._hpTotal = info._hp;
			battleInfo._invisible = info._invisible;
			battleInfo._morale = info._baseMorale;
			battleInfo._moraleMax = info._needMorale;
			battleInfo._qLevel = info._qLevel;
			battleInfo._rotate = 180;
			battleInfo._rushType = info._moveType;
			battleInfo._speed = info._speed;
			battleInfo._gGeneralId = info._id;
			battleInfo._level = 1;
			_battleInfo._enemyUnitList.Add( battleInfo );
		}

		_firstBattleInfo = Game.getGame()._wsFirstBattleContainer.GetPrototype();
		// The combo list gets exactly one entry, which ShowComboSkillView reads at index 0.
		_battleInfo._myComboSkillList.Add( _firstBattleInfo.ComboSkillInfo );

        // Published globally for other battle code, and cleared again on END.
        Game.getGame()._battleInfo = _battleInfo;
    }

	/// <summary>
	/// Reached as the callback of the start frame animation. The analytics step is recorded before
	/// the skip check, so it is logged even after a skip.
	/// </summary>
	protected override void OnBattleBegin() {
        StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstBattleBegin);

		if (_isSkipGuide) {
			return;
		}

		base.OnBattleBegin();

		// Morale sync is switched on for every general on both sides once the fight starts.
		foreach ( GeneralManage g in _selfManageList ) {
			g._isMoraleSync = true;
		}
		foreach ( GeneralManage g in _enemyManageList ) {
			g._isMoraleSync = true;
		}
	}

	/// <summary>
	/// After the base begin handling, moves to the begin talk. That talk's finish callback,
	/// ShowTalkUIFinish, is what actually starts the fight.
	/// </summary>
	protected override void OnBattleBeginEnd() {
		base.OnBattleBeginEnd();
		SetStatus( BattleStatus.BATTLE_STATUS_BEGIN_TALK );
	}

	/// <summary>
	/// Setting the current status again is ignored, so each status's entry action runs only on a
	/// real change. The three pause statuses all freeze the battle, and RUN has no entry action
	/// here.
	/// </summary>
	protected override void SetStatus(BattleStatus status) {
		if ( _status == status ) {
			return;
		}
		_status = status;
		switch( _status ) {
		case BattleStatus.BATTLE_STATUS_READY:
			InitBattleInfo();
			StartCoroutine(Init());
			break;
		case BattleStatus.BATTLE_STATUS_BEGIN_ANI:
			PlayBattleBegin();
			break;
		case BattleStatus.BATTLE_STATUS_BEGIN_TALK:
			Game.getGame().ShowTalkUI( _firstBattleInfo._beginTalk, ShowTalkUIFinish, true, true, false, true, -1f);
			break;
		case BattleStatus.BATTLE_STATUS_RUN:
			break;
		case BattleStatus.BATTLE_STATUS_PAUSE_SKILL:
			PauseBattle(null);
			break;
		case BattleStatus.BATTLE_STATUS_PAUSE_COMBO_SKILL:
			PauseBattle(null);
			break;
		case BattleStatus.BATTLE_STATUS_PAUSE_PK:
			PauseBattle(null);
			break;
		case BattleStatus.BATTLE_STATUS_END_ANI:
            if (_cameraFinger != null ) {
                _cameraFinger.LockMove();
            }
			break;
		case BattleStatus.BATTLE_STATUS_END_TALK:
			ShowEndTalk();
			break;
		case BattleStatus.BATTLE_STATUS_END_RESULT:
			ShowResult();
			break;
		case BattleStatus.BATTLE_STATUS_END:
			// Clears the global battle info and releases preloaded resources before loading the
			// RPG level with a loading screen.
			Game.getGame()._battleInfo = null;
            PreLoadResources.Instance.ReleaseAll();
			GameProgress.SetType(GameProgress.GameProgressType.Game_Progress_RPG);

			Game.LoadLevel( "RPG" );
			Loading.Instance.StartLoading(null);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Unloads the two battle sound packages, but only when packages are loaded dynamically.
	/// </summary>
	private void OnDestroy()
    {
        if (Global.IsDynamicLoad())
        {
            PackageLoader.Instance.DelInitPackage("package_Sound_battle");
            PackageLoader.Instance.DelInitPackage("package_Sound_first");
        }
	}

	/// <summary>
	/// Hides the battle UI, waits the given seconds, and stops the main camera's audio. It then
	/// plays the win or loss animation, which calls OnBattleAniEnd when done. The winning side
	/// plays its happy animation.
	/// </summary>
	private IEnumerator PlayBattleEndAni( float time ) {
		_uiBattleManage.Disappear(true);
		yield return new WaitForSeconds( time );
		AudioSource audio = Camera.main.gameObject.GetComponent<AudioSource>();
		if ( audio != null ) {
			audio.Stop();
		}

		if ( _resultType == BattleResultType.BATTLE_RESULT_VICTORY ) {
			_uiBattleAnim.PlayBattleEnd( true, OnBattleAniEnd );
			foreach (GeneralManage g in _selfManageList) {
				g.PlayHappyAnimation();
			}

			PlayAudio("/package_Sound_battle/M_War_Cheer");
		} else if ( _resultType == BattleResultType.BATTLE_RESULT_DEFEAT ) {
			_uiBattleAnim.PlayBattleEnd( false, OnBattleAniEnd );
			PlayAudio("/package_Sound_battle/M_War_Sad");

			foreach (GeneralManage g in _enemyManageList) {
				if( g != null )g.PlayHappyAnimation();
			}
		}
	}

	/// <summary>
	/// Moves to the end talk. SetStatus shows it, and its finish callback leads on to the result.
	/// </summary>
	public void OnBattleAniEnd() {
		SetStatus( BattleStatus.BATTLE_STATUS_END_TALK );
	}

	private void ShowEndTalk() {
		Game.getGame().ShowTalkUI( _firstBattleInfo._endTalk, ShowTalkUIFinish, true, true, false, true, -1f);
	}

	/// <summary>
	/// The result is the card of the player's first general. The player's general list must not be
	/// empty.
	/// </summary>
	public void ShowResult() {
		ShowCard(0);
	}

	private void ShowCard( int n ) {
		GeneralInfo g = Game.getGame()._playerInfo._generalList[0];
		GameObject card = PGResouceManage.Instance.InstantiateRes("/package_UI/public/UICardShowPanel",".prefab",typeof(GameObject),false)as GameObject;
		GameObject cardParent = UIRootManage.AddChild( UIRootManage.Instance._anchorCenter.gameObject, card, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None );
		UICardShowPanel script = cardParent.GetComponent<UICardShowPanel>();
		script.init( g._baseGeneralInfo, ShowCardBack );
	}

	/// <summary>
	/// After the card closes, fetches a random male name to prefill the rename panel.
	/// </summary>
	private void ShowCardBack() {
		LoginController.Instance.GetOneRandomName( RandomNameCallback, SexType.Male );
	}

	private void RandomNameCallback( string str ) {
		GameObject modify = PGResouceManage.Instance.InstantiateRes("/package_UI/Player/UIModifyNamePanel",".prefab",typeof(GameObject),false) as GameObject;
		GameObject modifyParent = UIRootManage.AddChild( UIRootManage.Instance._anchorCenter.gameObject, modify, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None );
		UIModifyNamePanel script = modifyParent.GetComponent<UIModifyNamePanel>();
		script.init( str, EditNameBack, true );
	}

	/// <summary>
	/// Reports the guide as finished and marks it done locally before handing control on through
	/// OnContinueCallback.
	/// </summary>
	private void EditNameBack( int n=0 ) {
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		guideManage.SendGuideFinish();
		guideManage.FinishCurGuide();
		OnContinueCallback();
	}

	/// <summary>
	/// Acts only while paused for the combo, so combo taps at any other time are ignored. Every
	/// enemy gets an hp buff of minus the combo damage. An enemy whose HP would reach zero or less
	/// is marked dead here and logged as a kill with officer id 0. For example, CurHP 120 with
	/// combo damage 150 gives -30, which counts as a kill.
	/// </summary>
	private void ShowComboSkillView( int comboSkillId ) {
		if ( _status != BattleStatus.BATTLE_STATUS_PAUSE_COMBO_SKILL ) {
			return;
		}

		List<ReleaseBuffInfo> list = new List<ReleaseBuffInfo>();

		List<killInfo> killList = new List<killInfo>();
		List<long> targetList = new List<long>();

		foreach ( GeneralManage g in _enemyManageList ) {
			ReleaseBuffInfo buff = new ReleaseBuffInfo();
			buff.buffId = _firstBattleInfo._comboSkillBuffId;
			buff.buffType = BuffType.hp;
			buff.officerId = g.BattleUnitId;
			buff.value = -_firstBattleInfo._comboHarm;
			list.Add( buff );

			if ( g.CurHP + buff.value <= 0 && !g.IsDie() ) {
				g.SetDie(false );
				killInfo i = new killInfo();
				i.officerId = 0;
				i.targetOfficerId = g.BattleUnitId;
				killList.Add( i );
			}
			
			targetList.Add( g.BattleUnitId );
		}

		// The buff list is registered with the combo playback. CurHP itself is not changed in this
		// method.
		UnitSkillBuffInfo info = AddComboSkillBuffInfo( _battleInfo._selfRoleId, _firstBattleInfo._comboSkillId, list, targetList );

		bool isOver = false;
		if ( isSelfAllDie() ) {
			isOver = true;
			_resultType = BattleResultType.BATTLE_RESULT_DEFEAT;			
		} else if ( isEnemyAllDie() ) {
			isOver = true;
			_resultType = BattleResultType.BATTLE_RESULT_VICTORY;			
		}
		
		if ( isOver ) {
			HandleEndSlow( false, killList, info );
		}
		UIGuideForceDepthManage.DestroyInstance();
		_uiBattleManage.ResetTopCombo();
		_uiBattleManage.Disappear( true );
		// Empties the combo gauge so it fills again from zero.
		_totalMorale = 0;
		ShowComboSkill( _battleInfo._myComboSkillList[0], true );

        // The end status is set only after the combo playback has been started.
        if (isOver)
        {
            SetStatus(BattleStatus.BATTLE_STATUS_END_ANI);
        }
	}

	/// <summary>
	/// Runs each frame, but only while RUN. When any general's charge damage fires, the unit state
	/// is snapshotted so the next frame compares against it.
	/// </summary>
	protected override void UpdateGame() {
		if ( _status != BattleStatus.BATTLE_STATUS_RUN ) {
			return;
		}

		base.UpdateGame();

		bool isChange = false;
		foreach ( GeneralManage g in _selfManageList ) {
			if ( UpdateArmyTypeHarm( g ) ) {
				isChange = true;
			}
		}

		foreach ( GeneralManage g in _enemyManageList ) {
			if ( UpdateArmyTypeHarm( g ) ) {
				isChange = true;
			}
		}

		if ( isChange ) {
			SaveCurUnitListState();
		}
	}

	/// <summary>
	/// Deals a one-off charge damage of the attacker's _moveTypeHarm. It fires only for non-footman
	/// generals, and only when they begin attacking or switch target, compared with the last
	/// snapshot from SaveCurUnitListState. Advanced archers fire only against ARMY_TYPE_QIANG
	/// targets. With a charge damage of 40, ChangeHp applies -40 to the target.
	/// </summary>
	private bool UpdateArmyTypeHarm( GeneralManage g ) {
		if ( g.Status == GeneralStatus.GENERAL_STATUS_ATTACK 
		    && g.NavigationType != TeamType.footman ) {
			if ( g.NavigationType == TeamType.advancedArcher 
			    && g.TargetGeneral.ArmyType != ArmyType.ARMY_TYPE_QIANG ) {
				return false;
			}

			GeneralLastState info = FindTempManage( g.BattleUnitId );
			WSFirstBattleGeneralInfo baseInfo = FindInfo( g.BattleUnitId );

			if ( info._status != UnitStatus.attack && g.Status == GeneralStatus.GENERAL_STATUS_ATTACK ) {
				g.PlaySpecialEffect( EffectType.armyEffect );
				ChangeHp( g, g.TargetGeneral, -baseInfo._moveTypeHarm, BuffType.hp );
				if ( _cameraFinger != null ) {
					_cameraFinger.ShakeCamera( 1.0f, 0.25f, 0.01f );
				}
				return true;
			} else if ( info._status == UnitStatus.attack && g.Status == GeneralStatus.GENERAL_STATUS_ATTACK 
				     && info._target != g.TargetGeneral ) {
				g.PlaySpecialEffect( EffectType.armyEffect );
				ChangeHp( g, g.TargetGeneral, -baseInfo._moveTypeHarm, BuffType.hp );
				if ( _cameraFinger != null ) {
					_cameraFinger.ShakeCamera( 1.0f, 0.25f, 0.01f );
				}
				return true;
			}
		}
		return false;
	}

    /// <summary>
    /// Called once per second through InvokeRepeating by its method name, so renaming it stops the
    /// tick. The order is attacks, then timed buffs, then skill triggers, then the combo gauge,
    /// then the snapshot. Any step can end or pause the battle, and the method returns as soon as
    /// the status leaves RUN.
    /// </summary>
    private void UpdateSecond()
    {
        if (_status != BattleStatus.BATTLE_STATUS_RUN || _isSkipGuide)
        {
            return;
        }

        foreach (GeneralManage g in _selfManageList)
        {
            HandleAttack(g);

            if (_status != BattleStatus.BATTLE_STATUS_RUN)
            {
                return;
            }
        }
        foreach (GeneralManage g in _enemyManageList)
        {
            HandleAttack(g);

            if (_status != BattleStatus.BATTLE_STATUS_RUN)
            {
                return;
            }
        }

        // Expired buffs are collected and removed after the loop, because the list cannot change
        // while foreach walks it.
        List<FirstBattleContinueBuff> removeList = new List<FirstBattleContinueBuff>();

        foreach (FirstBattleContinueBuff buff in _continueBuffList)
        {
            if (HandleContinueBuff(buff))
            {
                removeList.Add(buff);
            }
            if (_status != BattleStatus.BATTLE_STATUS_RUN)
            {
                return;
            }
        }
        foreach (FirstBattleContinueBuff buff in removeList)
        {
            _continueBuffList.Remove(buff);
        }

        // The first general with a ready skill pauses the battle, checking self generals before
        // enemies. Returning here keeps to one pause at a time and skips the combo check this
        // tick.
        foreach (GeneralManage g in _selfManageList)
        {
            if (HandleSkill(g))
            {
                return;
            }
        }
        foreach (GeneralManage g in _enemyManageList)
        {
            if (HandleSkill(g))
            {
                return;
            }
        }

        // The gauge shows the part still missing. A total of 60 against a threshold of 200 shows
        // 0.7. Reaching the threshold pauses for the combo talk.
        _uiBattleManage.UpdateComboMoraleByGuide(1.0f - 1.0f * _totalMorale / _firstBattleInfo._comboMorale);
        if (_totalMorale >= _firstBattleInfo._comboMorale)
        {
            ShowComboTalk();
            return;
        }

        // The snapshot is taken only on ticks that ended with no pause and no battle end.
        SaveCurUnitListState();
    }

	/// <summary>
	/// Settles one second of attack for a general in attack state. TargetGeneral must be set. The
	/// attacker gains its _attackMorale and the target gains its _beAttackMorale, and gains on the
	/// self side also fill _totalMorale. The UI morale bars are then refreshed as morale over need.
	/// </summary>
	private void HandleAttack( GeneralManage g ) {
		if ( g.Status == GeneralStatus.GENERAL_STATUS_ATTACK ) {
			WSFirstBattleGeneralInfo attacker = FindInfo( g.BattleUnitId );
			WSFirstBattleGeneralInfo hurter = FindInfo( g.TargetGeneral.BattleUnitId );

			g.SetMorale( g._morale + attacker._attackMorale );
			if ( g._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF ) {
				_totalMorale += attacker._attackMorale;
			}

			g.TargetGeneral.SetMorale( g.TargetGeneral._morale + hurter._beAttackMorale );
			if ( g.TargetGeneral._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF ) {
				_totalMorale += hurter._beAttackMorale;
			}

			_uiBattleManage.UpdateGeneralMorale( g.BattleUnitId.ToString(), 1.0f * g._morale / attacker._needMorale );
			_uiBattleManage.UpdateGeneralMorale( g.TargetGeneral.BattleUnitId.ToString(), 1.0f * g.TargetGeneral._morale / hurter._needMorale );

			// Damage is the target's _defenseAttack minus the attacker's _attack, clamped to zero
			// or less. Defense 30 against attack 80 gives -50. Defense 90 against attack 80 gives
			// +10, which becomes 0.
			int harm = hurter._defenseAttack - attacker._attack;
			if ( harm > 0 ) {
				harm = 0;
			}

			g.TargetGeneral.AddAttackDropHp( g.BattleUnitId, harm, 0 );
			// The kill check uses the current HP plus this hit's damage, so a kill is detected as
			// the hit is applied.
			if ( g.TargetGeneral.CurHP + harm <= 0 && !g.TargetGeneral.IsDie() ) {
				ShowKillPop( g.BattleUnitId, g.TargetGeneral.BattleUnitId );
				g.TargetGeneral.SetDie( true );

				List<killInfo> list = new List<killInfo>();
				killInfo i = new killInfo();
				i.officerId = g.BattleUnitId;
				i.targetOfficerId = g.TargetGeneral.BattleUnitId;
				list.Add( i );

				bool isOver = false;
				if ( isSelfAllDie() ) {
					isOver = true;
					_resultType = BattleResultType.BATTLE_RESULT_DEFEAT;
				} else if ( isEnemyAllDie() ) {
					isOver = true;
					_resultType = BattleResultType.BATTLE_RESULT_VICTORY;
				}

				if ( isOver ) {
					// The end status is set before the slow-motion ending starts.
					SetStatus( BattleStatus.BATTLE_STATUS_END_ANI );
					HandleEndSlow( true, list, null );
				}
			}
		}
	}

	/// <summary>
	/// Applies a signed HP change straight to a living target and shows the number. A kill is
	/// recorded only when the source and target are on opposite sides. The charge damage and the
	/// per-tick hp buffs use it.
	/// </summary>
	private void ChangeHp( GeneralManage g, GeneralManage target, int hp, BuffType buffType ) {
		if ( !target.IsDie() ) {
			target.CurHP += hp;
			target.PlayNumberEffect( buffType, hp, string.Empty );
			if ( target.CurHP <= 0 && !target.IsDie() && g._battleGeneralType != target._battleGeneralType ) {
				ShowKillPop( g.BattleUnitId, target.BattleUnitId );
				target.SetDie( true );
				
				List<killInfo> list = new List<killInfo>();
				killInfo i = new killInfo();
				i.officerId = g.BattleUnitId;
				i.targetOfficerId = target.BattleUnitId;
				list.Add( i );
				
				bool isOver = false;
				if ( isSelfAllDie() ) {
					isOver = true;
					_resultType = BattleResultType.BATTLE_RESULT_DEFEAT;
				} else if ( isEnemyAllDie() ) {
					isOver = true;
					_resultType = BattleResultType.BATTLE_RESULT_VICTORY;
				}
				
				if ( isOver ) {
					SetStatus( BattleStatus.BATTLE_STATUS_END_ANI );
					HandleEndSlow( true, list, null );
				}
			}
		}
	}

	/// <summary>
	/// Finish callback of the combo talk. It points the guide at the combo button and highlights
	/// the combo.
	/// </summary>
	private void ShowComboGuide() {
        UIGuideForceDepthManage.Show(Language.Get("点击按钮施放合击技"), _uiBattleManage._comboUI._btnRight.gameObject.transform.position, _uiBattleManage.gameObject);
		_uiBattleManage.ShowTopCombo();
        StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstBattleFirstReleaseCombo);
    }

	/// <summary>
	/// The battle pauses before the talk, and ShowComboSkillView accepts the tap only in this
	/// status.
	/// </summary>
	private void ShowComboTalk() {
		SetStatus( BattleStatus.BATTLE_STATUS_PAUSE_COMBO_SKILL );
		Game.getGame().ShowTalkUI( _firstBattleInfo._comboTalk, ShowComboGuide, true, true, false, true, -1f);
	}

	/// <summary>
	/// A skill triggers when the morale fraction is at least 1 and the general is alive, not
	/// silenced, not frozen and has a configured skill. A positive skill talk id plays that talk
	/// first; otherwise the skill proceeds at once. Returns true when the battle was paused.
	/// </summary>
	private bool HandleSkill( GeneralManage g ) {
		if ( g != null && GetMorale(g) >= 1.0f && !g.IsDie() && !g.GetSilent() && !g.GetFreeze() ) {
			WSFirstBattleGeneralInfo info = FindInfo( g.BattleUnitId );
			WSFirstBattleSkillInfo skillInfo = info._skillInfo;
			if ( skillInfo != null ) {
				SetStatus( BattleStatus.BATTLE_STATUS_PAUSE_SKILL );
				_skillCurGeneral = g;
				if ( info._skillTalk > 0 ) {
					Game.getGame().ShowTalkUI( info._skillTalk, OnSkillTalkFinish, true, true, false, true, -1f);
				} else {
					OnSkillTalkFinish();
				}
				
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Applies the skill of _skillCurGeneral. Index i of the active skill's buff list pairs with
	/// _timeList[i] and _valueList[i], so both lists need at least as many entries. If no target is
	/// found, it logs an error and returns.
	/// </summary>
	private void InitBuff( WSFirstBattleSkillInfo skillValue ) {
		List<long> candidateTargets = GetHitGeneralList( _skillCurGeneral, skillValue._type );
		if ( candidateTargets.Count == 0 ) {
			Debug.LogError( "no general hit" );
			return;
		}
		
		var list = new List<ReleaseBuffInfo>();
		var killList = new List<killInfo>();
		WSSkillInfo skillInfo = _skillCurGeneral.ActiveSkill;
		for ( int i = 0; i < skillInfo._buffList.Count; ++i ) {
			WSBuffInfo buffInfo = Game.getGame()._wsBuffInfoContainer.GetPrototype( skillInfo._buffList[i] );
			int time = skillValue._timeList[i];
			int value = skillValue._valueList[i];
			
			foreach ( long l in candidateTargets ) {
				WSFirstBattleGeneralInfo target = FindInfo( l );
				ReleaseBuffInfo infoBuff = new ReleaseBuffInfo();
				infoBuff.buffId = buffInfo._id;
				infoBuff.buffType = buffInfo._buffType;
				infoBuff.officerId = l;
				if ( buffInfo._buffType == BuffType.hp 
				    || buffInfo._buffType == BuffType.moreHp 
				    || buffInfo._buffType == BuffType.zhanSha ) {
					// For damage types, the target's _defenseMagic is added and the result clamped
					// to zero or less. A moreHp value is a percent of the target's base HP: HP
					// 1000 and value 20 give -200, and defense 50 brings it to -150.
					int hitValue = value;
					if ( buffInfo._buffType == BuffType.moreHp ) {
						hitValue = (int)( - target._hp * value / 100.0f );
					}
					infoBuff.value = target._defenseMagic + hitValue;
					if ( infoBuff.value > 0 ) {
						infoBuff.value = 0;
					}
				} else {
					infoBuff.value = value;
				}
				list.Add( infoBuff );
				
				// Buffs with a duration are queued for HandleContinueBuff and not settled here.
				if ( buffInfo._time > 0 ) {
					FirstBattleContinueBuff res = new FirstBattleContinueBuff();
					res._gId = l;
					res._attacker = _skillCurGeneral;
					res._baseInfo = buffInfo;
					if ( buffInfo._buffType == BuffType.hp 
					    || buffInfo._buffType == BuffType.moreHp 
					    || buffInfo._buffType == BuffType.zhanSha ) {
						int hitValue = value;
						if ( buffInfo._buffType == BuffType.moreHp ) {
							hitValue = (int)( - target._hp * value / 100.0f );
						}
						res._value = target._defenseMagic + hitValue;
						if ( res._value > 0 ) {
							res._value = 0;
						}
					} else if ( buffInfo._buffType == BuffType.force ) {
						// Force raises the target's first-battle attack by a percent: attack 80
						// and value 25 give +20, so 100. HandleContinueBuff subtracts the 20 on
						// expiry.
						res._value = (int)( target._attack * (value / 100.0f) );
						target._attack += res._value;
					} else {
						res._value = value;
					}
					res._time = time;
					_continueBuffList.Add( res );
				} else if ( infoBuff.buffType == BuffType.hp 
				           || infoBuff.buffType == BuffType.moreHp 
				           || infoBuff.buffType == BuffType.zhanSha ) {
					// Instant damage that empties a living target's HP counts as a kill. Pending
					// attack HP drops that the other side holds against the target are cleared
					// first, then the target is marked dead and the kill is credited to the
					// caster.
					GeneralManage myTarget = FindGeneralManage( l );
					if ( myTarget != null && myTarget.CurHP + infoBuff.value <= 0 && !myTarget.IsDie() ) {
                        if(myTarget._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_AI
                            || myTarget._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL)
                        {
                            foreach (GeneralManage g in _selfManageList)
                            {
                                g.ReleaseAttackDropHp(myTarget.BattleUnitId, 0);
                            }
                        }
                        else
                        {
                            foreach (GeneralManage g in _enemyManageList)
                            {
                                g.ReleaseAttackDropHp(myTarget.BattleUnitId, 0);
                            }
                        }
                        
						myTarget.SetDie( false );
						killInfo k = new killInfo();
						k.officerId = _skillCurGeneral.BattleUnitId;
						k.targetOfficerId = l;
						killList.Add( k );
					}
				}
			
			}
		}
		
		// The buffs are registered with the skill playback once all targets are handled, and then
		// the end of the battle is checked.
		UnitSkillBuffInfo info = AddSkillBuffInfo( _skillCurGeneral.BattleUnitId, list, candidateTargets );
		
		bool isOver = false;
		if ( isSelfAllDie() ) {
			isOver = true;
			_resultType = BattleResultType.BATTLE_RESULT_DEFEAT;			
		} else if ( isEnemyAllDie() ) {
			isOver = true;
			_resultType = BattleResultType.BATTLE_RESULT_VICTORY;			
		}
		
		if ( isOver ) {
			SetStatus( BattleStatus.BATTLE_STATUS_END_ANI );
			HandleEndSlow( false, killList, info );
		}
	}
	
	/// <summary>
	/// Turns a skill's target type into battle unit ids relative to the caster's side. TARGET
	/// returns an empty list when the caster has no target, and unknown types also return empty.
	/// </summary>
	private List<long> GetHitGeneralList( GeneralManage killer, WSFirstBattleSkillType type ) {
		List<long> res = new List<long>();
		switch( type ) {
		case WSFirstBattleSkillType.SELF:
			res.Add( killer.BattleUnitId );
			break;
		case WSFirstBattleSkillType.TARGET:
			if ( killer.TargetGeneral != null ) {
				res.Add( killer.TargetGeneral.BattleUnitId );
			}
			break;
		case WSFirstBattleSkillType.ALL_ENEMY:
			if ( killer._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF ) {
				foreach ( GeneralManage g in _enemyManageList ) {
					res.Add( g.BattleUnitId );
				}
			} else {
				foreach ( GeneralManage g in _selfManageList ) {
					res.Add( g.BattleUnitId );
				}
			}
			break;
		case WSFirstBattleSkillType.ALL_SELF:
			if ( killer._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF ) {
				foreach ( GeneralManage g in _selfManageList ) {
					res.Add( g.BattleUnitId );
				}
			} else {
				foreach ( GeneralManage g in _enemyManageList ) {
					res.Add( g.BattleUnitId );
				}
			}
			break;
		default:
			break;
		}
		return res;
	}

	/// <summary>
	/// Returns true when the buff should be dropped: its target is gone or dead, or its time has
	/// run out. On expiry, the stat changes are reverted. Dizziness and silence end only when no
	/// other buff of that type remains on the general. Only hp buffs deal damage each tick.
	/// </summary>
	private bool HandleContinueBuff( FirstBattleContinueBuff buff ) {
		GeneralManage g = FindGeneralManage( buff._gId );
		if ( g == null || g.IsDie() ) {
			return true;
		}
		
		if ( buff._time <= 0 ) {
			g.RemoveBuff( buff._baseInfo._id );
			switch( buff._baseInfo._buffType ) {
			case BuffType.force:				
				// Force is reverted both on the general and in the first-battle data that
				// HandleAttack reads.
				g.CurForce -= buff._value;
				
				WSFirstBattleGeneralInfo s = FindInfo( buff._gId );
				if ( s != null ) {
					s._attack -= buff._value;
				}
				break;
			case BuffType.intellect:
				g.CurIntelligence -= buff._value;
				break;
			case BuffType.speed:
				g.CurSpeed -= buff._value;
				break;
			case BuffType.giddiness:
				if ( !g.ContainBuff(BuffType.giddiness ) ) {
					g.EndFreeze();
					_uiBattleManage.StopGeneralStatus( g.BattleUnitId.ToString(), E_BattleGeneralsStatus.Vertigo );
				}
				break;
			case BuffType.silence:
				if ( !g.ContainBuff(BuffType.silence ) ) {
					g.EndSilent();
					_uiBattleManage.StopGeneralStatus( g.BattleUnitId.ToString(), E_BattleGeneralsStatus.Silence );
				}
				break;
			}
			return true;
		} else {
			if ( buff._baseInfo._buffType == BuffType.hp ) {
				ChangeHp( buff._attacker, g, buff._value, BuffType.hp);
			}
		}
		
		buff._time--;
		return false;
	}

	/// <summary>
	/// For a self general, the player is guided to tap its portrait, which leads to
	/// PlayerPlaySkill. An enemy general casts straight away through AIPlaySkill.
	/// </summary>
	private void OnSkillTalkFinish() {
		if ( _skillCurGeneral._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF ) {
            UIGuideForceDepthManage.Show(Language.Get("点击头像施放武将技"), _uiBattleManage.GetGeneralPos(_skillCurGeneral.BattleUnitId.ToString()), _uiBattleManage.gameObject);
			_uiBattleManage.ShowTopGeneral( _skillCurGeneral.BattleUnitId.ToString() );
            StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstBattleFirstReleaseSkill);
		} else {
			AIPlaySkill();
		}
	}

	/// <summary>
	/// Acts only during a skill pause. Parses the portrait tag back into a unit id, then refuses
	/// dead, silenced, frozen or not-yet-full generals. Silence and freeze show a message. The
	/// buffs then come from InitBuff, which works on _skillCurGeneral.
	/// </summary>
	private void PlayerPlaySkill( string str ) {
		if ( _status != BattleStatus.BATTLE_STATUS_PAUSE_SKILL ) {
			return;
		}
		
		UIGuideForceDepthManage.DestroyInstance();
		long gId = long.Parse( str );
		GeneralManage g = FindGeneralManage( gId );
		if ( g == null || g.Status == GeneralStatus.GENERAL_STATUS_DIE ) {
			return;
		}
		_uiBattleManage.ResetTopGeneral( g.BattleUnitId.ToString() );
		if ( g.GetSilent() ) {
            WSMessageDlg.DoModal(Language.Get("武将被沉默"), true);
			return;
		}
		if ( g.GetFreeze() ) {
            WSMessageDlg.DoModal(Language.Get("武将被眩晕"), true);
			return;
		}
		if ( GetMorale(g) < 1.0f ) {
			return;
		}
		PlaySkill( g );
		
		WSFirstBattleGeneralInfo info = FindInfo( g.BattleUnitId );
		WSFirstBattleSkillInfo skillValue = info._skillInfo;
		if ( skillValue != null ) {
			InitBuff( skillValue );
		}
		OnSkillAnimStart( g.BattleUnitId );
	}

	/// <summary>
	/// Enemy version of the cast. It shows a message and stops if the pending general is missing or
	/// dead.
	/// </summary>
	private void AIPlaySkill() {
		if ( _skillCurGeneral == null || _skillCurGeneral.Status == GeneralStatus.GENERAL_STATUS_DIE ) {
			WSMessageDlg.DoModal( Language.Get("没有找到武将或无将死亡"), true );
			return;
		}
		
		PlaySkill( _skillCurGeneral );
		WSFirstBattleGeneralInfo info = FindInfo( _skillCurGeneral.BattleUnitId );
		WSFirstBattleSkillInfo skillValue = info._skillInfo;
		if ( skillValue != null ) {
			InitBuff( skillValue );
		}
		
		OnSkillAnimStart( _skillCurGeneral.BattleUnitId );
	}

	/// <summary>
	/// When any skill animation finishes, the battle returns to RUN so the per-second tick resumes.
	/// </summary>
	protected override void AfterPlaySkillFinish( long gId ) {
		SetStatus( BattleStatus.BATTLE_STATUS_RUN );
	}

	/// <summary>
	/// Morale as a fraction of the general's need. 100 of 100 gives 1.0, the level at which a skill
	/// is ready.
	/// </summary>
	private float GetMorale( GeneralManage g ) {
		WSFirstBattleGeneralInfo info = FindInfo( g.BattleUnitId);
		return 1.0f * g._morale / info._needMorale;
	}

	/// <summary>
	/// Linear search over self, then enemy info. It matches _id against the id cast to int and
	/// returns null when nothing matches.
	/// </summary>
	private WSFirstBattleGeneralInfo FindInfo( long id ) {
		foreach ( WSFirstBattleGeneralInfo info in _selfInfoList ) {
			if ( info._id == (int)id ) {
				return info;
			}
		}
		foreach ( WSFirstBattleGeneralInfo info in _enemyInfoList ) {
			if ( info._id == (int)id ) {
				return info;
			}
		}
		return null;
	}
	
    /// <summary>
    /// Shared finish callback for the begin and end talks, dispatched on the current status. The
    /// end talk closes the skip panel and shows the result. The begin talk plays the start
    /// animation, which calls OnBattleBegin, and starts the one-second tick after a one-second
    /// delay.
    /// </summary>
    public void ShowTalkUIFinish()
    {
		if ( _status == BattleStatus.BATTLE_STATUS_END_TALK ) {
			if ( _skipPanel != null ) {
				_skipPanel.Close();
			}
			SetStatus( BattleStatus.BATTLE_STATUS_END_RESULT );
		} else if ( _status == BattleStatus.BATTLE_STATUS_BEGIN_TALK ) {
			StartCoroutine( _uiBattleAnim.PlayFrameAnim(0.01f, Language.Get("全军出击"), "/package_Effect_tongyongjineng/Prefabs/tongyongjineng", OnBattleBegin ));			
			PlayAudio("/package_Sound_battle/M_War_Start");

            InvokeRepeating("UpdateSecond", 1, 1);
        }
    }

	/// <summary>
	/// After a skip, the end animation is suppressed. Otherwise the end animation starts with no
	/// delay.
	/// </summary>
	protected override void PlayEndSlowFinish() {
		if ( _isSkipGuide ) {
			return;
		}
		base.PlayEndSlowFinish();
		StartCoroutine(PlayBattleEndAni(0));
	}
}
