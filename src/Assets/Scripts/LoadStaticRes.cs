/*
 * Loads the game's static XML tables one by one into containers stored on Game.getGame(), and
 * exposes the current step, progress, result and error text for callers to poll. Callers reach the
 * single component through Instance, which finds one in the scene or creates one that survives
 * scene loads. They then call Init, which either waits for PackageLoader to deliver the
 * package_Data bundle (HandleResReady) or starts the LoadStaticData coroutine at once. The
 * coroutine walks every LoadStaticResState value in numeric order and loads one table per step, so
 * the enum order is the load order; it stops at the first container that comes back null. Near the
 * end, InitData runs a second pass over the loaded containers and NeedInitData sets up player-side
 * data, and the WS_FINISH step marks success so a later Init only reruns NeedInitData.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// Nothing is reported through callbacks: a caller polls result, State, Progress, ErrorMessage or
/// IsLoadFinish each frame to follow a load started by Init.
/// </summary>
public class LoadStaticRes : MonoBehaviour {
	/// <summary>
	/// run is the first member and so the field's default; Init sets it when a load begins, error
	/// is set by HandleResReady or by any table step whose container is null, and success is set
	/// only in the WS_FINISH step.
	/// </summary>
	public enum Result {
		run,
		error,
		success,
	}

	/// <summary>
	/// Each value is both a load step and a progress mark: LoadStaticData visits them by numeric
	/// value, divides the value by 108 for Progress, and yields a frame on multiples of 5. The
	/// values run from 0 to 108 with no gaps, so a new step means inserting a value, renumbering
	/// the rest and changing the 108 divisor, and a value with no branch in LoadStaticData passes
	/// as a step that does nothing.
	/// </summary>
	public enum LoadStaticResState {
		/// <summary>
		/// Skipped by the loop after its frame pause, so the first table is read one frame after
		/// the coroutine starts.
		/// </summary>
		WS_Begin = 0,
		/// <summary>
		/// Set by Init while the bundle is fetched or the coroutine is about to start; the loop has
		/// no branch for it, so its pass only moves progress to 1/108.
		/// </summary>
		WS_LoadData = 1,
		/// <summary>
		/// The first table step; its army table is read in the same frame as steps 3 and 4, because
		/// only step 5 pauses next.
		/// </summary>
		LOADRESOURCE_STATE_WSARMYINFO = 2,
		LOADRESOURCE_STATE_WSGENERALINFO = 3,
		LOADRESOURCE_STATE_WSGENERAL_NPC = 4,
		GENERALS_UPGRADE_QUALITY = 5,
		GENERALS_UPGRADE_STAR = 6,
		GENERALS_UPGRADE_STEP_IN_STAR = 7,
		LOADRESOURCE_STATE_WSSKILLINFO = 8,
		WS_COMBO_SKILL = 9,
		WS_GENERAL_FRIENDS = 10,
		LOADRESOURCE_STATE_WSSCENEINFO = 11,
		LOADRESOURCE_STATE_WSBUFFINFO = 12,
		WS_PRELUDE = 13,
		WS_COMMON_INSTANCE = 14,
		WS_ELITE_INSTANCE = 15,
		WS_COMMON_STAGE = 16,
		WS_ELITE_STAGE = 17,
		WS_STAGE_UNIT = 18,
		WS_HERO_INSTANCE = 19,
		WS_HERO_STAGE = 20,
		WS_PROVING_INSTANCE = 21,
		WS_PROVING_STAGE = 22,
		WS_TACTICS_INSTANCE = 23,
		WS_TACTICS_STAGE = 24,
		LOADRESOURCE_STATE_WSUPSOULINFO = 25,
		LOADRESOURCE_STATE_WSMISSION = 26,
		MISSION_OTHER = 27,
		MISSION_DAILY = 28,
		TARGET_OPEN = 29,
		/// <summary>
		/// Numbered 30 and so loaded before the tech steps 34 to 37, even though its branch in
		/// LoadStaticData is written after theirs.
		/// </summary>
		LOADRESOURCE_STATE_WSMAJORCITY = 30,
		WS_2D_NPC = 31,
		WS_3D_NPC = 32,
		LOADRESOURCE_STATE_WSTALK = 33,
		WS_TECH_INFO = 34,
		WS_TECHNOLOGY = 35,
		WS_TECH_BASE = 36,
		WS_TECHNOLOGY_UPGRADE = 37,
		WS_FIEF_ITEM = 38,
		WS_FIEF_NPC = 39,
		LOADRESOURCE_STATE_WS_ITEM = 40,
		LOADRESOURCE_STATE_WS_GENERAL_CHIP_INFO = 41,
		LOADRESOURCE_STATE_WS_EQUIP_CHIP_INFO = 42,
		LOADRESOURCE_STATE_WS_SOUL_CHIP_INFO = 43,
		LOADRESOURCE_STATE_WS_BOX_INFO = 44,
		LOADRESOURCE_STATE_WS_ACHIEVE_INFO = 45,
		LOADRESOURCE_STATE_WS_EQUIP_INFO = 46,
		LOADRESOURCE_STATE_WS_EQUIP_UPGRADE_INFO = 47,
		LOADRESOURCE_STATE_WS_EQUIP_REFINE = 48,
		LOADRESOURCE_STATE_WS_SUIT_INFO = 49,
		LOADRESOURCE_STATE_WS_RECONVER_INFO = 50,
		LOADRESOURCE_STATE_WS_DROP_INFO = 51,
		LOADRESOURCE_STATE_WSTALENTINFO = 52,
		WS_SEED = 53,
		WS_PUB_DRAW = 54,
		WS_FAMOUS = 55,
		WS_FAMOUS_UPGRADE = 56,
		WS_ROLE_UPGRADE = 57,
		WS_VIP = 58,
		WS_VIP_GIFT = 59,
		WS_NORMAL_PK_DAY_REWARD = 60,
		WS_SKY_LADDER_SEARCH_NAME = 61,
		WS_SKY_LADDER_TITLE = 62,
		WS_FIRST_BATTLE_GENERAL = 63,
		WS_FIRST_BATTLE_SKILL = 64,
		WS_FIRST_BATTLE = 65,
		WS_GUIDE_INFO = 66,
		WS_OPEN_LEVEL = 67,
		WS_EQUIP_RECOMMEND = 68,
		WS_BOSS_EFFECT = 69,
		WS_EXPLORE_STAGE = 70,
		WS_BUFF_EFFECT = 71,
		/// <summary>
		/// Must stay after WS_ACTIVITY, because its step adds data to the container that the
		/// WS_ACTIVITY step creates rather than making its own.
		/// </summary>
		WS_EQUIP_EXP_BOOK = 72,
		WS_FUNC_INTRO = 73,
		WS_GUIDE_FORMATION = 74,
		WS_GUIDE_FORMATION_DRAG = 75,
		WS_HELP = 76,
		WS_BULLETIN = 77,
		WS_LOCAL_NOTIFICATION = 78,
		WS_IAP_ITEM = 79,
		WS_SOCIETY_PERMISSION = 80,
		WS_SOCIETY_TECH_NORMAL = 81,
		WS_SOCIETY_TECH_WAR = 82,
		WS_SOCIETY_CONTRIBUTE = 83,
		WS_SOCIETY_SHOP_IMPORT = 84,
		WS_SOCIETY_MINE = 85,
		WS_ACTIVITY = 86,
		WS_ACTIVITY_FUND = 87,
		WS_ACTIVITY_SEVEN = 88,
		WS_ACHIEVEMENT_TYPE = 89,
		WS_CONDITION = 90,
		WS_TITLE_INCO = 91,
		/// <summary>
		/// Must stay after every table step, since InitData calls methods on containers created by
		/// many of them.
		/// </summary>
		WS_ACHIEVEMENT = 92,
		/// <summary>
		/// Its value is the Progress divisor, so this step reports exactly 1.0; it is also the step
		/// that sets success.
		/// </summary>
		WS_SOCIETY_LOG = 93,
		WS_EQUIP_STRENGTHEN_MASTER = 94,
		WS_EQUIP_REFINE_MASTER = 95,
		WS_ACTIVITY_TIP = 96,
		WS_ACTIVITY_ONLINE = 97,
		WS_JADE = 98,
		WS_JADE_RECORD = 99,
		WS_PYRAMID = 100,
		WS_PARAMS = 101,
		WS_STORE = 102,
		WS_MineInfo = 103,
		WS_MineHoleType = 104,
		WS_MineHoleInfo = 105,
		WS_SOCIETY_INFO = 106,
		WS_INITDATA = 107,
		WS_FINISH = 108,
	}

	/// <summary>
	/// Only Init puts this back to run; after an error it stays error until the next Init call.
	/// </summary>
	private Result _result;				//进度条状态
	/// <summary>
	/// Left on the step that was being processed when loading stopped, so after a failure State
	/// names the failing step.
	/// </summary>
	private LoadStaticResState _state; 			//资源加载状态
	/// <summary>
	/// Moves from 0 toward 1 as value/108 during the loop, and stays at the last value reached if
	/// the loop stops on an error.
	/// </summary>
	private float mProgress; 				//进度条加载进度
	/// <summary>
	/// Written only on failure, by HandleResReady or by the loop's error check; Init does not clear
	/// it, so the text from an earlier failure remains until a new failure replaces it.
	/// </summary>
	private string _errorMessage=string.Empty; 			//加载出错时显示的文本

    /// <summary>
    /// Cached by the Instance getter; it stays null until the first access to Instance.
    /// </summary>
    private static LoadStaticRes _instance = null;
	
	/// <summary>
	/// Read-only for callers; only Init, HandleResReady and LoadStaticData change the status.
	/// </summary>
	public Result result
	{
		get{
			return this._result;
		}
	}
	
	/// <summary>
	/// Holds text built with Language.GetForUGUI; for a failed table, the template receives the
	/// full asset path, such as "/package_Data/p_skill".
	/// </summary>
	public string ErrorMessage
	{
		get{
			return this._errorMessage;
		}
	}

	/// <summary>
	/// Moves forward on every loop pass, including passes that load nothing, such as WS_LoadData,
	/// WS_INITDATA and WS_FINISH.
	/// </summary>
	public LoadStaticResState State
	{
		get{
			return this._state;
		}
	}

	/// <summary>
	/// Example: while step WS_PUB_DRAW (54) runs, this returns 54/108 = 0.5.
	/// </summary>
	public float Progress
	{
		get{
			return mProgress;
		}
	}
	
	/// <summary>
	/// True only after the final loop pass, because WS_FINISH is the last step visited and success
	/// is set only there; a failed load stops at an earlier step with error.
	/// </summary>
	public bool IsLoadFinish (  )
	{
		if( _state == LoadStaticResState.WS_FINISH && _result == Result.success ) {
			return true;
		}
		
		return false;
	}

    /// <summary>
    /// Resolves the component lazily: the first access searches the loaded objects, and if none is
    /// found it creates a new GameObject with this component attached. Later accesses return the
    /// cached reference.
    /// </summary>
    public static LoadStaticRes Instance {
        get {
            if (_instance == null) {
                // 对象未初始化
                _instance = FindObjectOfType(typeof(LoadStaticRes)) as LoadStaticRes;

                if (_instance == null) {
                    // 场景中不存在指定对象的实例

                    // 创建游戏对象并将
                    // 管理程序作为组件附加
                    var manager = new GameObject( "LoadStaticRes" );
                    // Only an instance created here is kept across scene loads, together with its
                    // running coroutine; an instance found in the scene keeps whatever lifetime
                    // its scene gives it.
                    DontDestroyOnLoad(manager);
                    _instance = manager.AddComponent<LoadStaticRes>();
                }
            }
            return _instance;
        }
    }

	/// <summary>
	/// Entry point for a load. Once a load has succeeded, further calls skip every table and only
	/// rerun NeedInitData. In any other case (never run, running or failed), the whole sequence
	/// starts again from WS_Begin.
	/// </summary>
	public void Init()
	{
		if( _state == LoadStaticResState.WS_FINISH && _result == Result.success ) {
			NeedInitData();
			return;
		}
		
		// Set before any asynchronous work, so pollers see a running load at once and not the
		// error left by an earlier attempt.
		_state = LoadStaticResState.WS_LoadData;
		_result = Result.run;
		
		// When package_Data is loaded dynamically, tables are read only after PackageLoader
		// reports the bundle ready. Otherwise the coroutine starts now, and because its first step
		// pauses, the first table is read on a later frame.
		if( Global.IsDynamicLoad( "package_Data" ) ) {
			List<string> bundles = new List<string>();
			bundles.Add( "package_Data" );

			// The list holds the single bundle name and is passed as an array; HandleResReady
			// receives the outcome.
			PackageLoader.Instance.LoadInitPackage( bundles.ToArray(), HandleResReady );
		}
		else {
			StartCoroutine( LoadStaticData() );
		}
	}

	/// <summary>
	/// On failure, _state stays WS_LoadData, no table is read, and the message includes the
	/// loader's own text from args.Message. On success, loading continues exactly as in the direct
	/// path.
	/// </summary>
	private void HandleResReady ( object sender, PackageLoader.InitPackageArgs args )
	{
		if( args.Success ) {
			StartCoroutine( LoadStaticData() );
		}
		else {
			_result = Result.error;
			_errorMessage = Language.GetForUGUI( "加载静态数据资源包错误:{0}", args.Message );
		}
	}

	private IEnumerator LoadStaticData()
	{
		// Prefix shared by every table; combined with filePath it gives a path such as
		// "/package_Data/p_army", and the ".xml" extension is passed to InstantiateRes as a
		// separate argument.
		string dataPath = "/" + "package_Data" + "/";
		// Kept across loop passes, so steps that read no table (WS_INITDATA, WS_FINISH) leave the
		// previous table's name here; only the error text reads it afterwards.
		string filePath = string.Empty;
		// Reassigned by every table step and passed straight to that step's LoadData; nothing else
		// reads it.
		TextAsset textAsset;

		// Enum.GetValues returns the values sorted by value, so steps run in numeric order from 0
		// to 108 whatever the order of the else-if branches below. For example, the WS_TECH_INFO
		// branch is written before the LOADRESOURCE_STATE_WSMAJORCITY branch but runs after it (34
		// against 30).
		foreach( LoadStaticResState state in Enum.GetValues( typeof( LoadStaticResState ) ) ) {
			// Updated before the step's work, so that if the step fails, State already names it.
			_state = state;
			
			int btn = (int)state;

			// Computed before the step runs, so it shows the step being started: step 27 gives
			// 0.25 and step 108 gives 1.0.
			mProgress= (float)btn / 108f;

			// Pauses one frame on every fifth step (0, 5, …, 105, which is 22 pauses) so the
			// progress bar can redraw; the steps in between run back to back in the same frame.
			if ((btn % 5) == 0) {
				yield return 0;
			}

			if (state == LoadStaticResState.WS_Begin) {
				continue;
			}

			// Every table branch follows one pattern: build the path, load the asset as a
			// TextAsset, parse it with the container type's static LoadData, store the result on
			// Game, and flag an error if the stored field is null. The loaded textAsset itself is
			// never checked; a missing table shows up only through the container.
			if( state == LoadStaticResState.LOADRESOURCE_STATE_WSARMYINFO ) {
				filePath = "p_army";
				// The explicit cast means a non-null asset of another type would throw here
				// instead of setting error; the same cast is used by every table step below.
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsArmyInfoContainer = WSArmyInfoContainer.LoadData( textAsset );

				if (Game.getGame()._wsArmyInfoContainer == null) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WSGENERALINFO ) { 
				// This container later gets LoadFinished in InitData, so this step must remain
				// before WS_INITDATA.
				filePath = "p_general";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsGeneralInfoContainer = WSGeneralInfoContainer.LoadData( textAsset );

				if ( Game.getGame()._wsGeneralInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WSGENERAL_NPC )  { 
				// The NPC general table is read right after the general table, in the same frame,
				// before the pause at step 5.
				filePath = "p_general_npc";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsGeneralNpcContainer = WSGeneralNpcInfoContainer.LoadData( textAsset );

				if ( Game.getGame()._wsGeneralNpcContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
				else if(state == LoadStaticResState.GENERALS_UPGRADE_QUALITY) {
					// Step 5 is a pausing step, so a frame passes before this cost table is read;
					// steps 6 and 7 follow in the same frame.
					filePath = "p_up_quality_cost";
					textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
					Game.getGame()._wsUpQualityInfoContainer = WSUpQualityInfoContainer.LoadData( textAsset );

					if ( Game.getGame()._wsUpQualityInfoContainer == null ) {
						_result = LoadStaticRes.Result.error;
					}
				}
				else if(state == LoadStaticResState.GENERALS_UPGRADE_STAR) {
					filePath = "p_upgrade_star";
					textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
					Game.getGame()._wsGeneralsStarContainer = WSGeneralsStarContainer.LoadData( textAsset );

					if ( Game.getGame()._wsGeneralsStarContainer == null ) {
						_result = LoadStaticRes.Result.error;
					}
				}
				else if(state == LoadStaticResState.GENERALS_UPGRADE_STEP_IN_STAR) {
					filePath = "p_upgrade_star_step";
					textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
					Game.getGame()._wsGeneralsStepInStarContainer = WSGeneralsStepInStarContainer.LoadData( textAsset );

					if ( Game.getGame()._wsGeneralsStepInStarContainer == null ) {
						_result = LoadStaticRes.Result.error;
					}
				}
			else if(state == LoadStaticResState.LOADRESOURCE_STATE_WSSKILLINFO ) {
				// Skill data loads at step 8, before the combo and friend tables at steps 9 and
				// 10.
				filePath = "p_skill";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsSkillInfoContainer = WSSkillInfoContainer.LoadData( textAsset );

				if (Game.getGame()._wsSkillInfoContainer == null) {
					_result = LoadStaticRes.Result.error;
				}

			}
			else if( state == LoadStaticResState.WS_COMBO_SKILL )  { 
				filePath = "p_combo_skill";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsComboSkillInfoContainer = WSComboSkillInfoContainer.LoadData( textAsset );

				if ( Game.getGame()._wsComboSkillInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_GENERAL_FRIENDS ) { 
				// The WS_GENERAL_FRIENDS step reads p_friend_skill; the file name, not the step
				// name, decides which XML is parsed.
				filePath = "p_friend_skill";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsGeneralFriendsInfoContainer = WSGeneralFriendsInfoContainer.LoadData( textAsset );

				if ( Game.getGame()._wsGeneralFriendsInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WSSCENEINFO ) { 
				// The LOADRESOURCE_STATE_WSSCENEINFO step reads p_battle_map into the scene
				// container.
				filePath = "p_battle_map";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsSceneInfoContainer = WSSceneInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsSceneInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WSBUFFINFO ) { 
				filePath = "p_buff";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsBuffInfoContainer = WSBuffInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsBuffInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_PRELUDE )  { 
				filePath = "p_prelude";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsPreludeInfoContainer = WSPreludeInfoContainer.LoadData( textAsset );

				if ( Game.getGame()._wsPreludeInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_COMMON_INSTANCE )  { 
				// The common and elite instances share the WSInstanceInfoContainer type but are
				// parsed from separate files into separate Game fields.
				filePath = "p_common_instance";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsCommonInstanceContainer = WSInstanceInfoContainer.LoadData( textAsset );

				if ( Game.getGame()._wsCommonInstanceContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_ELITE_INSTANCE ) { 
				filePath = "p_elite_instance";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsEliteInstanceContainer = WSInstanceInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsEliteInstanceContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_COMMON_STAGE )  { 
				// The common and elite stage containers are also called with InitData in the
				// InitData pass, after all tables have loaded.
				filePath = "p_common_stage";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsCommonStageContainer = WSCommonStageContainer.LoadData( textAsset );

				if ( Game.getGame()._wsCommonStageContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_ELITE_STAGE )  { 
				filePath = "p_elite_stage";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsEliteStageContainer = WSEliteStageContainer.LoadData( textAsset );

				if ( Game.getGame()._wsEliteStageContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_STAGE_UNIT ) { 
				// The stage unit table loads at step 18, after both stage tables.
				filePath = "p_stage_unit";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsStageUnitContainer = WSStageUnitContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsStageUnitContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_HERO_INSTANCE ) { 
				// The hero instance and hero stage containers both get LoadFinished in InitData,
				// with the stage called first there.
				filePath = "p_hero_instance";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsHeroInstanceInfoContainer = WSHeroInstanceInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsHeroInstanceInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_HERO_STAGE ) { 
				filePath = "p_hero_stage";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsHeroStageInfoContainer = WSHeroStageInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsHeroStageInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_PROVING_INSTANCE ) { 
				// The proving containers are finalized in InitData in the same way as the hero
				// ones: stage first, then instance.
				filePath = "p_proving_instance";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsProvingInstanceInfoContainer = WSProvingInstanceInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsProvingInstanceInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_PROVING_STAGE ) { 
				filePath = "p_proving_stage";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsProvingStageInfoContainer = WSProvingStageInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsProvingStageInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_TACTICS_INSTANCE ) { 
				// The tactics steps read the p_destroy_* files. In InitData only the tactics stage
				// container is finalized; this instance container gets no second-pass call.
				filePath = "p_destroy_instance";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsTacticsInstanceContainer = WSTacticsInstanceContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsTacticsInstanceContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_TACTICS_STAGE ) { 
				filePath = "p_destroy_stage";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsTacticsStageContainer = WSTacticsStageContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsTacticsStageContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WSUPSOULINFO ) { 
				// Stored in the Game field spelled _wsCardUpgradeSoulCaontainer; the null check
				// below must name the same field.
				filePath = "p_card_upgrade_soul";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsCardUpgradeSoulCaontainer = WSCardUpgradeSoulContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsCardUpgradeSoulCaontainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WSMISSION ) { 
				// Steps 26 to 28 read the main, other and daily mission tables in that order.
				filePath = "p_main_mission";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsMissionContainer = WSMissionInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsMissionContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.MISSION_OTHER ) { 
				filePath = "p_other_mission";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsOtherMissionInfoContainer = WSOtherMissionInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsOtherMissionInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.MISSION_DAILY ) { 
				filePath = "p_daily_mission";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsMissionDailyInfoContainer = WSMissionDailyInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsMissionDailyInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.TARGET_OPEN ) { 
				// The TARGET_OPEN step reads p_open_target; its container gets InitData in the
				// InitData pass.
				filePath = "p_open_target";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsTargetOpenContainer = WSTargetOpenContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsTargetOpenContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_TECH_INFO )  { 
				// Steps 34 to 37 read p_tech, p_army_technology, p_tech_info and
				// p_army_upgrade_cost in that order, even though this branch chain lists them
				// before step 30.
				filePath = "p_tech";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsTechInfoContainer = WSTechInfoContainer.LoadData( textAsset );

				if ( Game.getGame()._wsTechInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_TECHNOLOGY ) { 
				filePath = "p_army_technology";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsTechnologyContainer = WSTechnologyInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsTechnologyContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_TECH_BASE ) { 
				filePath = "p_tech_info";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsTechBaseContainer = WSTechBaseContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsTechBaseContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_TECHNOLOGY_UPGRADE ) { 
				filePath = "p_army_upgrade_cost";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsTechUpgradeContainer = WSTechUpgradeContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsTechUpgradeContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}

			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WSMAJORCITY ) {
				// Written after the tech branches, yet it runs earlier, at step 30, which is also
				// a pausing step.
				filePath = "p_rpg_city";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsrpgCityInfoContainer = WSRpgCityInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsrpgCityInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}

			else if( state == LoadStaticResState.WS_2D_NPC ) { 
				// The 2D and 3D NPC tables load at steps 31 and 32, just before the talk table at
				// 33.
				filePath = "p_2d_npc";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._ws2dNpcInfoContainer = WS2dNpcInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._ws2dNpcInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}else if( state == LoadStaticResState.WS_3D_NPC )  { 
				filePath = "p_3d_npc";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._ws3dNpcInfoContainer = WS3dNpcInfoContainer.LoadData( textAsset );

				if ( Game.getGame()._ws3dNpcInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WSTALK ) { 
				filePath = "p_talk";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsTalkInfoContainer = WSTalkInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsTalkInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}

			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WS_ITEM ) {
				// The item table loads at step 40, before the chip, box, equip, suit and recover
				// tables at steps 41 to 50.
				filePath =  "p_item";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsItemSharedContainer = WSItemSharedContainer.LoadData( textAsset );

				if ( Game.getGame()._wsItemSharedContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WS_EQUIP_INFO ) {
				// Step 46 runs after the chip and box steps 41 to 45, although its branch is
				// written before them; InitData later calls LoadParentData on this container.
				filePath = "p_equip";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsEquipInfoContainer = WSEquipInfoContainer.LoadData( textAsset );

				if ( Game.getGame()._wsEquipInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WS_EQUIP_UPGRADE_INFO ) {
				// The upgrade and refine containers both get InitMaxLevel in InitData.
				filePath = "p_equip_upgrade";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsEquipUpgradeInfoContainer = WSEquipUpgradeInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsEquipUpgradeInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WS_EQUIP_REFINE ) {
				filePath = "p_equip_refine";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsEquipRefineInfoContainer = WSEquipRefineInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsEquipRefineInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WS_SUIT_INFO ) {
				// Unlike the other equip-related containers, this one gets LoadLinkData in
				// InitData rather than LoadParentData.
				filePath = "p_suit";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsSuitInfoContainer = WSSuitInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsSuitInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WS_RECONVER_INFO ) {
				// The LOADRESOURCE_STATE_WS_RECONVER_INFO step reads p_recover at step 50.
				filePath =  "p_recover";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsReconverInfoContainer = WSReconverInfoContainer.LoadData( textAsset );

				if ( Game.getGame()._wsReconverInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WS_GENERAL_CHIP_INFO ) {
				// The three chip tables load at steps 41 to 43; each container gets LoadParentData
				// in InitData.
				filePath =  "p_general_chip";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsGeneralChipInfoContainer = WSGeneralChipInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsGeneralChipInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WS_EQUIP_CHIP_INFO ) {
				filePath =  "p_equip_chip";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsEquipChipInfoContainer = WSEquipChipInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsEquipChipInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WS_SOUL_CHIP_INFO ) {
				filePath =  "p_soul_chip";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsSoulChipInfoContainer = WSSoulChipInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsSoulChipInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WS_BOX_INFO ) {
				// The box table loads at step 44; its container also gets LoadParentData in
				// InitData.
				filePath =  "p_common_box";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsCommonBoxInfoContainer = WSCommonBoxInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsCommonBoxInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WS_ACHIEVE_INFO ) {
				// The LOADRESOURCE_STATE_WS_ACHIEVE_INFO step reads p_achieving_way and is a
				// separate table from the WS_ACHIEVEMENT step (92), which reads p_achievement.
				filePath =  "p_achieving_way";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsAchieveWayInfoContainer = WSAchieveWayInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsAchieveWayInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WSTALENTINFO ) { 
				// Runs at step 52, right after the drop table at 51, even though the drop branch
				// is written below this one.
				filePath = "p_talent_skill";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsTalentInfoContainer = WSTalentInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsTalentInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_SEED ) { 
				// InitData calls two methods on this container, LoadParentData and then
				// InitGainItem, in that order.
				filePath = "p_seed";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsSeedInfoContainer = WSSeedInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsSeedInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_PUB_DRAW ) { 
				filePath = "p_pub";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsPubDrawContainer = WSPubDrawContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsPubDrawContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.LOADRESOURCE_STATE_WS_DROP_INFO ) {
				// The common drop table loads at step 51; its container gets LoadFinished in
				// InitData, and in test builds it is checked by CheckDrop.
				filePath = "p_common_drop";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsDropInfoContainer = WSDropInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsDropInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_FIEF_ITEM ) { 
				// The fief item and fief NPC tables load at steps 38 and 39, before the item table
				// at 40.
				filePath = "p_fief_info";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsFiefItemContainer = WSFiefInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsFiefItemContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_FIEF_NPC ) { 
				// NeedInitData walks this container's _prototypeList, so a repeat Init after
				// success relies on this field still being set on Game.
				filePath = "p_fief_npc";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsFiefNpcContainer = WSFiefNpcInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsFiefNpcContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_FAMOUS ) { 
				// Both famous containers load here; only the famous info container gets
				// LoadFinished in InitData.
				filePath = "p_famous";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsFamousInfoContainer = WSFamousInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsFamousInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_FAMOUS_UPGRADE ) { 
				filePath = "p_famous_upgrade";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsFamousUpgradeInfoContainer = WSFamousUpgradeInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsFamousUpgradeInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_ROLE_UPGRADE ) { 
				// The role upgrade table loads at step 57, just before the VIP steps 58 and 59.
				filePath = "p_role_upgrade";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsRoleUpgradeContainer = WSRoleUpgradeContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsRoleUpgradeContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_NORMAL_PK_DAY_REWARD ) {
				// Its container is finalized in InitData through LoadFinish, a differently named
				// method from the LoadFinished used elsewhere.
				filePath = "p_normal_pk_day_reward";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsNormalPkDayRewardContainer = WSNormalPkDayRewardContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsNormalPkDayRewardContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_SKY_LADDER_SEARCH_NAME ) {
				// The two sky ladder tables load at steps 61 and 62.
				filePath = "p_sky_ladder_search_name";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsSkyLadderNameContainer = WSSkyLadderNameContainer.LoadData( textAsset );

				if ( Game.getGame()._wsSkyLadderNameContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_SKY_LADDER_TITLE ) {
				filePath = "p_sky_ladder_title";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsSkyLadderTitleContainer = WSSkyLadderTitleContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsSkyLadderTitleContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_FIRST_BATTLE_GENERAL ) { 
				// Steps 63 to 65 read the first-battle general and skill tables before the
				// first-battle table itself.
				filePath = "p_first_battle_general";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsFirstBattleGeneralContainer = WSFirstBattleGeneralContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsFirstBattleGeneralContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_FIRST_BATTLE_SKILL ) {
				filePath = "p_first_battle_skill";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsFirstBattleSkillContainer = WSFirstBattleSkillContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsFirstBattleSkillContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_FIRST_BATTLE ) { 
				filePath = "p_first_battle";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsFirstBattleContainer = WSFirstBattleContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsFirstBattleContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_GUIDE_INFO ) { 
				// The WS_GUIDE_INFO step reads p_guide_line at step 66, a few steps before the
				// formation guide tables at 74 and 75.
				filePath = "p_guide_line";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsGuideContainer = WSGuideContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsGuideContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_OPEN_LEVEL ) {
				filePath = "p_open_level";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsOpenLevelContainer = WSOpenLevelContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsOpenLevelContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_EQUIP_RECOMMEND ) { 
				filePath = "p_equip_recommend";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsEquipRecommendContainer = WSEquipRecommendContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsEquipRecommendContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_BOSS_EFFECT ) { 
				filePath = "p_boss_effect";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsBossEffectContainer = WSBossEffectInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsBossEffectContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_EXPLORE_STAGE ) { 
				filePath = "p_explore_stage";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsExploreStageContainer = WSExploreStageContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsExploreStageContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_VIP ) {
				// WS_VIP (58) and WS_VIP_GIFT (59) run before step 60, even though these branches
				// come after many later steps; InitData finalizes the gift container before this
				// one.
				filePath = "p_vip";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsVipInfoContainer = WSVIPInfoContainer.LoadData( textAsset );

				if ( Game.getGame()._wsVipInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_VIP_GIFT ) {
				filePath = "p_vip_product";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsVipGiftInfoContainer = WSVIPGiftInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsVipGiftInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_BUFF_EFFECT ) { 
				// Step 71 runs between the explore stage (70) and the exp book (72), whatever the
				// branch order here.
				filePath = "p_buff_effect";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsBuffEffectContainer = WSBuffEffectContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsBuffEffectContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if(state == LoadStaticResState.WS_EQUIP_EXP_BOOK) {
				// The exp book table is read from p_equip_expItem; its container gets
				// LoadParentData in InitData.
				filePath = "p_equip_expItem";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsEquipExpBookContainer = WSEquipExpBookContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsEquipExpBookContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_FUNC_INTRO ) {
				filePath = "p_function_intro";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsFuncIntroContainer = WSFuncIntroInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsFuncIntroContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_GUIDE_FORMATION ) { 
				filePath = "p_guide_formation";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsGuideFormationContainer = WSGuideFormationContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsGuideFormationContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_GUIDE_FORMATION_DRAG ) {
				filePath = "p_guide_formation_drag";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsGuideFormationDragContainer = WSGuideFormationDragContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsGuideFormationDragContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_HELP ) {
				// The help container is later prepared with InitLocal in InitData.
				filePath = "p_help";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsHelpContainer = WSHelpInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsHelpContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_BULLETIN ) {
				filePath = "p_bulletin";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsBulletinInfoContainer = WSBulletinInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsBulletinInfoContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_LOCAL_NOTIFICATION ) {
				filePath = "p_localNotification";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsLocalNotificationContainer = WSLocalNotificationContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsLocalNotificationContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_IAP_ITEM ) {
				// Defaults to p_iap_item. When the client config's _isAppleCheck flag is set,
				// p_iap_item2 is read instead and stored in the same field, so the rest of the
				// game sees a single IAP container either way.
				filePath = "p_iap_item";
				if( LCClientConfig.Instance._clientConfig._isAppleCheck ) {
					//申请苹果支付 外审专用
					filePath = "p_iap_item2";
				}
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsIAPItemContainer = WSIAPItemContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsIAPItemContainer == null ) {
					_result = LoadStaticRes.Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_SOCIETY_PERMISSION ) {
				// The society steps 80 to 85 and 93 and 106 all read files named p_sociaty_*; each
				// stores its own container on Game.
				filePath = "p_sociaty_permission";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsSocietyPermissionContainer = WSSocietyPermissionContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsSocietyPermissionContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_SOCIETY_TECH_NORMAL ) { 
				filePath = "p_sociaty_tech_normal";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsSocietyTechNormalContainer = WSSocietyTechNormalContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsSocietyTechNormalContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_SOCIETY_TECH_WAR ) {
				filePath = "p_sociaty_tech_war";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsSocietyTechWarContainer = WSSocietyTechWarContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsSocietyTechWarContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_SOCIETY_CONTRIBUTE ) {
				filePath = "p_sociaty_contribute";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsSocietyContributeContainer = WSSocietyContributeContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsSocietyContributeContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_SOCIETY_SHOP_IMPORT ) { 
				filePath = "p_sociaty_shop";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsSocietyShopImportContainer = WSSocietyShopImportContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsSocietyShopImportContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_SOCIETY_MINE ) { 
				filePath = "p_sociaty_mine";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsSocietyMineContainer = WSSocietyMineContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsSocietyMineContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_ACTIVITY )  { 
				// Step 86 must succeed before step 87 runs, because the fund step adds data to
				// this container.
				filePath = "p_activity_client";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsActivityInfoContainer = WSActivityInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsActivityInfoContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_ACTIVITY_FUND )  { 
				// Unlike the other steps, this one creates no container: LoadFundInfo adds p_fund
				// to the activity container from step 86. The null test checks that same
				// container, and if step 86 had stored null the loop would already have stopped,
				// so this call never reaches a null container.
				filePath = "p_fund";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsActivityInfoContainer.LoadFundInfo( textAsset );
				
				if ( Game.getGame()._wsActivityInfoContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_ACTIVITY_SEVEN ) {
				// The WS_ACTIVITY_SEVEN step reads p_open_seven into its own container, separate
				// from the seven-achievement table loaded at step 89.
				filePath = "p_open_seven";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsActivitySevenContainer = WSActivitySevenContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsActivitySevenContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_ACHIEVEMENT_TYPE )  { 
				// The WS_ACHIEVEMENT_TYPE step reads p_seven_achievement; InitData later calls
				// InitData on this container.
				filePath = "p_seven_achievement";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsActivitySevenAchieveContainer = WSActivitySevenAchieveContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsActivitySevenAchieveContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_CONDITION )  { 
				// The condition and title tables load at steps 90 and 91, just before the
				// achievement table at 92.
				filePath = "p_condition";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsConditionContainer = WSConditionContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsConditionContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_TITLE_INCO )  { 
				filePath = "p_title";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsTitleInfoContainer = WSTitleInfoContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsTitleInfoContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_ACHIEVEMENT )  { 
				filePath = "p_achievement";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsAchievementContainer = WSAchievementContainer.LoadData( textAsset );
				
				if ( Game.getGame()._wsAchievementContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_SOCIETY_LOG ) { 
				filePath = "p_sociaty_log";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsSocietyLogContainer = WSSocietyLogContainer.LoadData( textAsset );
				
				if( Game.getGame()._wsSocietyLogContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_EQUIP_STRENGTHEN_MASTER ) {
				// The strengthen master and refine master containers both get InitMaxLevel in
				// InitData, together with the equip refine and upgrade containers.
				filePath = "p_equip_strengthen_master";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsEquipStrengthenMasterContainer = WSEquipStrengthenMasterContainer.LoadData( textAsset );
				
				if( Game.getGame()._wsEquipStrengthenMasterContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_EQUIP_REFINE_MASTER ) {
				filePath = "p_equip_refine_master";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsEquipRefineMasterContainer = WSEquipRefineMasterContainer.LoadData( textAsset );
				
				if( Game.getGame()._wsEquipRefineMasterContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_ACTIVITY_TIP ) { 
				// The activity tip and online tables load at steps 96 and 97.
				filePath = "p_activity_limit_tip";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsActivityTipContainer = WSActivityTipContainer.LoadData( textAsset );
				
				if( Game.getGame()._wsActivityTipContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_ACTIVITY_ONLINE ) {
				filePath = "p_online";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsActivityOnlineContainer = WSActivityOnlineContainer.LoadData( textAsset );
				
				if( Game.getGame()._wsActivityOnlineContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_JADE ) { 
				// Jade composition is step 98; jade record is step 99, even though its branch is
				// written after the mine steps 103 to 105.
				filePath = "p_jade_compose";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsJadeContainer = WSJadeContainer.LoadData( textAsset );
				
				if( Game.getGame()._wsJadeContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_PYRAMID ) { 
				filePath = "p_pyramid";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsPyramidInfoContainer = WSPyramidInfoContainer.LoadData( textAsset );
				
				if( Game.getGame()._wsPyramidInfoContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_PARAMS ) { 
				// The WS_PARAMS step reads p_server_params at step 101.
				filePath = "p_server_params";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsParamsInfoContainer = WSParamsInfoContainer.LoadData( textAsset );
				
				if( Game.getGame()._wsParamsInfoContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_STORE ) { 
				filePath = "p_store";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsStoreInfoContainer = WSStoreInfoContainer.LoadData( textAsset );

				if( Game.getGame()._wsStoreInfoContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_MineInfo ) { 
				// The mine tables run at steps 103 to 105: p_worldMine, then p_mineType, then
				// p_mineHole.
				filePath = "p_worldMine";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsMineInfoContainer = WSMineInfoContainer.LoadData( textAsset );
				
				if( Game.getGame()._wsMineInfoContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_MineHoleType ) { 
				filePath = "p_mineType";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsMineTypeContainer = WSMineHoleTypeContainer.LoadData( textAsset );
				
				if( Game.getGame()._wsMineTypeContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_MineHoleInfo )  { 
				filePath = "p_mineHole";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsMineHoleInfoContainer = WSMineHoleInfoContainer.LoadData( textAsset );
				
				if( Game.getGame()._wsMineHoleInfoContainer == null ) {
					_result = Result.error;
				}
			}
			else if(state == LoadStaticResState.WS_JADE_RECORD){
				filePath = "p_jade_record";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsJadeRecordContainer = WSJadeRecordContainer.LoadData( textAsset );
				
				if( Game.getGame()._wsJadeRecordContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_SOCIETY_INFO ) {
				// The last table step (106); after it only the InitData and finish steps remain.
				filePath = "p_sociaty";
				textAsset = (TextAsset)PGResouceManage.Instance.InstantiateRes( dataPath + filePath, ".xml", typeof( TextAsset ), true );
				Game.getGame()._wsSocietyContainer = WSSocietyInfoContainer.LoadData( textAsset );

				if( Game.getGame()._wsSocietyContainer == null ) {
					_result = Result.error;
				}
			}
			else if( state == LoadStaticResState.WS_INITDATA ) {
				// Runs at step 107, after every table step has succeeded, because it calls methods
				// on many stored containers. An exception thrown from it ends the coroutine with
				// the result still run.
				InitData();
			}
			else if( state == LoadStaticResState.WS_FINISH ) { 
				// Once every table is parsed, the dynamically loaded bundle is released through
				// PackageLoader; the direct path loaded no bundle, so it has nothing to release.
				if( Global.IsDynamicLoad( "package_Data" ) ) {
					PackageLoader.Instance.DelInitPackage( "package_Data" );
				}

				// The only place where success is set. From here IsLoadFinish returns true, and a
				// later Init only runs NeedInitData.
				_result = Result.success;
			}

			// stop at the first file that can't be read; LoginController shows the message and the state
			if( _result == Result.error ) {
				// Uses the path of the table that failed, such as "/package_Data/p_buff" for step
				// 12; State and Progress keep that step's values for display.
				_errorMessage = Language.GetForUGUI( "读取{0}错误", dataPath + filePath );
				// Ends the coroutine, so the remaining tables, InitData and the bundle release do
				// not run; a new Init starts again from WS_Begin.
				yield break;
			}
		}  
	}

	/// <summary>
	/// Player-side setup that depends on the loaded tables. It runs at the end of InitData on a
	/// first load, and on its own for each later Init after success. It reads the player info and
	/// the fief NPC container from Game, so both must be present.
	/// </summary>
	private void NeedInitData()
	{
		Game.getGame()._playerInfo._famousInfo.InitLocal();
		Game.getGame()._playerInfo._fiefInfo.InitLocal();
		
		// Each fief NPC prototype rebuilds its guard list; on a repeat Init this runs again over
		// the same prototypes.
		foreach( WSFiefNpcInfo item in Game.getGame()._wsFiefNpcContainer._prototypeList ) {
			item.InitGuardList();
		}

		// Runs last here, after the famous and fief data have been set up by the calls above.
		Game.getGame().RegisterLoginLocalNotification();
	}

	/// <summary>
	/// Second pass over the loaded containers, run once per successful load at step 107. Every call
	/// is made on a Game field set during the loop, and each of those is non-null here because the
	/// loop stops on the first null container.
	/// </summary>
	private void InitData()
	{
		// These calls live here rather than in each load step, so each one runs only after every
		// table has been parsed.
		Game.getGame()._wsEquipInfoContainer.LoadParentData(); 
		Game.getGame()._wsGeneralChipInfoContainer.LoadParentData();
		Game.getGame()._wsEquipChipInfoContainer.LoadParentData();
		Game.getGame()._wsSoulChipInfoContainer.LoadParentData();
		Game.getGame()._wsCommonBoxInfoContainer.LoadParentData();
		// The suit container gets LoadLinkData, between the chip and box calls and the recover
		// call.
		Game.getGame()._wsSuitInfoContainer.LoadLinkData();
		Game.getGame()._wsReconverInfoContainer.LoadParentData(); 
		// The general container is finalized here, after the equip and chip containers above.
		Game.getGame()._wsGeneralInfoContainer.LoadFinished();
		Game.getGame()._wsSeedInfoContainer.LoadParentData();
		// Called after LoadParentData on the same seed container, following the order written
		// here.
		Game.getGame()._wsSeedInfoContainer.InitGainItem();
		Game.getGame()._wsEquipExpBookContainer.LoadParentData();
		
		//降魔
		Game.getGame()._wsHeroStageInfoContainer.LoadFinished();
		Game.getGame()._wsHeroInstanceInfoContainer.LoadFinished();
		//五行塔
		Game.getGame()._wsProvingStageInfoContainer.LoadFinished();
		Game.getGame()._wsProvingInstanceInfoContainer.LoadFinished();
		//破阵
		Game.getGame()._wsTacticsStageContainer.LoadFinished();

		// The drop container is finalized here; in test builds it is checked again by CheckDrop at
		// the end of this method.
		Game.getGame()._wsDropInfoContainer.LoadFinished();

		// This container's method is LoadFinish, not LoadFinished as on the others.
		Game.getGame()._wsNormalPkDayRewardContainer.LoadFinish();
		Game.getGame()._wsFamousInfoContainer.LoadFinished();

		// The VIP gift container is finalized before the VIP info container.
		Game.getGame()._wsVipGiftInfoContainer.LoadFinished();
		Game.getGame()._wsVipInfoContainer.LoadFinished();

		// The common and elite stage containers and the target container are prepared with
		// InitData, and the help container with InitLocal.
		Game.getGame()._wsCommonStageContainer.InitData();
		Game.getGame()._wsEliteStageContainer.InitData();
		Game.getGame()._wsTargetOpenContainer.InitData();
		Game.getGame()._wsHelpContainer.InitLocal();

		// The seven-achievement container from step 89 gets InitData here.
		Game.getGame()._wsActivitySevenAchieveContainer.InitData();

		// The four equip level containers (refine, strengthen master, refine master, upgrade) each
		// get InitMaxLevel.
		Game.getGame()._wsEquipRefineInfoContainer.InitMaxLevel();
		Game.getGame()._wsEquipStrengthenMasterContainer.InitMaxLevel();
		Game.getGame()._wsEquipRefineMasterContainer.InitMaxLevel();
		Game.getGame()._wsEquipUpgradeInfoContainer.InitMaxLevel();

		// On a first load NeedInitData runs here, after the container setup above; on later Init
		// calls after success it runs alone.
		NeedInitData();

		// Called after all data setup, once per successful load.
		PGAniTool.Instance.Init();

		// Only when Global.TEST_VERSION is set, a drop check runs over the loaded data before the
		// loop moves to WS_FINISH.
		if( Global.TEST_VERSION ) {
			Game.getGame().CheckDrop();
		}
	}
}
