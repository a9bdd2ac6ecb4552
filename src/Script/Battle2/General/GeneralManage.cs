/*
 * Drives one general on the battlefield together with the squad of ArmyManage soldiers it leads.
 * InitData copies the server's unit data and combat config; InitResource then loads the model,
 * halos, head UI, sounds and soldiers in a coroutine that sets _loadResFinish when it is done;
 * OnBattleBegin records the starting pose and builds the waypoint route. After that an outside
 * caller ticks UpdateGame, which runs a status machine (idle, move, navigation, attack, die) whose
 * transitions go through SetStatus and are passed down to every soldier. Damage is queued per
 * attacker and applied only when the attacker's attack animation fires an event, so two generals
 * read each other's soldier lists and pending-damage lists. InitData must run before InitResource
 * and OnBattleBegin, because both read _armyInfo, _navigationType and the boss data it sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ixteTro;

/// <summary>
/// A MonoBehaviour, so the coroutines and Invoke calls below all run on the general's own
/// GameObject, and destroying that object at the end of the death sequence stops any of them still
/// pending.
/// </summary>
public class GeneralManage : MonoBehaviour
{
    /// <summary>
    /// Sound cues passed to PlaySound; only DIE and RUN lead to playback there, and the other
    /// values pass through without effect.
    /// </summary>
    public enum GSoundType
    {
        ARMY_SOUND_IDLE=1,
        ARMY_SOUND_DIE=2,
        ARMY_SOUND_RUN=3,
        ARMY_SOUND_ATTACK_1=4,
        ARMY_SOUND_ATTACK_2=5,
        ARMY_SOUND_UNATTACK=6,
    }

    /// <summary>
    /// One attacker's damage that is waiting to be shown and applied to this general.
    /// AddAttackDropHp adds to _dropHp, and the entry is consumed when that attacker's attack
    /// animation calls ReleaseAttackDropHp. _dropHp is added to current HP, so damage arrives as a
    /// negative number.
    /// </summary>
    public class AttackDropHp
    {
        public long _attackerId;
        public int _dropHp;
        public float _time;
        public int _talentId;
    }

    /// <summary>
    /// One of the eight slots around this general that an attacker can claim. _offset is a unit
    /// vector in the XZ plane, _source is the claiming attacker's transform, and _isDirty makes
    /// GetAttackDirection stop returning the slot to that source.
    /// </summary>
    public class AttackDirectionPos
    {
        public Transform _source;
        public Vector3 _offset;
        public bool _isDirty;
    }

    public BattleGeneralType _battleGeneralType = BattleGeneralType.BATTLE_GENERAL_SELF;
    public int _techLevel;
    public string _name;
    public int _level;
    public OfficerQualityLevel _rankLevel;

    /// <summary>
    /// Id used as the attacker key when this general's attacks look up and release pending damage
    /// on its target.
    /// </summary>
    long _battleUnitId;
    Material _originalMat;
    float _radius = 1f;
    float _curSpeed = 6f;
    float _curHP;
    float _maxHP;
    public float LostHp;
    /// <summary>
    /// _morale is the value drawn on the bar; _moralServer holds the last server value so
    /// ResetMorale can restore it after a skill has blocked updates.
    /// </summary>
    public int _morale;
    public int _moraleMax;
    public int _moralServer;
    public bool _isMoraleSync = false;
    int _curForce;
    int _curIntelligence;
    float _curNavMeshRadius = 1f;
    /// <summary>
    /// Attack radius from the army config, chosen by ResetRadius according to navigation type;
    /// _attackCircleRadius derives the approach distance from it.
    /// </summary>
    float _attackR;
    bool _isSilent;
    bool _isFreeze;
    WSArmyInfo _armyInfo;
    /// <summary>
    /// Soldier count from the army config; AutoArmyDie uses it to turn the HP fraction into how
    /// many soldiers may stay alive.
    /// </summary>
    int _armyCount;
    ArmyType _armyType;
    /// <summary>
    /// _status is the live state, _nextStatus the state queued to follow a finished move, and
    /// _lastStatus the one that SetStatus replaced.
    /// </summary>
    GeneralStatus _status = GeneralStatus.GENERAL_STATUS_IDLE;
    GeneralStatus _nextStatus = GeneralStatus.GENERAL_STATUS_IDLE;
    GeneralStatus _lastStatus = GeneralStatus.GENERAL_STATUS_IDLE;
    Transform _myTransform;
    Vector3 _bornForward;
    Vector3 _bornPosition;
    WSGeneralBaseInfo _generalInfoBase;
    ActionMove _actionMove;
    AudioSource _audio;
    /// <summary>
    /// Enemy general being fought; attack, navigation, damage release and hit effects all act on
    /// it, and every use checks it for null first.
    /// </summary>
    GeneralManage _targetGeneral;
    /// <summary>
    /// Soldiers created in LoadResource. AutoArmyDie removes entries as HP falls, so the count
    /// shrinks during battle and may be zero.
    /// </summary>
    List<ArmyManage> _armyList = new List<ArmyManage>();

    UIProgressHp _headTitleBar;
    GeneralHalo _areaCircleSearch;
    GeneralHalo _areaCircleAttack;
    GeneralHalo _areaCircleSkill;
    GeneralHalo _generalHalo;
    GameObject _headSign;
    WSSkillInfo _activeSkill;
    bool _isPlayingSkill;
    bool _isPause;

    /// <summary>
    /// True until CleanLine runs; while it stays true, Navigation redraws the route guide line
    /// after each new path.
    /// </summary>
    bool _isInAutoRouting = true;
    /// <summary>
    /// Real-time stamps used as one-second throttles: _lastNavTime for re-pathing to the same
    /// point, _lastAttackTime for soldier target assignment, _lastGeneralAttackTime for starting an
    /// attack animation.
    /// </summary>
    float _lastNavTime;
    float _lastAttackTime;
    float _lastGeneralAttackTime;
    ActionDrawLine _actionDrawLine;
    /// <summary>
    /// Passive skill ids copied from the base info; InitExtraEffect checks them for the two defense
    /// talents.
    /// </summary>
    public List<int> _talentList = new List<int>();
    List<CurBuffInfo> _buffList = new List<CurBuffInfo>();
    /// <summary>
    /// The eight attack slots built once by InitAttackDirection and handed out to attackers by
    /// GetAttackDirection.
    /// </summary>
    List<AttackDirectionPos> _attackDirectionPosList = new List<AttackDirectionPos>();
    List<GameObject> _extraEffectList = new List<GameObject>();
    public List<RoleNode> _roleNodeList = new List<RoleNode>();

    /// <summary>
    /// _curMovePath mirrors the single point last sent to ActionMove; _nextMovePath holds the path
    /// given to ForceMove.
    /// </summary>
    List<Vector3> _curMovePath = new List<Vector3>();
    List<Vector3> _nextMovePath = new List<Vector3>();
    /// <summary>
    /// Waypoints still ahead of _curNavigationPos on the automatic route; GetPosInNavigationList
    /// pops the front one each time the current point is reached.
    /// </summary>
    List<Vector3> _navigationList = new List<Vector3>();
    Vector3 _curNavigationPos = Vector3.zero;

    float _actionSpeed = 1f;
    Vector3 _lastNavigationPos = Vector3.zero;

    TeamType _navigationType;
    DynamicLeader _dynmicLeader;
    GameObject _effect_jiantou;
    GameObject _ui3dParent;

    /// <summary>
    /// Pending damage entries, at most one per attacker id, since AddAttackDropHp merges into an
    /// existing entry.
    /// </summary>
    List<AttackDropHp> _beAttackDropHpList = new List<AttackDropHp>();
    bool _invisible;
    /// <summary>
    /// _originalSkinMaterial is the model's own material; the other three are built in LoadResource
    /// from its texture and swapped onto _skinRender for color flashes, outlines and invisibility.
    /// </summary>
    Material _originalSkinMaterial;
    Material _colorMaterial;
    Material _outlineMaterial;
    Material _transparentMaterial;
    SkinnedMeshRenderer _skinRender;
    UI_General_Head_Text _headText;
    Animation _animation;
    Animator _animator;
    GameObject _generalModel;
    /// <summary>
    /// Per-model animation data from PGAniTool whose clip events drive effects, bullets and damage
    /// release.
    /// </summary>
    public PGAni _pgAni;
    public WSBossEffectInfo _bossEffectInfo;
    /// <summary>
    /// Set to false when LoadResource starts and to true on every path by which it finishes, so
    /// callers can poll it.
    /// </summary>
    public bool _loadResFinish;
    /// <summary>
    /// When true the death sequence runs at once; when false it waits for DieComplete or a
    /// seven-second timeout.
    /// </summary>
    public bool _completeDie;

    AudioSource _audioSource;
    UnityEngine.Object _audioDie;
    UnityEngine.Object _audioRun;
    UnityEngine.Object _audioSkill;

    #region get set
    public Material originalMat
    {
        get { return _originalMat; }
    }
    public long BattleUnitId
    {
        get { return _battleUnitId; }
    }
    public float Radius
    {
        get
        {
            return _radius;
        }
    }

    /// <summary>
    /// Setting the speed pushes it to every soldier now in _armyList; soldiers created later in
    /// LoadResource do not get it from this setter.
    /// </summary>
    public float CurSpeed
    {
        get { return _curSpeed; }
        set
        {
            _curSpeed = value;
            foreach (ArmyManage e in _armyList)
            {
                e.Speed = _curSpeed;
            }
        }
    }

    /// <summary>
    /// Unlike SetHp this setter does not clamp, but it still refreshes the bar and may remove
    /// soldiers through AutoArmyDie.
    /// </summary>
    public float CurHP
    {
        get { return _curHP; }
        set
        {
            _curHP = value;
            UpdateProgressHP();
        }
    }

    public float MaxHP
    {
        get { return _maxHP; }
    }

    /// <summary>
    /// Morale as a 0–1 fraction for the bar; for example 30 of 120 gives 0.25.
    /// </summary>
    public float _moraleValue
    {
        get { return 1f * _morale / _moraleMax; }
    }

    public int CurForce
    {
        get { return _curForce; }
        set { _curForce = value; }
    }

    public int CurIntelligence
    {
        get
        {
            return _curIntelligence;
        }
        set
        {
            _curIntelligence = value;
        }
    }
    public float CurNavMeshRadius
    {
        get { return _curNavMeshRadius; }
    }

    public float AttackRadius()
    {
        return _attackR;
    }

    /// <summary>
    /// Distance from the target's center that melee generals approach to: one unit inside the
    /// attack radius, so an attack radius of 5 puts the approach point 4 units out along the
    /// claimed slot.
    /// </summary>
    public float _attackCircleRadius
    {
        get { return _attackR - 1;}
    }

    public bool GetSilent()
    {
        return _isSilent;
    }

    public bool GetFreeze()
    {
        return _isFreeze;
    }

    public ArmyType ArmyType
    {
        get { return _armyType; }
    }

    public bool IsInAutoRouting
    {
        get { return _isInAutoRouting; }
    }

    public Transform MyTransform
    {
        get { return _myTransform; }
    }

    public Vector3 BornForward
    {
        get { return _bornForward; }
    }

    public Vector3 BornPosition
    {
        get { return _bornPosition; }
    }

    public WSGeneralBaseInfo GeneralInfoBase
    {
        get { return _generalInfoBase; }
    }

    /// <summary>
    /// Writing this property only stores the value; no transition runs until a move finishes or
    /// SetNextStatus is called.
    /// </summary>
    public GeneralStatus NextStatus
    {
        get { return _nextStatus; }
        set
        {
            _nextStatus = value;
        }
    }
    public GeneralStatus Status
    {
        get
        {
            return _status;
        }
    }

    public GeneralStatus LastStatus
    {
        get { return _lastStatus; }
    }

    public GeneralManage TargetGeneral
    {
        get
        {
            return _targetGeneral;
        }
        set
        {
            _targetGeneral = value;
        }
    }

    public WSSkillInfo ActiveSkill
    {
        get { return _activeSkill; }
    }

    public bool IsPlayingSkill
    {
        get { return _isPlayingSkill; }
    }
    public void SetIsPlayingSkill(bool value)
    {
        _isPlayingSkill = value;
    }

    public bool IsPause
    {
        get
        {
            return _isPause;
        }
    }

    public List<Vector3> CurMovePath
    {
        get { return _curMovePath; }
    }

    public TeamType NavigationType
    {
        get
        {
            return _navigationType;
        }
    }
    /// <summary>
    /// Finish callback passed to ActionMove in Move. It acts only while in MOVE, applying the
    /// queued _nextStatus after a zero-second wait; in navigation the route is re-issued each tick
    /// instead.
    /// </summary>
    void MoveFinishDelegate(Transform target)
    {
        if (_status == GeneralStatus.GENERAL_STATUS_MOVE)
        {
            StartCoroutine(FinishStatus(0f));
        }
    }

    /// <summary>
    /// The status check runs after the wait, so a general that died meanwhile stays dead;
    /// InnerSetStatus ignores the change for BATTLE_GENERAL_ENEMY_REAL generals.
    /// </summary>
    IEnumerator FinishStatus(float t)
    {
        yield return new WaitForSeconds(t);
        if (_status != GeneralStatus.GENERAL_STATUS_DIE)
        {
            InnerSetStatus(_nextStatus);
        }
    }

    #endregion

    /// <summary>
    /// _effect_jiantou exists only for the frontAttack, leftAttack, rightAttack and advancedPike
    /// navigation types, so for other types this call does nothing.
    /// </summary>
    void SetEffectJiantou(bool show)
    {
        if (_effect_jiantou != null)
        {
            NGUITools.SetActive(_effect_jiantou, show);
        }
    }

    public bool getInvisible()
    {
        return _invisible;
    }

    /// <summary>
    /// Copies server unit data and config prototypes into fields and sets up movement components;
    /// it creates no visuals. It must run before InitResource and OnBattleBegin, which depend on
    /// _armyInfo, _navigationType, _bossEffectInfo and the talent list filled here.
    /// </summary>
    public void InitData(WSGeneralBaseInfo generalInfoBase, BattleUnitInfo unit, GameObject ui3dParent)
    {
        _generalInfoBase = generalInfoBase;
        _name = _generalInfoBase._name;
        _level = unit._level;
        _ui3dParent = ui3dParent;
        _battleGeneralType = unit._gType;
        _rankLevel = unit._qLevel;

        _battleUnitId = unit._gGeneralId;
        _curForce = unit._force;
        _curIntelligence = unit._intellect;
        _maxHP = unit._hpTotal;
        // Current HP is taken as given, without the clamp that SetHp applies.
        _curHP = unit._hpCurrent;
        _morale = unit._morale;
        _moralServer = unit._morale;
        _moraleMax = unit._moraleMax;
        _techLevel = unit._techLevel;
        _invisible = unit._invisible;


        _armyType = generalInfoBase._armyType;
        _navigationType = unit._rushType;
        _isInAutoRouting = true;
        _myTransform = transform;

        // The active skill prototype is looked up by skill id and by the unit's quality level.
        _activeSkill = Game.getGame()._wsSkillInfoContainer.GetPrototype(generalInfoBase._activeSkill, unit._qLevel);
        // Talent ids are appended without clearing the list first.
        for (int i = 0; i < generalInfoBase._unActiveSkillList.Count; ++i)
        {
            int id = generalInfoBase._unActiveSkillList[i];
            _talentList.Add(id);
        }
        // Starting all three throttles at the current time delays the first soldier target
        // assignment and the first attack animation by one second.
        _lastNavTime = Time.realtimeSinceStartup;
        _lastAttackTime = Time.realtimeSinceStartup;
        _lastGeneralAttackTime = Time.realtimeSinceStartup;
        // Only NPC base info may be cast to WSGeneralNpcInfo; boss effect data is loaded only for
        // NPC bosses, and _bossEffectInfo stays null otherwise.
        if (_generalInfoBase._isNpc)
        {
            WSGeneralNpcInfo generalInfoNpc = (WSGeneralNpcInfo)_generalInfoBase;
            if (generalInfoNpc._isBoss)
            {
                _bossEffectInfo = Game.getGame()._wsBossEffectContainer.GetPrototype(generalInfoNpc._bossEffectId);
            }
        }

        // A controller is created only when none exists, sized from the base info radius: a radius
        // of 1.5 gives height 3 and center y 1.5, so the capsule's bottom sits at the transform
        // origin.
        CharacterController controller = gameObject.GetComponent<CharacterController>();
        if (controller == null)
        {
            controller = gameObject.AddComponent<CharacterController>();
            controller.radius = _generalInfoBase._radius;
            controller.height = _generalInfoBase._radius * 2;
            controller.center = new Vector3(0,_generalInfoBase._radius,0);
        }

        _actionMove = gameObject.GetComponent<ActionMove>();
        if (_actionMove == null)
        {
            _actionMove = gameObject.AddComponent<ActionMove>();
        }
        _actionMove.Init(_myTransform, controller);

        // _armyInfo must be set before ResetRadius and before LoadResource builds the soldiers
        // from it.
        _armyInfo = Game.getGame()._wsArmyInfoContainer.GetPrototype(_armyType);
        _armyCount = _armyInfo._teamNum;
        // Assigned through the property, but _armyList is still empty at this point, so only the
        // general's own speed is set.
        CurSpeed = unit._speed;

        InitAttackDirection();
        ResetRadius();
    }


    /// <summary>
    /// Chooses between the normal and advance attack and search radii; every type except normal
    /// uses the advance values.
    /// </summary>
    void ResetRadius()
    {
        if (_navigationType == TeamType.normal)
        {
            _attackR = _armyInfo._attackRadiusNormal;
            _curNavMeshRadius = _armyInfo._searchRadiusNormal;
        }
        else
        {
            _attackR = _armyInfo._attackRadiusAdvance;
            _curNavMeshRadius = _armyInfo._searchRadiusAdvance;
        }
    }

    public void InitResource()
    {
        StartCoroutine(LoadResource());
    }

    /// <summary>
    /// Coroutine that builds everything visible for the general, in an order that matters: role
    /// nodes come before the title bar and effects that attach to them, and ShowGeneral runs only
    /// after the title bar and halo exist. It leaves early, without soldiers, at lower quality
    /// settings, in PVP_EXPLORE battles, for bosses marked as having no army, and when _armyInfo is
    /// null; everything else copes with an empty _armyList.
    /// </summary>
    IEnumerator LoadResource()
    {
        _loadResFinish = false;
        PreLoadResources.ResObjectItem resObj = null;
        string strPath = string.Empty;
        // Four instances of the same halo prefab serve as the search circle, attack circle, skill
        // circle and the general's own colored halo.
        GameObject gGeneralAttackRadius = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_Share_2/GeneralHalo/GeneralHalo", ".prefab", typeof(GameObject),true);
        _areaCircleSearch = gGeneralAttackRadius.GetComponent<GeneralHalo>();
        _areaCircleSearch.transform.parent = gameObject.transform;
        _areaCircleSearch.transform.localPosition = Vector3.zero;
        _areaCircleSearch.transform.localScale = Vector3.one;

        GameObject gGeneralSearchRadius = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_Share_2/GeneralHalo/GeneralHalo", ".prefab", typeof(GameObject), true);
        _areaCircleAttack = gGeneralSearchRadius.GetComponent<GeneralHalo>();
        _areaCircleAttack.transform.parent = gameObject.transform;
        _areaCircleAttack.transform.localPosition = Vector3.zero;
        _areaCircleAttack.transform.localScale = Vector3.one;

        GameObject gGeneralSkillRadius = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_Share_2/GeneralHalo/GeneralHalo", ".prefab", typeof(GameObject), true);
        _areaCircleSkill = gGeneralSkillRadius.GetComponent<GeneralHalo>();
        _areaCircleSkill.transform.parent = gameObject.transform;
        _areaCircleSkill.transform.localPosition = Vector3.zero;
        _areaCircleSkill.transform.localScale = Vector3.one;

        _areaCircleSkill.Enabled(false);

        GameObject gGeneralHalo = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_Share_2/GeneralHalo/GeneralHalo", ".prefab", typeof(GameObject), true);
        _generalHalo = gGeneralHalo.GetComponent<GeneralHalo>();
        _generalHalo.transform.parent = gameObject.transform;
        _generalHalo.transform.localPosition = Vector3.zero;
        // Boss halo color comes from boss data; otherwise green for the player's own general and
        // red for every other type, all at radius 5.
        if (_bossEffectInfo != null && _bossEffectInfo.HasHalo)
        {
            _generalHalo.Init(5f, _bossEffectInfo.HaloColor,true);
        }
        else if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF)
        {
            _generalHalo.Init(5f, new Color(0, 1f, 0, 0.19607843f), false);
        }
        else
        {
            _generalHalo.Init(5f, new Color(1f, 0, 0, 0.19607843f),false);
        }

        // Self and friendly generals get one head marker prefab, every other type the other; the
        // marker starts hidden and is toggled by ShowHeadSign and HideHeadSign.
        if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF || _battleGeneralType == BattleGeneralType.BATTLE_GENERAL_FRIEND)
        {
            resObj = PreLoadResources.Instance.GetObject("/package_Effect_youjuntishi/Prefab/youjuntishi");
        }
        else
        {
            resObj = PreLoadResources.Instance.GetObject("/package_Effect_youjuntishi/Prefab/dijuntishi");
        }
        _headSign = resObj._object;
        _headSign.transform.parent = gameObject.transform;
        _headSign.transform.localPosition = Vector3.zero;
        _headSign.SetActive(false);

        if (
            _navigationType == TeamType.frontAttack ||
            _navigationType == TeamType.leftAttack ||
            _navigationType == TeamType.rightAttack ||
            _navigationType == TeamType.advancedPike) 
        {
            // ARMY_TYPE_QI uses one charge effect prefab and every other army type uses the
            // second.
            if(_armyType == ArmyType.ARMY_TYPE_QI)
            {
                resObj = PreLoadResources.Instance.GetObject("package_Effects_tuji/Prefab/tuji");
            }
            else
            {
                resObj = PreLoadResources.Instance.GetObject("package_Effects_tuji/Prefab/qiangbingtuji");
            }
            _effect_jiantou = resObj._object;
            _effect_jiantou.transform.parent = gameObject.transform;
            _effect_jiantou.transform.localPosition = Vector3.zero;
            _effect_jiantou.transform.localRotation = Quaternion.Euler(Vector3.zero);

        }
        strPath = GeneralInfoBase.ModelPath();
        resObj = PreLoadResources.Instance.GetObject(strPath);
        _pgAni = PGAniTool.Instance.GetPGAni(strPath);
        GameObject realPlayer = resObj._object;
        _generalModel = realPlayer;
        // The handler is subscribed without a null check, so the model prefab has to carry a
        // WiAniEventProxy somewhere in its children; it calls OnAniEvent for the model's animation
        // events.
        WiAniEventProxy aniSc = _generalModel.GetComponentInChildren<WiAniEventProxy>();
        aniSc.EvtHandle += OnAniEvent;
        realPlayer.transform.parent = gameObject.transform;
        realPlayer.transform.localPosition = Vector3.zero;
        realPlayer.transform.localRotation = Quaternion.identity;
        realPlayer.transform.localScale = Vector3.one;
        _animator = realPlayer.GetComponentInChildren<Animator>();


        // The three effect materials reuse the original skin's texture; without a skinned renderer
        // they get no texture and the material swaps do nothing, because those methods return when
        // _skinRender is null.
        _skinRender = _generalModel.GetComponentInChildren<SkinnedMeshRenderer>();
        if (_skinRender != null)
        {
            _originalSkinMaterial = _skinRender.sharedMaterial;
        }
        Shader cShader = Shader.Find("hhp/TransparentFlash");
        _colorMaterial = new Material(cShader);
        _colorMaterial.mainTexture = _originalSkinMaterial != null ? _originalSkinMaterial.mainTexture : null;

        Shader oShader = Shader.Find("ls/DarkAndShine");
        _outlineMaterial = new Material(oShader);
        _outlineMaterial.mainTexture = _originalSkinMaterial != null ? _originalSkinMaterial.mainTexture : null;

        Shader tShader = Shader.Find("Mobile/Transparent/Vertex Color");
        _transparentMaterial = new Material(tShader);
        _transparentMaterial.mainTexture = _originalSkinMaterial != null ? _originalSkinMaterial.mainTexture : null;

        InitRoleNode();
        InitTitleBar(_ui3dParent);
        InitHeadTextObj();

        ShowGeneral();

        InitExtraEffect();
        InitAudioSource();
        PGResultObject refRes = new PGResultObject();
        // Loading the skill sound is awaited before anything further; a failed load is only logged
        // and leaves _audioSkill null.
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, _generalInfoBase._soundSkill, ".mp3", typeof(AudioClip), true));
        if (refRes.Obj == null)
        {
            Debug.LogError("load resouce fail :" + _generalInfoBase._soundSkill);
        }
        _audioSkill = refRes.Obj;
        // Below HIGH quality no soldier objects are created, and the radius circles are left as
        // the prefab set them.
        if (Global.CurGameQuality != CommonDefine.GameQuality.HIGH)
        {
            _loadResFinish = true;
            yield break;
        }

        BattleInfo battleInfo = Game.getGame()._battleInfo;
        if (battleInfo != null)
        {
            if (battleInfo._type == BattleType.PVP_EXPLORE)
            {
                _loadResFinish = true;
                yield break;
            }
        }
        if (_bossEffectInfo != null)
        {
            if (_bossEffectInfo._withArmy == false)
            {
                _loadResFinish = true;
                yield break;
            }
        }
        // Two parent objects, both named "armyNote", hold one move node and one attack node per
        // soldier at the config offsets; because they are children of the general, the nodes move
        // and turn with it.
        GameObject moveNote = new GameObject("armyNote");
        moveNote.transform.parent = _myTransform;
        moveNote.transform.localPosition = Vector3.zero;


        GameObject attackNote = new GameObject("armyNote");
        attackNote.transform.parent = _myTransform;
        attackNote.transform.localPosition = Vector3.zero;
        if (_armyInfo == null)
        {
            _loadResFinish = true;
            yield break;
        }

        // One set of effect materials is created per general and shared by all of its soldiers.
        Shader cShader2 = Shader.Find("hhp/TransparentFlash");
        Material changeShader = new Material(cShader2);

        Shader oShader2 = Shader.Find("ls/DarkAndShine");
        Material outlineShader = new Material(oShader2);

        Shader tShader2 = Shader.Find("Mobile/Transparent/Vertex Color");
        Material transparentShader = new Material(tShader2);

        PlayerInfo py = Game.getGame()._playerInfo;
        string path = string.Empty;
        // Self and friendly generals use the army model, every other type the enemy model, each
        // chosen by tech level.
        if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF || _battleGeneralType == BattleGeneralType.BATTLE_GENERAL_FRIEND)
        {
            path = _armyInfo.GetModelPath(_armyInfo._armyModel, _techLevel);
        }
        else
        {
            path = _armyInfo.GetModelPath(_armyInfo._armyModleEnemy, _techLevel);
        }
        // Soldiers beyond the configured offset lists get a zero offset and stand on the general's
        // position.
        int count = _armyInfo._teamNum;
        for (int i = 0; i < count; ++i)
        {
            Vector3 offset = Vector3.zero;
            if (i < _armyInfo._moveOffset.Count)
            {
                offset = _armyInfo._moveOffset[i];
            }
            Vector3 attackOffset = Vector3.zero;
            if (i < _armyInfo._attackOffset.Count)
            {
                attackOffset = _armyInfo._attackOffset[i];
            }

            // Offsets are mirrored along z for enemy generals; for example a move offset of (1, 0,
            // 2) becomes (1, 0, -2).
            if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_AI || _battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL)
            {
                offset.z = -offset.z;
                attackOffset.z = -attackOffset.z;
            }

            GameObject note = new GameObject("moveNote" + i);
            note.transform.parent = moveNote.transform;
            note.transform.localPosition = offset;

            GameObject attack_note = new GameObject("attackNote" + i);
            attack_note.transform.parent = attackNote.transform;
            attack_note.transform.localPosition = attackOffset;

            // Each soldier is parented to the general's parent rather than to the general, so it
            // is placed in the world at the general's position plus the move offset; the node
            // transforms it needs are handed to ArmyManage.Init.
            resObj = PreLoadResources.Instance.GetObject(path);
            GameObject go = resObj._object;
            go.transform.parent = gameObject.transform.parent;
            go.transform.localRotation = _myTransform.localRotation;
            go.transform.position = _myTransform.position + offset;
            go.name = "army_" + _generalInfoBase._name + i.ToString();

            ArmyManage armyManage = (ArmyManage)go.AddComponent<ArmyManage>();
            armyManage._id = i;
            if (armyManage != null)
            {
                armyManage.Init(_armyInfo, note.transform, attack_note.transform,changeShader,outlineShader,transparentShader);
                _armyList.Add(armyManage);
            }
        }
        ShowArmy();

        // With the config flag set, the attack and search radii are drawn in red and green and the
        // general's own halo is hidden; otherwise both circles are turned off.
        if (Game.getGame()._config.SHOW_GENERAL_RADIUS)
        {
            _areaCircleAttack.Init(_attackR, Color.red,false);
            _areaCircleAttack.Enabled(true);
            _areaCircleSearch.Init(_curNavMeshRadius, Color.green,false);
            _areaCircleSearch.Enabled(true);
            SetHaloVisible(false);

        }
        else
        {
            _areaCircleAttack.Enabled(false);
            _areaCircleSearch.Enabled(false);
        }

        _loadResFinish = true;

    }

    /// <summary>
    /// Applies the invisible flag to the general's own model: the blood bar is hidden and the skin
    /// turns to a grey transparent material at alpha 0.3. Only non-self generals also move to the
    /// "armyInvisible" layer and lose their halo, so the player still sees their own invisible
    /// general. The layer change is recursive and so also covers halos and effects parented to the
    /// general, but not the title bar, which lives under _ui3dParent.
    /// </summary>
    void ShowGeneral()
    {
        string newLayer = "army";

        if (_invisible)
        {
            SetBloolProgressVisible(false);
            if (_transparentMaterial != null && _skinRender != null)
            {
                _skinRender.sharedMaterial = _transparentMaterial;
                _skinRender.sharedMaterial.SetColor("_Color", new Color(0.553f, 0.553f, 0.553f, 0.3f));
            }
            if (_battleGeneralType != BattleGeneralType.BATTLE_GENERAL_SELF)
            {
                newLayer = "armyInvisible";
                SetHaloVisible(false);
            }
        }
        else
        {
            SetBloolProgressVisible(true);
            SetHaloVisible(true);
            ResetSkinShader();
        }
        NGUITools.SetLayer(gameObject, LayerMask.NameToLayer(newLayer));


    }
    /// <summary>
    /// Persistent effects are created only for the two defense talent ids named in the config; they
    /// are kept so that StartDie can hide them.
    /// </summary>
    void InitExtraEffect()
    {
        _extraEffectList.Clear();
        Config config = Game.getGame()._config;
        foreach (int talentId in _talentList)
        {
            if (talentId == config._defenseAttackTalentId || talentId == config._defenseMagicTalentId)
            {
                WSTalentInfo talentInfo = Game.getGame()._wsTalentInfoContainer.GetPrototype(talentId);
                if (talentInfo == null)
                {
                    continue;
                }
                WSBuffEffectInfo buffEffectInfo = Game.getGame()._wsBuffEffectContainer.GetPrototype(talentInfo._effectId);
                if (buffEffectInfo == null)
                {
                    continue;
                }
                foreach (RoleNodeType type in buffEffectInfo._effectNodeList)
                {
                    EffectManage obj = PlayTheEffect(buffEffectInfo._effectPath, type);
                    if (obj != null)
                    {
                        _extraEffectList.Add(obj.gameObject);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Collects the role nodes from the model's RoleNodeManage for every type below ROLE_NODE_MAX.
    /// Types the model lacks are skipped, and without a manager the list stays empty, so
    /// GetRoleNode can return null.
    /// </summary>
    void InitRoleNode()
    {
        RoleNodeManage rnM = gameObject.GetComponentInChildren<RoleNodeManage>();
        if (rnM == null)
        {
            Debug.LogError("find scrpit RoleNodeManage fail !");
            return;
        }
        for (int i = 0; i < (int)RoleNodeType.ROLE_NODE_MAX; ++i)
        {
            RoleNode node = rnM.GetRoleNode((RoleNodeType)i);
            if (node != null)
            {
                _roleNodeList.Add(node);
            }
        }
    }

    /// <summary>
    /// 获取角色节点
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public RoleNode GetRoleNode(int type)
    {
        // Linear search that returns the first node of that type, or null; several callers
        // dereference the result directly, so the model needs the nodes they ask for.
        foreach (RoleNode node in _roleNodeList)
        {
            if ((int)node._type == type)
            {
                return node;
            }
        }
        return null;
    }

    /// <summary>
    /// The born pose is captured here, at battle start, rather than at InitData, so the waypoint
    /// route and the born rectangles are measured from where the general stands when the battle
    /// begins.
    /// </summary>
    public void OnBattleBegin()
    {
        _bornForward = _myTransform.forward;
        _bornPosition = _myTransform.position;
        InitNavigationQueue();
        InitLine();
    }

    /// <summary>
    /// Builds the floating HP and morale bar under the UI parent, placed at the HEAD_TOP node,
    /// which must therefore exist.
    /// </summary>
    void InitTitleBar(GameObject parent)
    {
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/3D/UIBloodProgress", ".prefab", typeof(GameObject), false);
        GameObject obj = UIRootManage.AddChild(parent, prefab);
        NGUITools.SetLayer(obj, parent.layer);

        RoleNode node = GetRoleNode((int)RoleNodeType.HEAD_TOP);
        obj.transform.position = node._tranform.position;

        // Removing the prefab's own UIPanel lets its widgets be drawn by the UI parent's panel.
        UIPanel panel = obj.GetComponent<UIPanel>();
        if (panel != null)
        {
            Destroy(panel);
        }

        // Every sprite's depth is shifted by the same amount, which keeps their order inside the
        // bar.
        UISprite[] sprites = obj.GetComponentsInChildren<UISprite>();
        int depth = BattleManageBase.GetBloodProgressCount();
        foreach (UISprite sprite in sprites)
        {
            sprite.depth += depth;

        }
        _headTitleBar = obj.GetComponent<UIProgressHp>();
        _headTitleBar.Init(node._tranform, _level, _battleGeneralType, Global.GetGeneralHpBackground(_rankLevel));
        // NGUI color tags: red for enemies, green for self and friendly; "[-]" closes the color so
        // the rank suffix uses the label's own color.
        string color = "[FF0000]";
        if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF || _battleGeneralType == BattleGeneralType.BATTLE_GENERAL_FRIEND)
        {
            color = "[00ff18]";
        }
        _headTitleBar._label.text = color + _name +"[-]" + Global.GetGeneralsNameSuffix(_rankLevel, true);
        UpdateProgressHP();
        UpdateProgressMorale();
    }

    public void SetBloolProgressVisible(bool visible)
    {
        if (_headTitleBar != null)
        {
            _headTitleBar.gameObject.SetActive(visible);
        }
    }
    /// <summary>
    /// Unlike the blood bar setter this has no null check, so it needs LoadResource to have created
    /// _generalHalo first.
    /// </summary>
    public void SetHaloVisible(bool visible)
    {
        _generalHalo.gameObject.SetActive(visible);
    }
    /// <summary>
    /// Creates the single floating-text object that PlayNumberEffect reuses for every number it
    /// shows.
    /// </summary>
    void InitHeadTextObj()
    {
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/3D/UI_General_Head_Text", ".prefab", typeof(GameObject), false);
        GameObject obj = UIRootManage.AddChild(_ui3dParent, prefab);
        UIPanel panel = obj.GetComponent<UIPanel>();
        if (panel != null)
        {
            Destroy(panel);
        }
        NGUITools.SetLayer(obj, _ui3dParent.layer);
        _headText = obj.GetComponent<UI_General_Head_Text>();
        _headText.Init(Camera.main);
    }

    /// <summary>
    /// Builds the automatic route from the born pose, with every point lifted 0.3 on y. For the
    /// straight types with forward (0,0,1) from the origin and a length of 20, the points are z =
    /// 0, 17, 20 and 100. The turning types go straight for _pathLengthBeforeTurn and then turn by
    /// +angle (leftAttack) or -angle (rightAttack) about y. The first point is popped at once as
    /// _curNavigationPos, so the list holds the rest.
    /// </summary>
    void InitNavigationQueue()
    {
        Vector3 p1, p2;
        Vector3 p3 = Vector3.zero;
        Vector3 p4 = Vector3.zero;
        if (_navigationType == TeamType.normal || _navigationType == TeamType.advancedPike || _navigationType == TeamType.advancedArcher || _navigationType == TeamType.frontAttack)
        {
            int forwardLength = _armyInfo._pathForwardLength;
            if (_navigationType == TeamType.normal)
            {
                forwardLength = _armyInfo._pathNormalLength;
            }
            p1 = _bornPosition;
            p2 = _bornForward * (forwardLength - 3) + _bornPosition;
            p3 = _bornForward * (forwardLength ) + _bornPosition;
            p4 = _bornForward * 100 + _bornPosition;
            _navigationList.Clear();
            _navigationList.Add(p1 + new Vector3(0, 0.3f, 0));
            _navigationList.Add(p2 + new Vector3(0, 0.3f, 0));
            _navigationList.Add(p3 + new Vector3(0, 0.3f, 0));
            _navigationList.Add(p4 + new Vector3(0, 0.3f, 0));
        }
        else
        {
            Vector3 p5 = Vector3.zero;
            Vector3 p6 = Vector3.zero;
            p1 = _bornPosition;
            p2 = _bornForward * _armyInfo._pathLengthBeforeTurn + _bornPosition;
            if (_navigationType == TeamType.leftAttack)
            {
                // With forward (0,0,1), a length of 10 before the turn, an angle of 90 and a turn
                // length of 15, p2 is (0,0,10) and the rotated forward is (1,0,0), giving p3
                // (12,0,10), p5 (15,0,10) and p6 (115,0,10).
                p3 = p2 + Quaternion.Euler(0, _armyInfo._pathTurnAngle, 0) * _bornForward * (_armyInfo._pathTurnLength - 3);
                p5 = p2 + Quaternion.Euler(0, _armyInfo._pathTurnAngle, 0) * _bornForward * (_armyInfo._pathTurnLength);
                p6 = p2 + Quaternion.Euler(0, _armyInfo._pathTurnAngle, 0) * _bornForward * (_armyInfo._pathTurnLength + 100);
            }
            else if (_navigationType == TeamType.rightAttack)
            {
                p3 = p2 + Quaternion.Euler(0, -_armyInfo._pathTurnAngle, 0) * _bornForward * (_armyInfo._pathTurnLength - 3);
                p5 = p2 + Quaternion.Euler(0, -_armyInfo._pathTurnAngle, 0) * _bornForward * (_armyInfo._pathTurnLength);
                p6 = p2 + Quaternion.Euler(0, -_armyInfo._pathTurnAngle, 0) * _bornForward * (_armyInfo._pathTurnLength + 100);
                
            }
            _navigationList.Clear();
            _navigationList.Add(p1 + new Vector3(0, 0.3f, 0));
            _navigationList.Add(p2 + new Vector3(0, 0.3f, 0));
            _navigationList.Add(p3 + new Vector3(0, 0.3f, 0));
            _navigationList.Add(p5 + new Vector3(0, 0.3f, 0));
            _navigationList.Add(p6 + new Vector3(0, 0.3f, 0));
        }
        Vector3 pos = _navigationList[0];

        // Remove takes the first element equal to pos, which is the element at index 0.
        _navigationList.Remove(pos);

        _curNavigationPos = pos;
    
    }

    /// <summary>
    /// No guide line is made for invisible enemies; _dynmicLeader then stays null and DrawLine
    /// returns at once.
    /// </summary>
    void InitLine()
    {
        if (_invisible == true && isEnemy())
        {
            return;
        }

        GameObject gNavRadius = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_Share_2/Line2/DynamicLeader", ".prefab", typeof(GameObject), true);
        gNavRadius.transform.position = Vector3.zero;
        gNavRadius.transform.parent = gameObject.transform.parent;
        _dynmicLeader = gNavRadius.GetComponent<DynamicLeader>();
    }

    /// <summary>
    /// Draws the general's position, the current waypoint and every remaining waypoint except the
    /// last, far-off one. With [p3, p4] remaining the line runs me → current → p3. When no
    /// waypoints remain the line object is destroyed.
    /// </summary>
    void DrawLine()
    {
        if (_dynmicLeader == null)
        {
            return;
        }
        List<Vector3> positionList = new List<Vector3>();
        if (_navigationList.Count <= 0)
        {
            DestroyNavLine();
            return;
        }
        positionList.Add(_myTransform.position);
        positionList.Add(_curNavigationPos);
        if (_navigationList.Count > 1)
        {
            for (int i = 0; i < _navigationList.Count; ++i)
            {
                if (i != _navigationList.Count - 1)
                {
                    positionList.Add(_navigationList[i]);
                }
            }
        }
        _dynmicLeader.DrawLine(positionList);
    }

    /// <summary>
    /// Destroys the line but leaves _isInAutoRouting true, so later Navigation calls still reach
    /// DrawLine, which returns early. CleanLine does the same and also ends auto routing.
    /// </summary>
    void DestroyNavLine()
    {
        if (_dynmicLeader != null)
        {
            _dynmicLeader.gameObject.SetActive(false);
            PGResouceManage.Instance.DestroyRes(_dynmicLeader.gameObject, 0);
            _dynmicLeader = null;
        }
    }

    void CleanLine()
    {
        _isInAutoRouting = false;
        if (_dynmicLeader != null)
        {
            _dynmicLeader.gameObject.SetActive(false);
            PGResouceManage.Instance.DestroyRes(_dynmicLeader.gameObject, 0);
            _dynmicLeader = null;
        }
    }

    /// <summary>
    /// Puts each soldier and all of its descendants on the same layer the general uses; invisible
    /// soldiers also get the transparent material.
    /// </summary>
    void ShowArmy()
    {
        foreach (ArmyManage army in _armyList) 
        {
            GameObject go = army.gameObject;
            string newLayer = "army";
            if (_invisible)
            {
                army.ChangeTransparent();
                if (_battleGeneralType != BattleGeneralType.BATTLE_GENERAL_SELF)
                {
                    newLayer = "armyInvisible";
                }
            }
            go.layer = LayerMask.NameToLayer(newLayer);

            Transform[] ts = go.GetComponentsInChildren<Transform>();
            foreach (Transform t in ts)
            {
                t.gameObject.layer = LayerMask.NameToLayer(newLayer);
            }
        }
    }

    #region attack direction pos
    /// <summary>
    /// Builds the eight slots: four axis directions and four diagonals, each normalized, so (1,0,1)
    /// becomes about (0.707, 0, 0.707). None is claimed until GetAttackDirection assigns a source.
    /// </summary>
    void InitAttackDirection()
    {
        for (int i = 0; i < 8; ++i)
        {
            Vector3 off = Vector3.zero;
            switch (i)
            {
                case 0:
                    off = new Vector3(1, 0, 0);
                    break;
                case 1:
                    off = new Vector3(-1, 0, 0);
                    break;
                case 2:
                    off = new Vector3(0, 0, 1);
                    break;
                case 3:
                    off = new Vector3(0, 0, -1);
                    break;
                case 4:
                    off = new Vector3(1, 0, 1);
                    break;
                case 5:
                    off = new Vector3(-1, 0, 1);
                    break;
                case 6:
                    off = new Vector3(-1, 0, -1);
                    break;
                case 7:
                    off = new Vector3(1, 0, -1);
                    break;
            }
            AttackDirectionPos pos = new AttackDirectionPos();
            pos._offset = off;
            pos._offset.Normalize();
            if (_attackDirectionPosList != null)
            {
                _attackDirectionPosList.Add(pos);
            }
        }
    }
    #endregion

    /// <summary>
    /// Squared distance in the XZ plane only; for a general at (0,5,0) and a target at (3,0,4) it
    /// returns 25.
    /// </summary>
    public float SqrDistance(Vector3 target)
    {
        Vector2 from = new Vector2(_myTransform.position.x, _myTransform.position.z);
        Vector2 to = new Vector2(target.x, target.z);
        Vector2 offset = from - to;
        return offset.sqrMagnitude;
    }
    public bool IsDie()
    {
        if (_status == GeneralStatus.GENERAL_STATUS_DIE)
        {
            return true;
        }
        return false;
    }

    #region buff 
    /// <summary>
    /// Removes one stack of the buff with that id: a count above one is decreased, and the last
    /// stack ends its effects and drops the entry. Force and intelligence added by PlayBuff are not
    /// changed here; freeze and silence end only through EndFreeze and EndSilent. An unknown id
    /// does nothing.
    /// </summary>
    public void RemoveBuff(int id)
    {
        CurBuffInfo target = null;
        foreach (CurBuffInfo buff in _buffList)
        {
            if (buff._baseInfo != null && buff._baseInfo._id == id)
            {
                if (buff._count > 1)
                {
                    buff._count -= 1;
                    return;
                }
                target = buff;
                break;
            }
        }
        if (target != null)
        {
            foreach (EffectManage manage in target._effectManageList)
            {
                manage.End();
            }
            _buffList.Remove(target);
        }
    }

    public bool ContainBuff(BuffType type)
    {
        foreach (CurBuffInfo buff in _buffList)
        {
            if (buff._baseInfo._buffType == type)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region action status

    /// <summary>
    /// Enters MOVE first, which stops any navigation through StopStatus, then moves along a copy of
    /// the given path so the caller may reuse its list. When InnerSetStatus ignores the change
    /// (real enemies, or already in MOVE) the move is still issued.
    /// </summary>
    public void ForceMove(List<Vector3> path)
    {
        InnerSetStatus(GeneralStatus.GENERAL_STATUS_MOVE);
        _nextMovePath.Clear();
        _curMovePath.Clear();
        for (int i = 0; i < path.Count; ++i)
        {
            _nextMovePath.Add(path[i]);
        }
        ForceMoveA(_nextMovePath);
    }

    public void ForceMoveA(List<Vector3> path)
    {
        Move(path);
    }

    /// <summary>
    /// Only acts while in MOVE; it plays idle and clears the paths but leaves _status at MOVE.
    /// </summary>
    public void ForceStopMove()
    {
        if (_status == GeneralStatus.GENERAL_STATUS_MOVE)
        {
            _nextMovePath.Clear();
            _curMovePath.Clear();
            IDLE();
            _actionMove.StopYieldFinishDelegate();
        }
    }
    /// <summary>
    /// Uses ForceStatus so death also applies to real-enemy generals, which InnerSetStatus and
    /// SetNextStatus ignore.
    /// </summary>
    public void SetDie(bool completeDie)
    {
        _completeDie = completeDie;
        ForceStatus(GeneralStatus.GENERAL_STATUS_DIE);
    }
    #endregion

#region update
    /// <summary>
    /// Per-frame tick from the battle manager. A frozen general skips everything, including its
    /// soldiers. Entering attack while invisible makes the general and its soldiers visible again
    /// before targets are assigned.
    /// </summary>
    public void UpdateGame(float deltaTime)
    {
        if (_isFreeze)
        {
            return;
        }
        switch (_status)
        {
            case GeneralStatus.GENERAL_STATUS_MOVE:
                {
                }
                break;
            case GeneralStatus.GENERAL_STATUS_NAVIGATION:
                {
                    UpdateNavigation();
                }
                break;
            case GeneralStatus.GENERAL_STATUS_IDLE:
                {
                }
                break;
            case GeneralStatus.GENERAL_STATUS_ATTACK:
                {
                    if (_invisible)
                    {
                        _invisible = false;
                        ShowGeneral();
                        ShowArmy();
                    }
                    CalculateArmysAttackTarget();
                    Attack();
                }
                break;
            case GeneralStatus.GENERAL_STATUS_DIE:
                {
                }
                break;
        }
        UpdateArmy(deltaTime);
        UpdateAttackDropHp();
    }

    /// <summary>
    /// Skips re-pathing while the skill animation plays. With a target, the route line is dropped,
    /// ARMY_TYPE_GONG heads to the target's center, and other types head to this general's claimed
    /// slot at _attackCircleRadius: slot (0.707,0,0.707) with an attack radius of 5 gives the
    /// target's position plus about (2.83, 0, 2.83). Without a target it follows the waypoint
    /// route.
    /// </summary>
    void UpdateNavigation()
    {
        if (_animator != null)
        {
            AnimatorStateInfo info = _animator.GetCurrentAnimatorStateInfo(0);
            if (info.IsName("skill"))
            {
                return;
            }
        }
        SetEffectJiantou(true);
        if (_targetGeneral != null)
        {
            if (_isInAutoRouting)
            {
                CleanLine();
            }
            if (_armyType == ArmyType.ARMY_TYPE_GONG)
            {
                Navigation(_targetGeneral.MyTransform.position);
            }
            else
            {
                Navigation(_targetGeneral.GetAttackDirection(_myTransform) * _attackCircleRadius + _targetGeneral.MyTransform.position);
            }
        }
        else
        {
            GetPosInNavigationList();
            Navigation(_curNavigationPos);
        }
    }

    public void UpdateArmy(float deltaTime)
    {
        foreach (ArmyManage e in _armyList)
        {
            e.UpdateGame(deltaTime);
        }
    }

    /// <summary>
    /// Snaps every soldier onto its move node.
    /// </summary>
    public void SetAllArmyPos()
    {
        foreach (ArmyManage e in _armyList)
        {
            e.transform.position = e.MoveNodeTransform.position;
        }
    }

    /// <summary>
    /// The general's happy clip crossfades, and each soldier plays its own happy animation as well.
    /// </summary>
    public void PlayHappyAnimation()
    {
        PlayAniClip("happy", _actionSpeed, false);
        foreach (ArmyManage e in _armyList)
        {
            e.PlayHappyAnimation();
        }
    }
#endregion

    public void StopMove()
    {
        _actionMove.Stop();
        IDLE();
    }
    /// <summary>
    /// Ignored for real-enemy generals. The new status is always stored, but while moving only DIE
    /// takes effect at once; any other status waits for MoveFinishDelegate to apply it. Asking for
    /// the current status does nothing.
    /// </summary>
    public void SetNextStatus(GeneralStatus nextStatus)
    {
        if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL)
        {
            return;
        }
        _nextStatus = nextStatus;
        // do one thing at the same time
        if (_nextStatus != _status)
        {
            // do not stop if move and then to die
            if (_status == GeneralStatus.GENERAL_STATUS_MOVE && _nextStatus != GeneralStatus.GENERAL_STATUS_DIE)
            {
                return;
            }
            StopStatus();
            SetStatus(_nextStatus);
        }
    }

    /// <summary>
    /// Switches state unconditionally, with no general-type check and no move protection; only a
    /// repeat of the current status is skipped.
    /// </summary>
    public void ForceStatus(GeneralStatus status)
    {
        if (_status != status)
        {
            StopStatus();
            SetStatus(status);
        }
    }

    void InnerSetStatus(GeneralStatus status)
    {
        if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL)
        {
            return;
        }
        if (_status != status)
        {
            StopStatus();
            SetStatus(status);
        }
    }

    /// <summary>
    /// DIE is final: once in it, no other status is accepted. Each entry action runs before the
    /// soldiers are told; entering navigation computes a path right away, and entering attack ends
    /// auto routing and drops the guide line. Soldiers receive no DIE from NotifyArmysStatus;
    /// StartDie sends it to them.
    /// </summary>
    void SetStatus(GeneralStatus status)
    {
        if (_status == GeneralStatus.GENERAL_STATUS_DIE)
        {
            return;
        }
        _lastStatus = _status;
        _status = status;
        switch (_status)
        {
            case GeneralStatus.GENERAL_STATUS_MOVE:
                {
                    SetEffectJiantou(true);
                }
                break;
            case GeneralStatus.GENERAL_STATUS_NAVIGATION:
                {
                    UpdateNavigation();
                }
                break;
            case GeneralStatus.GENERAL_STATUS_IDLE:
                {
                    SetEffectJiantou(false);
                    IDLE();
                }
                break;
            case GeneralStatus.GENERAL_STATUS_ATTACK:
                {
                    _curMovePath.Clear();
                    if (_isInAutoRouting)
                    {
                        CleanLine();
                    }
                    SetEffectJiantou(false);
                }
                break;
            case GeneralStatus.GENERAL_STATUS_DIE:
                {
                    Die();
                }
                break;
        }
        NotifyArmysStatus();
    }

    /// <summary>
    /// Only move and navigation have exit work: stop the mover and go back to the idle animation.
    /// </summary>
    void StopStatus()
    {
        switch (_status)
        {
            case GeneralStatus.GENERAL_STATUS_MOVE:
                {
                    IDLE();
                    _actionMove.Stop();
                }
                break;
            case GeneralStatus.GENERAL_STATUS_NAVIGATION:
                {
                    IDLE();
                    _actionMove.Stop();
                }
                break;
            case GeneralStatus.GENERAL_STATUS_IDLE:
                {
                }
                break;
            case GeneralStatus.GENERAL_STATUS_ATTACK:
                {
                }
                break;
            case GeneralStatus.GENERAL_STATUS_DIE:
                {
                }
                break;
        }
    }

    /// <summary>
    /// Freezes the general and its soldiers by disabling the animator, stopping the mover and
    /// pausing the run sound. CancelPauseAll re-enables the animator and soldiers but does not
    /// restart movement or sound; these come back only when Move is called again.
    /// </summary>
    public void PauseAll()
    {
        _isPause = true;
        if (_animator != null)
        {
            _animator.enabled = false;
        }
        _actionMove.Stop();
        PauseAudioSource();
        foreach (ArmyManage e in _armyList)
        {
            e.PauseAll();
        }
    }

    public void CancelPauseAll()
    {
        _isPause = false;
        if (_animator != null)
        {
            _animator.enabled = true;
        }
        foreach (ArmyManage e in _armyList)
        {
            e.CancelPauseAll();
        }
    }

   
    public void PauseAudioSource()
    {
        SoundManage.PauseAudioSource(_audioSource);
    }
    #region die
    void Die()
    {

        if (_completeDie)
        {
            StartCoroutine(StartDie());
        }
        else
        {
            // 应客户端的要求 7秒不能玩完成死亡会消失
            StartCoroutine(StartDieCount());
        }
    }

    /// <summary>
    /// Outside signal that death is confirmed; it starts the death sequence only if the general is
    /// already dead and still waiting.
    /// </summary>
    public void DieComplete()
    {
        if (_status == GeneralStatus.GENERAL_STATUS_DIE && !_completeDie)
        {
            StartCoroutine(StartDie());
        }
    }

   
    /// <summary>
    /// The flag is checked after the wait, so if DieComplete has already run the sequence is not
    /// started twice.
    /// </summary>
    IEnumerator StartDieCount()
    {
        yield return new WaitForSeconds(7);
        if (!_completeDie)
        {
            StartCoroutine(StartDie());
        }
    }
    /// <summary>
    /// Death timeline: right away, pending damage is dropped and any HP left is shown as damage and
    /// removed, so AutoArmyDie cuts the list to one soldier before every listed soldier is told to
    /// die; buff and extra effects, markers, the line and the charge effect are hidden. After 0.5 s
    /// the HP bar hides, after 1.5 s more the body starts a 10 s sink to y = -1, and 2 s later the
    /// object is destroyed.
    /// </summary>
    IEnumerator StartDie()
    {
        _completeDie = true;
        if (_animator != null)
        {
            // Re-enabled in case a pause or freeze turned the animator off, so the die clip can
            // play.
            _animator.enabled = true;
        }
        _beAttackDropHpList.Clear();
        if (_curHP > 0)
        {
            PlayAttackDropHp((int)(-_curHP));
        }
        PauseAudioSource();
        PlaySound(GSoundType.ARMY_SOUND_DIE);
        PlayAniClip("die", _actionSpeed, true);
        foreach (ArmyManage army in _armyList)
        {
            army.SetNextStatus(ArmyStatus.ARMY_STATUS_DIE);
        }

        foreach (CurBuffInfo buffInfo in _buffList)
        {
            foreach(EffectManage eManage in buffInfo._effectManageList)
            {
                eManage.End();
                eManage.gameObject.SetActive(false);
            }
        }
        HideHeadSign();
        HideSkillCircle();
        CleanLine();
        if (_effect_jiantou != null)
        {
            _effect_jiantou.SetActive(false);
        }
        foreach(GameObject obj in _extraEffectList)
        {
            obj.SetActive(false);
        }
        yield return new WaitForSeconds(0.5f);
        _headTitleBar.gameObject.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(_myTransform.position.x, -1, _myTransform.position.z), "time", 10f));
        yield return new WaitForSeconds(2);
        Destroy(gameObject);

    }

    /// <summary>
    /// Skipped while the resource manager itself is shutting down. The title bar, the head text and
    /// the audio clips live outside this object's hierarchy, so they are released here.
    /// </summary>
    void OnDestroy()
    {
        if(PGResouceManage.IsDestroying)
        {
            return;
        }
        if (_headTitleBar != null)
        {
            PGResouceManage.Instance.DestroyRes(_headTitleBar.gameObject);
        }
        if (_headText != null)
        {
            PGResouceManage.Instance.DestroyRes(_headText.gameObject);
        }
        if (_audioSkill != null)
        {
            PGResouceManage.Instance.DestroyRes(_audioSkill);
        }
        if (_audioDie != null)
        {
            PGResouceManage.Instance.DestroyRes(_audioDie);
        }
        if (_audioRun != null)
        {
            PGResouceManage.Instance.DestroyRes(_audioRun);
        }
    }
    #endregion

    #region navigation

    /// <summary>
    /// Sends a one-point path toward target. The same target is re-sent at most once per second,
    /// while a new target is sent at once; with the last send at 10.0 s, the same point is skipped
    /// at 10.6 s and sent again at 11.1 s.
    /// </summary>
    void Navigation(Vector3 target)
    {
        bool equal = target.Equals(_lastNavigationPos);
        if (equal && (_lastNavTime + 1) >= Time.realtimeSinceStartup)
        {
            return;
        }
       
        _lastNavigationPos = target;
        _lastNavTime = Time.realtimeSinceStartup;
        List<Vector3> path = new List<Vector3>();
        path.Add(target);
        _curMovePath.Clear();
        for (int i = 0; i < path.Count; ++i)
        {
            _curMovePath.Add(path[i]);
        }
        if (_curMovePath.Count < 1)
        {
            Debug.LogError("npc navigation count " + path.Count + " state " + _status.ToString());
        }
        Move(path);
        if (_isInAutoRouting)
        {
            DrawLine();
        }
    }

    /// <summary>
    /// Moves to the next waypoint once the general is within one unit of the current one, measured
    /// in 3D, so the 0.3 lift counts. When the list is empty the last waypoint stays the target.
    /// UpdateNavigation ignores the returned flag.
    /// </summary>
    bool GetPosInNavigationList()
    {
        if ((_curNavigationPos-_myTransform.position).sqrMagnitude < 1f && _navigationList.Count > 0)
        {
            Vector3 pos = _navigationList[0];
            _navigationList.Remove(pos);
            _curNavigationPos = pos;

            return true;
        }
        return false;
    }

    /// <summary>
    /// Pauses the looping run sound, clears the path and sets the animator's isRun flag to false.
    /// </summary>
    void IDLE()
    {
        if ( _audioSource != null && _audioSource.isPlaying)
        {
            _audioSource.Pause();
        }
        _curMovePath.Clear();
        PlayAniClip("idle", _actionSpeed,true);
    }

    /// <summary>
    /// The run animation speed follows movement speed at one fifth: a speed of 6 plays at 1.2.
    /// </summary>
    void Move(List<Vector3> path)
    {
        PlaySound(GSoundType.ARMY_SOUND_RUN);
        _actionMove.Move(path, CurSpeed, MoveFinishDelegate,null);
        PlayAniClip("run", CurSpeed/5);
    }
    #endregion

    void NotifyArmysStatus()
    {
        foreach (ArmyManage e in _armyList)
        {
            if (_status == GeneralStatus.GENERAL_STATUS_ATTACK)
            {
                e.SetNextStatus(ArmyStatus.ARMY_STATUS_ATTACK);
            }
            if (_status == GeneralStatus.GENERAL_STATUS_IDLE)
            {
                e.SetNextStatus(ArmyStatus.ARMY_STATUS_IDLE);
            }
            if (_status == GeneralStatus.GENERAL_STATUS_MOVE)
            {
                e.SetNextStatus(ArmyStatus.ARMY_STATUS_MOVE);
            }
            if (_status == GeneralStatus.GENERAL_STATUS_NAVIGATION)
            {
                e.SetNextStatus(ArmyStatus.ARMY_STATUS_NAVIGATION);
            }
        }
    }

    /// <summary>
    /// Runs at most once per second. The general turns toward the target on the horizontal plane,
    /// then each soldier takes the nearest unclaimed enemy soldier by attack-node distance. When
    /// the pool empties it is refilled, so with 3 attackers and 2 defenders the third attacker
    /// doubles up on the nearer one. If the target has no soldiers, every soldier aims at the enemy
    /// general.
    /// </summary>
    void CalculateArmysAttackTarget()
    {
        if ((_lastAttackTime + 1) >= Time.realtimeSinceStartup)
        {
            return;
        }
        _lastAttackTime = Time.realtimeSinceStartup;
        if (_targetGeneral == null)
        {
            return;
        }
        _myTransform.LookAt(new Vector3(_targetGeneral._myTransform.position.x, _myTransform.position.y,_targetGeneral._myTransform.position.z),Vector3.up);
        if ( _targetGeneral != null && !_targetGeneral.IsDie())
        {
            List<ArmyManage> armyManages = new List<ArmyManage>();
            foreach (ArmyManage army in _armyList)
            {
                if (_targetGeneral._armyList.Count <= 0)
                {
                    army.Target = _targetGeneral.MyTransform;
                    continue;
                }
                if (armyManages.Count <= 0)
                {
                    foreach (ArmyManage ar in _targetGeneral._armyList)
                    {
                        armyManages.Add(ar);
                    }
                }
                float shortest = float.MaxValue;
                ArmyManage targetArmyManage = null;
                foreach (ArmyManage temp in armyManages)
                {
                    float curdisr = WSTools.SqrDistance(army.AttackNodeTransform.position, temp.AttackNodeTransform.position);
                    if (curdisr < shortest)
                    {
                        shortest = curdisr;
                        army.Target = temp.MyTransform;
                        targetArmyManage = temp;
                    }
                }
                if (targetArmyManage != null)
                {
                    armyManages.Remove(targetArmyManage);
                }
            }
        }

    }

    /// <summary>
    /// Clamps to the range from 0 to max HP: with a max of 1000, -50 becomes 0 and 1200 becomes
    /// 1000. The bar and the soldier count follow.
    /// </summary>
    public void SetHp(float hp)
    {
        _curHP = hp;
        if(_curHP < 0)
        {
            _curHP = 0;
        }
        if(_curHP > _maxHP)
        {
            _curHP = _maxHP;
        }
        UpdateProgressHP();
    }
    /// <summary>
    /// Ignored while a skill is playing; the server value recorded by SetMoraleServer is applied
    /// later through ResetMorale.
    /// </summary>
    public void SetMorale(int morale)
    {
        if (_isPlayingSkill)
        {
            return;
        }
        _morale = morale;
        UpdateProgressMorale();
    }
    public void SetMoraleServer(int morale)
    {
        _moralServer = morale;
    }

    public void ResetMorale()
    {
        SetMorale(_moralServer);
    }
    /// <summary>
    /// Unknown buff ids do nothing. The stat or flag effect of the type is applied on every call,
    /// stacked or not. Buffs with a positive duration are tracked: a repeat raises the count and
    /// restarts the timer, and only the first instance spawns effect objects. Instant buffs are not
    /// stored. Floating text follows the effect's text type.
    /// </summary>
    public void PlayBuff( BuffType type, int value, int buffId)
    {
        WSBuffInfo buffInfo = Game.getGame()._wsBuffInfoContainer.GetPrototype(buffId);
        if (buffInfo == null)
        {
            return;
        }
        
        
        if (type == BuffType.giddiness)
        {
            StartFreeze();
        }
        else if (type == BuffType.silence)
        {
            StartSilent();
        }
        else if (type == BuffType.force)
        {
            _curForce += value;
        }
        else if (type == BuffType.intellect)
        {
            _curIntelligence += value;
        }
        

        WSBuffEffectInfo buffEffectInfo = buffInfo.BuffEffectInfo;
        if (buffInfo._time > 0)
        {
            bool exist = false;
            foreach (CurBuffInfo buff in _buffList)
            {
                if (buff._baseInfo != null && buff._baseInfo._id == buffInfo._id)
                {
                    exist = true;
                    buff._count += 1;
                    buff._startTime = Time.realtimeSinceStartup;
                    break;
                }
            }
            if (!exist)
            {
                CurBuffInfo info = new CurBuffInfo();
                info._count = 1;
                info._baseInfo = buffInfo;
                info._startTime = Time.realtimeSinceStartup;
                if (buffEffectInfo != null && buffEffectInfo.HasEffect)
                {
                    foreach (RoleNodeType nodeType in buffEffectInfo._effectNodeList)
                    {
                        EffectManage obj = PlayTheEffect(buffEffectInfo._effectPath, nodeType);
                        if (obj != null)
                        {
                            info._effectManageList.Add(obj);
                        }
                    }
                }
                _buffList.Add(info);
            }
        }
        if (buffEffectInfo != null && buffEffectInfo._strType != WSBuffEffectStrType.NONE)
        {
            string str = buffEffectInfo._str;
            if (buffEffectInfo._strType == WSBuffEffectStrType.TEXT_AND_NUM)
            {
                PlayNumberEffect(type, value, str);
            }
            else if (buffEffectInfo._strType == WSBuffEffectStrType.ONLY_TEXT)
            {
                PlayStrEffect(str);
            }
        }
    }
    #region hp and moraleValue

    /// <summary>
    /// Writes onto the shared head-text object, so nothing shows while invisible or before the UI
    /// exists. Text is str plus the signed value: ("", -35) gives "-35" and ("X", 10) gives "X+10".
    /// A zero gets a fixed localized text for attackBuff and the hp types and "-0" otherwise.
    /// attackBuff numbers use smaller scales, with one gradient for self and friendly and another
    /// for enemies.
    /// </summary>
    public void PlayNumberEffect(BuffType type, int value, string str)
    {
        if (_headTitleBar == null || _headText == null || _invisible)
        {
            return;
        }
        GameObject obj = _headText.gameObject;
        obj.layer = gameObject.layer;
        obj.transform.position = _headTitleBar.transform.position + new Vector3(0, 1f, 0);
        obj.transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);
        UIGeneralHeadInfo info = new UIGeneralHeadInfo();
        if (value > 0)
        {
            str = str + "+" + value;
        }
        else if (value == 0)
        {
            if(type == BuffType.attackBuff)
            {
                str = Language.Get("物理免疫");
            }
            else if(type == BuffType.hp || type == BuffType.moreHp)
            {
                str = Language.Get("法术免疫");
            }
            else
            {
                str = str + "-0";
            }
        }
        else
        {
            str = str + value;
        }
        info._text = str;
        info._buffType = type;
        info._minScale = 1f;
        info._maxScale = 1.5f;

        if (type == BuffType.attackBuff)
        {
            if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF || _battleGeneralType == BattleGeneralType.BATTLE_GENERAL_FRIEND)
            {
                info._style = UILabelStyleManage.UILabelStyle.STYLE_GRADIENT_RED;
                info._minScale = 0.5f;
                info._maxScale = 0.8f;
            }
            else
            {
                info._style = UILabelStyleManage.UILabelStyle.STYLE_GRADIENT_ORANGE;
                info._minScale = 0.5f;
                info._maxScale = 1f;
            }
        }
        else if (type == BuffType.hp || type == BuffType.moreHp)
        {
            if (value > 0)
            {
                info._style = UILabelStyleManage.UILabelStyle.STYLE_GREEN;
            }
            else
            {
                if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF || _battleGeneralType == BattleGeneralType.BATTLE_GENERAL_FRIEND)
                {
                    info._style = UILabelStyleManage.UILabelStyle.STYLE_GRADIENT_RED2;
                }
                else
                {
                    info._style = UILabelStyleManage.UILabelStyle.STYLE_GRADIENT_ORANGE2;
                }

            }
        }
        else if (type == BuffType.morale)
        {
            if (value > 0)
            {
                info._style = UILabelStyleManage.UILabelStyle.STYLE_GRADIENT_YELLOW;
            }
            else
            {
                info._style = UILabelStyleManage.UILabelStyle.STYLE_BLUE;
            }
        }
        else
        {
            if (value > 0)
            {
                info._style = UILabelStyleManage.UILabelStyle.STYLE_ORANGE;
            }
            else
            {
                info._style = UILabelStyleManage.UILabelStyle.STYLE_BLUE;
            }
        }
        _headText.Add(info);
    }

    /// <summary>
    /// Unlike PlayNumberEffect this creates a fresh drop-text instance on each call, in green,
    /// placed one unit above the HP bar.
    /// </summary>
    public void PlayStrEffect(string str)
    {
        if (_headTitleBar == null)
        {
            return;
        }
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/3D/UIDropEffect", ".prefab", typeof(GameObject), false);
        GameObject obj = WSTools.AddChild(_ui3dParent, prefab);
        UIPanel panel = obj.GetComponent<UIPanel>();
        if (panel != null)
        {
            Destroy(panel);
        }

        obj.layer = gameObject.layer;
        obj.transform.position = _headTitleBar.transform.position + new Vector3(0, 1f, 0);
        obj.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        UIDropHp hud = obj.GetComponent<UIDropHp>();
        hud._label.color = Color.green;
        hud._label.text = str;
        hud.Init(new Vector3(0, 150f, 0), 0.7f, 2f);
    }

    /// <summary>
    /// Text depends on navigation type for army effects; other effect types show an empty string.
    /// The army-type combat effect follows in every case.
    /// </summary>
    public void PlaySpecialEffect(EffectType type)
    {
        string str = string.Empty;
        if (type == EffectType.armyEffect)
        {
            switch (_navigationType)
            {
                case TeamType.advancedArcher:
                    {
                        str = Language.Get("贯射");
                    }
                    break;
                case TeamType.advancedPike:
                    {
                        str = Language.Get("枪击");
                    }
                    break;
                default:
                    {
                        str = Language.Get("突击");
                    }
                    break;
            }
        }
        else if(type == EffectType.ambushEffect)
        {
            str = Language.Get("伏兵");
        }

        PlayStrEffect(str);
        PlayArmyEffect();
    }

    /// <summary>
    /// Shows the talent's name, plays its effects at each listed node and, when it carries a buff,
    /// applies that buff through PlayBuff. Nothing happens while invisible.
    /// </summary>
    public void PlaySpecialEffect(int talentId)
    {
        if (_invisible)
        {
            return;
        }
        WSTalentInfo talentInfo = Game.getGame()._wsTalentInfoContainer.GetPrototype(talentId);
        if (talentInfo != null)
        {
            WSBuffEffectInfo buffEffectInfo = talentInfo.BuffEffectInfo;
            if (buffEffectInfo != null)
            {
                if (buffEffectInfo._strType == WSBuffEffectStrType.ONLY_TEXT)
                {
                    PlayStrEffect(talentInfo.ShowName);
                }
                if (buffEffectInfo.HasEffect)
                {
                    foreach (RoleNodeType type in buffEffectInfo._effectNodeList)
                    {
                        PlayTheEffect(buffEffectInfo._effectPath, type); 
                    }
                }
            }
            
            if (talentInfo._buffId > 0)
            {
                WSBuffInfo info = Game.getGame()._wsBuffInfoContainer.GetPrototype(talentInfo._buffId);
                if (info != null)
                {
                    PlayBuff(info._buffType, info._value, talentInfo._buffId);
                }
            }
        }
        else
        {
            Debug.LogError("talent " + talentId + " is null");
        }
    }
    #endregion

    #region Frezee
    /// <summary>
    /// Ignored while invisible, already frozen or dead; while frozen, UpdateGame skips this general
    /// and its soldiers.
    /// </summary>
    public void StartFreeze()
    {
        if (_invisible || _isFreeze || _status == GeneralStatus.GENERAL_STATUS_DIE)
        {
            return;
        }
        _isFreeze = true;
        PauseAll();
    }
    public void EndFreeze()
    {
        _isFreeze = false;
        CancelPauseAll();
    }

    /// <summary>
    /// Drops giddiness entries older than twice their duration: a 3 s buff is removed after 6 s.
    /// Only list entries are removed; their effect objects are not ended here and _isFreeze is not
    /// cleared.
    /// </summary>
    public void CleanFreezeBuff()
    {
        List<CurBuffInfo> cleanList = new List<CurBuffInfo>();
        foreach (CurBuffInfo buff in _buffList)
        {
            if (buff._baseInfo != null && buff._baseInfo._buffType == BuffType.giddiness)
            {
                float dis = Time.realtimeSinceStartup - buff._startTime;
                if (dis > buff._baseInfo._time * 2)
                {
                    Debuger.Log("clean freeze buff:" + buff._baseInfo._name + "   " + buff._baseInfo._id);
                    cleanList.Add(buff);
                }
            }
        }

        foreach (CurBuffInfo clean in cleanList)
        {
            _buffList.Remove(clean);
        }
    }
    #endregion
    #region Silent

    /// <summary>
    /// Ignored while invisible or already silenced; the flag is read through GetSilent.
    /// </summary>
    public void StartSilent()
    {
        if (_invisible || _isSilent)
        {
            return;
        }
        _isSilent = true;
    }
    public void EndSilent()
    {
        _isSilent = false;
    }
    #endregion
    /// <summary>
    /// Also runs AutoArmyDie, so every HP change can remove soldiers.
    /// </summary>
    void UpdateProgressHP()
    {
        if (_headTitleBar != null)
        {
            _headTitleBar._slider.value = _curHP / MaxHP;
        }
        AutoArmyDie();
    }

    /// <summary>
    /// Dereferences _headTitleBar without a check, so SetMorale must not be called before
    /// InitTitleBar has run.
    /// </summary>
    void UpdateProgressMorale()
    {
        _headTitleBar._morale.fillAmount = _moraleValue;
    }

    /// <summary>
    /// Keeps shouldShow + 1 soldiers, where shouldShow is the HP fraction times the squad size,
    /// rounded down: 10 soldiers at 350 of 1000 HP keep 4. The soldier in the middle of the list is
    /// removed and told to die, so removed soldiers receive no further orders from this general.
    /// </summary>
    void AutoArmyDie()
    {
        int shouldShow = (int)(_curHP * _armyCount / MaxHP);
        while(_armyList.Count > shouldShow+1)
        {
            if (_armyList.Count <= 0)
            {
                break;
            }
            int id = _armyList.Count / 2;
            ArmyManage target = _armyList[id];
            _armyList.Remove(target);
            target.SetNextStatus(ArmyStatus.ARMY_STATUS_DIE);
        }
    }
    #region animation

    /// <summary>
    /// Plays a clip's timed events from the PGAni data: part effects start after their event time,
    /// and for attack clips damage release, target hit effects and bullets are scheduled on the
    /// target. Attack effects are dropped if the general is paused when they come due.
    /// </summary>
    void PlayAniEffect(string aniName)
    {
        if (_animator == null || _pgAni == null)
        {
            return;
        }
        PGAni.PGAniClip clip = _pgAni.GetClip(aniName);
        if (clip == null)
        {
            return;
        }
        bool cancelOnPause = false;
        if (aniName == "attack1" || aniName == "attack2" )
        {
            cancelOnPause = true;
        }
        foreach (PGAni.PGAniEvent evt in clip._list)
        {
            if (evt._type == WiEffectType.T_PARTID)
            {
                PlayAniEffectDelay(evt._effectPath, evt._enumType, evt._time, cancelOnPause);
            }
            if (aniName == "attack1" || aniName == "attack2" )
            {
                if (_targetGeneral != null)
                {
                    if (evt._type == WiEffectType.T_WORD)
                    {
                        _targetGeneral.ReleaseAttackDropHp(_battleUnitId, evt._time);
                    }
                    else if (evt._type == WiEffectType.T_EFFECT)
                    {
                        _targetGeneral.PlayBeAttackDelay(evt._effectPath, evt._time, GetBeAttackSoundPath());
                    }
                    else if (evt._type == WiEffectType.S_BULLET_L || evt._type == WiEffectType.S_BULLET_P || evt._type == WiEffectType.S_BULLET_P2)
                    {
                        if (!string.IsNullOrEmpty(evt._effectPath))
                        {
                            RoleNode targetNode = TargetGeneral.GetRoleNode((int)RoleNodeType.ROLE_NODE_BODY);
                            RoleNode node = GetRoleNode((int)evt._enumType);
                            PlayBulletDelay(evt._effectPath, node._tranform, evt._time, 0.35f, targetNode._tranform, evt._type, cancelOnPause);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Picks a random hit sound by army type: two equally likely sounds for ARMY_TYPE_GONG, three
    /// for QI and QIANG. Any other type returns an empty path, which PlayAudio ignores.
    /// </summary>
    string GetBeAttackSoundPath()
    {
        string path = string.Empty;
        switch (_armyType)
        {
            case ArmyType.ARMY_TYPE_GONG:
                {
                    int type = UnityEngine.Random.Range(0, 2);
                    if (type == 0)
                    {
                        path = "/package_Sound_battle/M_War_Act6";
                    }
                    else
                    {
                        path = "/package_Sound_battle/M_War_Act5";
                    }
                }
                break;
            case ArmyType.ARMY_TYPE_QI:
                {
                    int type = UnityEngine.Random.Range(0, 3);
                    if (type == 0)
                    {
                        path = "/package_Sound_battle/M_War_Act4";
                    }
                    else if(type == 1)
                    {
                        path = "/package_Sound_battle/M_War_Act1";
                    }
                    else
                    {
                        path = "/package_Sound_battle/M_War_Act2";
                    }
                }
                break;
            case ArmyType.ARMY_TYPE_QIANG:
                {
                    int type = UnityEngine.Random.Range(0, 3);
                    if (type == 0)
                    {
                        path = "/package_Sound_battle/M_War_Act3";
                    }
                    else if (type == 1)
                    {
                        path = "/package_Sound_battle/M_War_Act1";
                    }
                    else
                    {
                        path = "/package_Sound_battle/M_War_Act2";
                    }
                }
                break;
        }
        return path;
    }
    /// <summary>
    /// Animation-event callback from the model's proxy: runs every event of the clip whose index
    /// matches. It does the same work as the timed version above but at once, with a bullet flight
    /// time of 0.3 s instead of 0.35 s.
    /// </summary>
    void OnAniEvent(string clipName, int i)
    {
        PGAni.PGAniClip clip = _pgAni.GetClip(clipName);
        if (clip == null)
        {
            return;
        }
        foreach (PGAni.PGAniEvent evt in clip._list)
        {
            if (evt._index == i)
            {
                if (evt._type == WiEffectType.T_PARTID)
                {
                    PlayEffectBase(evt._effectPath, evt._enumType);
                }
                if (clipName == "attack1" || clipName == "attack2" )
                {
                    if (_targetGeneral != null)
                    {
                        if (evt._type == WiEffectType.T_WORD)
                        {
                            _targetGeneral.ReleaseAttackDropHp(_battleUnitId, 0);
                        }
                        else if (evt._type == WiEffectType.T_EFFECT)
                        {
                            _targetGeneral.PlayBeAttackDelay(evt._effectPath, 0, GetBeAttackSoundPath());
                        }
                        else if (evt._type == WiEffectType.S_BULLET_L || evt._type == WiEffectType.S_BULLET_P || evt._type == WiEffectType.S_BULLET_P2)
                        {
                            if (!string.IsNullOrEmpty(evt._effectPath))
                            {
                                RoleNode targetNode = TargetGeneral.GetRoleNode((int)RoleNodeType.ROLE_NODE_BODY);
                                RoleNode node = GetRoleNode((int)evt._enumType);
                                PlayBulletBase(evt._effectPath, node._tranform, 0.3f, targetNode._tranform, evt._type);
                            }
                        }
                    }
                }
            }
        }
    }

    public void PlayAniEffectDelay(string effectPath, int effectNote, float time,bool cancelOnPause = false)
    {
        StartCoroutine(PlayAniEffect(effectPath, effectNote, time, cancelOnPause));
    }

    /// <summary>
    /// The pause check runs after the wait, so it cancels only effects that come due while paused.
    /// </summary>
    IEnumerator PlayAniEffect(string effectPath, int effectNote, float yieldTime,bool cancelOnPause = false)
    {
        yield return new WaitForSeconds(yieldTime);
        if (cancelOnPause && _isPause)
        {
            yield break; 
        }
        PlayEffectBase(effectPath, effectNote);
    }

    public EffectManage PlayTheEffect(string effectPath, RoleNodeType roleNode = RoleNodeType.ROLE_NODE_BODY)
    {
        return PlayEffectBase(effectPath, (int)roleNode);
    }

    /// <summary>
    /// Fetches a pooled effect and attaches it to a role node; returns null for an empty path, a
    /// missing node or a failed fetch. FOOT_STAY effects stay in the world where they spawn; follow
    /// nodes parent the effect and undo the node's scale, so a lossy scale of 2 gives a local scale
    /// of 0.5; others become children of the general at the node's position. The pool handle is
    /// freed when EffectManage reports completion.
    /// </summary>
    public EffectManage PlayEffectBase(string effectPath, int effectNode)
    {
        if (!string.IsNullOrEmpty(effectPath))
        {
            RoleNode node = GetRoleNode(effectNode);
            if (node == null)
            {
                return null;
            }
            PreLoadResources.ResObjectItem resObj = PreLoadResources.Instance.GetObject(effectPath);
            if (resObj == null)
            {
                return null;
            }
            if (node._type == RoleNodeType.FOOT_STAY)
            {
                resObj._object.transform.parent = gameObject.transform.parent;
                resObj._object.transform.position = node._tranform.position;
                resObj._object.transform.eulerAngles = gameObject.transform.eulerAngles;
                resObj._object.transform.localScale = Vector3.one;
            }
            else if (node._follow)
            {
                resObj._object.transform.parent = node._tranform;
                resObj._object.transform.localPosition = Vector3.zero;
                resObj._object.transform.eulerAngles = Vector3.zero;
                Vector3 scale = node._tranform.lossyScale;
                resObj._object.transform.localScale = new Vector3(1 / scale.x, 1 / scale.y, 1 / scale.z);
                
            }
            else
            {
                resObj._object.transform.position = node._tranform.position;
                resObj._object.transform.parent = gameObject.transform;
                resObj._object.transform.localEulerAngles = new Vector3(0, 0, 0);
                resObj._object.transform.localScale = Vector3.one;
            }
            resObj._object.SetActive(true);
            NGUITools.SetLayer(resObj._object, gameObject.layer);
            EffectManage effectManage = resObj._object.GetComponent<EffectManage>();
            if (effectManage != null)
            {
                effectManage.Play(PlayEffectFinish, resObj._handle);
            }
            return effectManage;
        }
        return null;
    }

    void PlayEffectFinish(int handle)
    {
        PreLoadResources.Instance.RemoveObject(handle);
    }

    public void PlayShakeDelay(float time)
    {
        StartCoroutine(PlayShake(time));
    }

    /// <summary>
    /// Needs a CameraFinger on the main camera when the delay ends.
    /// </summary>
    IEnumerator PlayShake(float time)
    {
        yield return new WaitForSeconds(time);
        CameraFinger cf = Camera.main.gameObject.GetComponent<CameraFinger>();
        cf.ShakeCamera(3, 0.25f, 0.01f);
    }
    public void PlayColorDelay(float time, int color)
    {
        StartCoroutine(PlayColor(time, color));
    }

    /// <summary>
    /// The int color is converted with NGUIMath.IntToColor, and the flash resets after one second.
    /// </summary>
    IEnumerator PlayColor(float time, int color)
    {
        yield return new WaitForSeconds(time);

        ChangeSkinColor(true, 1f, NGUIMath.IntToColor(color),true);
    }
   
    public void PlayBulletDelay(string bulletModel, Transform source, float flyDelay, float flyTime, Transform target, WiEffectType type, bool cancelOnPause = false)
    {
        StartCoroutine(PlayBullet(bulletModel, source, flyDelay, flyTime, target, type, cancelOnPause));
    }

    IEnumerator PlayBullet(string bulletModel, Transform source, float flyDelay, float flyTime, Transform target, WiEffectType type, bool cancelOnPause = false)
    {
        yield return new WaitForSeconds(flyDelay);
        if (cancelOnPause && _isPause)
        {
            yield break; 
        }
        PlayBulletBase(bulletModel, source, flyTime, target, type);
    }
    /// <summary>
    /// Speed is derived from the distance at fire time: 7 units with a flight time of 0.35 gives 20
    /// units per second. Source and target positions are copied when fired, so a target that moves
    /// later is not followed.
    /// </summary>
    void PlayBulletBase(string bulletModel, Transform source, float flyTime, Transform target, WiEffectType type)
    {
        if (target == null)
        {
            return;
        }
        PreLoadResources.ResObjectItem resObj = PreLoadResources.Instance.GetObject(bulletModel);
        if (resObj == null)
        {
            Debuger.Log(bulletModel + " load fail!");
            return;
        }
        resObj._object.transform.position = source.position;
        resObj._object.transform.parent = gameObject.transform;
        resObj._object.transform.localEulerAngles = new Vector3(0, 0, 0);
        BulletManage b = resObj._object.GetComponent<BulletManage>();

        BulletInfo info = new BulletInfo();
        info._speed = Vector3.Distance(source.position, target.position) / flyTime;
        info._source = source.position;
        info._target = target.position;
        if (type == WiEffectType.S_BULLET_L)
        {
            info._type = BulletType.BULLET_TYPE_PARALLEL;
        }
        else if (type == WiEffectType.S_BULLET_P)
        {
            info._type = BulletType.BULLET_TYPE_PARABOLA;
        }
        else if (type == WiEffectType.S_BULLET_P2)
        {
            info._type = BulletType.BULLET_TYPE_PARABOLA2;
        }
        if (b == null)
        {
            Debug.LogError(name);
            return;
        }

        b.OnFire(info, PlayBulletFinish, resObj._handle);
    }
    void PlayBulletFinish(int handle)
    {
        PreLoadResources.Instance.RemoveObject(handle);
    }
    #endregion
    #region Position Compute
    /// <summary>
    /// Tests a point against a 200-wide, 100-deep rectangle in front of the general's current
    /// position, oriented by the born forward. With forward (0,0,1) the near edge runs from x =
    /// -100 to 100 and the far edge lies 100 units ahead.
    /// </summary>
    public bool IsInBornForwardRect(Vector3 p)
    {
        int offset = 100;
        Vector3 left = new Vector3(-_bornForward.z, 0, _bornForward.x) * offset + _myTransform.position;
        Vector3 right = new Vector3(_bornForward.z, 0, -_bornForward.x) * offset + _myTransform.position;
        Vector3 corner1 = _bornForward * offset + left;
        Vector3 corner2 = _bornForward * offset + right;

        return WSTools.IsInRect(p, left, right, corner2, corner1);
    }

    /// <summary>
    /// Tests the general's position against a square centered on the born position with half-side
    /// offset. For turning routes the offset is the straight part plus the forward share of the
    /// turn: 10 + cos(60°)·20 = 20, giving a 40 by 40 square.
    /// </summary>
    public bool IsInBornRect()
    {
        float offset = _armyInfo._pathForwardLength;
        if (_navigationType == TeamType.normal || _navigationType == TeamType.advancedPike || _navigationType == TeamType.advancedArcher || _navigationType == TeamType.frontAttack)
        {
            if (_navigationType == TeamType.normal)
            {
                offset = _armyInfo._pathNormalLength;
            }
        }
        else
        {
            offset = _armyInfo._pathLengthBeforeTurn + Mathf.Cos(_armyInfo._pathTurnAngle * Mathf.PI / 180) * _armyInfo._pathTurnLength;
        }
        Vector3 left = new Vector3(-_bornForward.z, 0, _bornForward.x) * offset + _bornPosition;
        Vector3 right = new Vector3(_bornForward.z, 0, -_bornForward.x) * offset + _bornPosition;
        Vector3 corner1 = _bornForward * offset + left;
        Vector3 corner2 = _bornForward * offset + right;
        Vector3 corner3 = left - _bornForward * offset;
        Vector3 corner4 = right - _bornForward * offset;
        bool ret = WSTools.IsInRect(_myTransform.position, corner1, corner3, corner4, corner2);
        return ret;
    }

 

    /// <summary>
    /// A dirty slot keeps its _source, and GetEmptyOrDirtyAttackDirections collects only slots
    /// whose _source is null, so a dirty slot is not offered again.
    /// </summary>
    public void MarkAttackDirectionAsDirty(Transform source)
    {
        foreach (AttackDirectionPos p in _attackDirectionPosList)
        {
            if (p._source == source)
            {
                p._isDirty = true;
            }
        }
    }
    /// <summary>
    /// Returns the slot already held by source; otherwise claims the free slot nearest to source.
    /// When all eight slots are taken it returns the target general's position, or zero without a
    /// target.
    /// </summary>
    public Vector3 GetAttackDirection(Transform source)
    {
        foreach (AttackDirectionPos p in _attackDirectionPosList)
        {
            if (p._source != null && p._source == source && p._isDirty == false)
            {
                return p._offset;
            }
        }

        List<AttackDirectionPos> emptyPoss = GetEmptyOrDirtyAttackDirections(source);
        if (emptyPoss != null && emptyPoss.Count > 0)
        {
            AttackDirectionPos t = GetNearestAttackDirectionPosition(source, emptyPoss);
            t._source = source;
            t._isDirty = false;
            return t._offset;
        }

        if (_targetGeneral != null)
        {
            return _targetGeneral.MyTransform.position;
        }
        return Vector3.zero;
    }

    List<AttackDirectionPos> GetEmptyOrDirtyAttackDirections(Transform source)
    {
        List<AttackDirectionPos> ret = new List<AttackDirectionPos>();
        foreach (AttackDirectionPos p in _attackDirectionPosList)
        {
            if (p._source == null)
                ret.Add(p);
        }
        return ret;
    }

    /// <summary>
    /// Starts with the first candidate and replaces it whenever the comparison says another one is
    /// closer to the source.
    /// </summary>
    AttackDirectionPos GetNearestAttackDirectionPosition(Transform source, List<AttackDirectionPos> posList)
    {
        AttackDirectionPos nearest = null;
        if (posList != null && posList.Count != 0)
        {
            nearest = posList[0];
            foreach (AttackDirectionPos a in posList)
            {
                if (a == nearest)
                {
                    continue;
                }
                if (CompareAttackDirectionPos(a, nearest, source.position, _myTransform.position) > 0)
                {
                    nearest = a;
                }
            }
        }
        return nearest;
    }
    /// <summary>
    /// Returns 1 when slot a, placed around myPosTo, is nearer to the source in XZ than b, -1 when
    /// it is farther and 0 on a tie. With the source at (3,0,0) and this general at the origin,
    /// slot (1,0,0) against (-1,0,0) gives 4 against 16, so 1.
    /// </summary>
    public int CompareAttackDirectionPos(AttackDirectionPos a, AttackDirectionPos b, Vector3 sourcePos, Vector3 myPosTo)
    {
        if (a == null && b != null)
        {
            return 1;
        }
        else if (b == null && a != null)
        {
            return -1;
        }
        else
        {
            Vector2 source = new Vector2(sourcePos.x, sourcePos.z);
            Vector3 posA = a._offset + myPosTo;
            Vector2 tempA = new Vector2(posA.x, posA.z);
            float disA = (tempA - source).SqrMagnitude();

            Vector3 posB = b._offset + myPosTo;
            Vector2 tempB = new Vector2(posB.x, posB.z);
            float disB = (tempB - source).SqrMagnitude();
            if (disA > disB)
            {
                return -1;
            }
            else if (disA < disB)
            {
                return 1;
            }
        }
        return 0;
    }
    #endregion
    public void PlaySkill(float scaleTime, BattleManageBase.OnDelegateWithGeneralManage delFinish)
    {
        StartCoroutine(PlaySkillCoroutine(scaleTime, delFinish));
    }

    /// <summary>
    /// Skill timeline: stop and idle, then on the next frame outline the model and scale it to 1.5
    /// over scaleTime while the skill sound and clip play. After scaleTime the skill flag clears
    /// and delFinish runs; then it waits for the rest of the clip (a 3 s clip with scaleTime 0.5
    /// waits 2.5 s) before restoring the material and scale. The animator is read without a null
    /// check.
    /// </summary>
    IEnumerator PlaySkillCoroutine(float scaleTime,BattleManageBase.OnDelegateWithGeneralManage delFinish)
    {
        float aniSpeed = 1;
        _actionMove.Stop();
        PlayAniClip("idle", _actionSpeed,true);
        SetEffectJiantou(false);
        yield return null;
        ChangeOutline(false,0);
        StartAnimScale(scaleTime, 1.5f);
        SoundManage.PlaySound((AudioClip)_audioSkill);
        PlayAniClip("skill", aniSpeed,true);
        yield return new WaitForSeconds(scaleTime);
        _isPlayingSkill = false;
        if (delFinish != null)
        {
            delFinish(this);
        }
        
        AnimatorStateInfo info = _animator.GetCurrentAnimatorStateInfo(0);
        yield return new WaitForSeconds(info.length / aniSpeed - scaleTime);
        
        ResetSkinShader();
        
        StartAnimScale(scaleTime, 1.0f);
        yield break;
        
    }

    public void PlayComboPreAnim(float scaleTime)
    {
        StartCoroutine(PlayComboPreAnimContinue(scaleTime));
    }

    /// <summary>
    /// Same outline-and-grow sequence as the skill but without the skill clip or callback, holding
    /// for scaleTime plus one second.
    /// </summary>
    public IEnumerator PlayComboPreAnimContinue(float scaleTime)
    {
        float aniSpeed = 1;
        _actionMove.Stop();
        PlayAniClip("idle", _actionSpeed,true);
        SetEffectJiantou(false);
        yield return null;
        ChangeOutline(false, 0);
        StartAnimScale(scaleTime, 1.5f);
        yield return new WaitForSeconds(scaleTime + 1.0f);
        ResetSkinShader();

        StartAnimScale(scaleTime, 1.0f);
    }
    /// <summary>
    /// Tweens the model's local scale with iTween, starting at once.
    /// </summary>
    public void StartAnimScale(float time = 0.5f, float scale = 1.5f)
    {
        Hashtable args = new Hashtable();
        args.Add("time", time);
        args.Add("scale", Vector3.one * scale);
        args.Add("delay", 0f);
        args.Add("islocal", true);
        args.Add("easytype", iTween.EaseType.easeOutQuad);
        iTween.ScaleTo(_generalModel, args);
    }

    /// <summary>
    /// Speed applies to the whole animator. Run and idle only flip the isRun flag, whatever
    /// immediate says; other clips jump at once or crossfade over 0.2.
    /// </summary>
    void PlayAniClip(string clipName, float speed,bool immediate = false)
    {
        if (_animator == null)
        {
            return;
        }
        _animator.speed = speed;
        if (clipName == "run")
        {
            _animator.SetBool("isRun", true);
        }
        else if (clipName == "idle")
        {
            _animator.SetBool("isRun", false);
        }
        else if (immediate)
        {
            _animator.Play(clipName);
        }
        else 
        {
            _animator.CrossFade(clipName,0.2f);
        }
    }

    void StopAniClip(string clipName)
    {
        IDLE();
    }

    /// <summary>
    /// Starts an attack animation at most once per second, and only when the target holds pending
    /// damage from this general, so attacks show only damage that has already been queued. It also
    /// waits until no attack, run or hit clip is playing or about to play. Attack1 and attack2 each
    /// have a one-in-two chance, and the damage itself lands when the clip's event calls
    /// ReleaseAttackDropHp on the target.
    /// </summary>
    void Attack()
    {
        if (_isPlayingSkill || _status == GeneralStatus.GENERAL_STATUS_DIE)
        {
            return;
        }
        if ((_lastGeneralAttackTime + 1) >= Time.realtimeSinceStartup)
        {
            return;
        }
        if(_targetGeneral == null || _targetGeneral.GetAttackDropHp(_battleUnitId)==null)
        {
	        return;
        }
        AnimatorStateInfo info = _animator.GetCurrentAnimatorStateInfo(0); 
        AnimatorStateInfo info1 = _animator.GetNextAnimatorStateInfo(0);

        if (!info.IsName("attack1") && !info.IsName("attack2")
            && !info.IsName("run")
            && !info1.IsName("attack1") && !info1.IsName("attack2")
            && !info.IsName("beAttack") && !info1.IsName("beAttack"))
        {
            _lastGeneralAttackTime = Time.realtimeSinceStartup;
            int type = UnityEngine.Random.Range(0, 2);
            string clipName = string.Empty;
            if (type == 0)
            {
                clipName = "attack1";
                PlaySound(GSoundType.ARMY_SOUND_ATTACK_1);
            }
            else 
            {
                clipName = "attack2";
                PlaySound(GSoundType.ARMY_SOUND_ATTACK_2);
            }

            PlayAniClip(clipName,_actionSpeed);
            if (_targetGeneral != null)
            {
                _myTransform.LookAt(_targetGeneral.transform);
            }
            foreach (ArmyManage army in _armyList)
            {
                army.ArmyAttack();
            }
        }
        
    }
    #region attack and beAttack
    /// <summary>
    /// A positive delay defers both effect and reaction; zero or less runs them at once.
    /// </summary>
    public void PlayBeAttackDelay(string effectPath, float delay, string soundPath)
    {
        if (delay > 0)
        {
            StartCoroutine(PlayBeAttack(effectPath, delay, soundPath));
        }
        else
        {
            BeAttack(effectPath, soundPath);
        }
    }

    IEnumerator PlayBeAttack(string effectPath, float delay, string soundPath)
    {
        yield return new WaitForSeconds(delay);
        BeAttack(effectPath, soundPath);
    }

    /// <summary>
    /// The hit effect always plays; the flinch does not during a skill, death or freeze, or while a
    /// hit, run or skill clip plays. While attacking it flinches only when Random.Range(0,5)
    /// returns 0, one chance in five. The hit sound plays only with the flinch.
    /// </summary>
    public void BeAttack(string effectPath, string soundPath)
    {
        if (!string.IsNullOrEmpty(effectPath))
        {
            PlayTheEffect(effectPath);
        }

        if (_isPlayingSkill || _status == GeneralStatus.GENERAL_STATUS_DIE || _isFreeze)
        {
            return;
        }
        AnimatorStateInfo info = _animator.GetCurrentAnimatorStateInfo(0);
        AnimatorStateInfo info1 = _animator.GetNextAnimatorStateInfo(0);
        if (!info.IsName("beAttack") && !info1.IsName("beAttack") && !info.IsName("run") && !info.IsName("skill"))
        {
            bool beAttack = true;
            if (info.IsName("attack1") || info.IsName("attack2") || info1.IsName("attack1") || info1.IsName("attack2"))
            {
                int type = UnityEngine.Random.Range(0, 5);
                if (type < 1)
                {
                    beAttack = true;
                }
                else
                {
                    beAttack = false;
                }
            }
            if (beAttack)
            {
                PlayAniClip("beAttack",_actionSpeed);
                foreach (ArmyManage army in _armyList)
                {
                    army.MainBeAttack();
                }
                PlayAudio(soundPath);
            }
        }

    }

    /// <summary>
    /// QIANG launches the target's soldiers and flashes the target red, GONG outlines this general
    /// for one second and fires a volley from every soldier, and QI knocks the target's soldiers
    /// back with the same red flash.
    /// </summary>
    void PlayArmyEffect()
    {
        switch (_armyType)
        {
            case ArmyType.ARMY_TYPE_QIANG:
                if (_targetGeneral != null)
                {
                    _targetGeneral.HitFly(_myTransform.rotation,true);
                    _targetGeneral.ChangeSkinColor(true,1f,Color.red,true);
                }
                break;
            case ArmyType.ARMY_TYPE_GONG:
                ChangeOutline(true,1);
                ShootMultipleArrows();
                break;
            case ArmyType.ARMY_TYPE_QI:
                if (_targetGeneral != null)
                {
                    _targetGeneral.HitBack(_myTransform.rotation,true);
                    _targetGeneral.ChangeSkinColor(true, 1f, Color.red, true);
                }
                break;
        }
    }

    public void ShootMultipleArrows()
    {
        foreach (ArmyManage army in _armyList)
        {
            army.ShootMultipleArrows();
        }
    }

    // 击飞
    public void HitFly(Quaternion attackerRotation,bool hasAttacker = true)
    {
        if (_status == GeneralStatus.GENERAL_STATUS_DIE || _isPause)
        {
            return;
        }
        foreach (ArmyManage army in _armyList)
        {
            // Each soldier gets its own random turn of 180–360 degrees about y on top of the
            // attacker's rotation, so they scatter in different directions.
            float off = UnityEngine.Random.Range(180f, 360f);
            Quaternion q = attackerRotation * Quaternion.Euler(0, off, 0);
            army.PlayHitFly(q,hasAttacker);
        }
    }

    // 击退
    public void HitBack(Quaternion attackerRotation, bool hasAttacker = true)
    {
        if (_status == GeneralStatus.GENERAL_STATUS_DIE || _isPause)
        {
            return;
        }
        if (_armyList.Count <= 0)
        {
            return;
        }
        foreach (ArmyManage army in _armyList)
        {
            float off = UnityEngine.Random.Range(180f, 360f);
            Quaternion q = attackerRotation * Quaternion.Euler(0, off, 0);
            army.PlayHitBack(q,hasAttacker);
        }
    }

    public void HitUp()
    {
        if (_status == GeneralStatus.GENERAL_STATUS_DIE || _isPause)
        {
            return;
        }
        foreach (ArmyManage army in _armyList)
        {

            army.PlayHitUp();
        }
    }
    #endregion

    public void PlayHitBackDelay(float time, Quaternion quat,bool hasAttacker = true)
    {
        StartCoroutine(PlayHitBack(time, quat, hasAttacker));
    }

    IEnumerator PlayHitBack(float time, Quaternion quat,bool hasAttacker = true)
    {
        yield return new WaitForSeconds(time);
        HitBack(quat, hasAttacker);
    }

    public void PlayHitFlyDelay(float time, Quaternion quat, bool hasAttacker = true)
    {
        StartCoroutine(PlayHitFly(time, quat, hasAttacker));
    }
    IEnumerator PlayHitFly(float time, Quaternion quat, bool hasAttacker = true)
    {
        yield return new WaitForSeconds(time);
        HitFly(quat, hasAttacker);
    }

    public void PlayHitUpDelay(float time)
    {
        StartCoroutine(PlayHitUp(time));
    }

    IEnumerator PlayHitUp(float time)
    {
        yield return new WaitForSeconds(time);
        HitUp();
    }

    #region AttackDrop
    /// <summary>
    /// Adds to the attacker's existing entry: -30 then -20 gives -50, the talent id is replaced by
    /// the latest one and the first timestamp is kept. An unknown attacker gets a new entry.
    /// </summary>
    public void AddAttackDropHp(long attackerId, int dropHp, int talentId)
    {
        bool contain = false;
        foreach (AttackDropHp info in _beAttackDropHpList)
        {
            if (attackerId == info._attackerId)
            {
                contain = true;
                info._dropHp += dropHp;
                info._talentId = talentId;
            }
        }
        if (!contain)
        {
            AttackDropHp info = new AttackDropHp();
            info._attackerId = attackerId;
            info._dropHp = dropHp;
            info._time = Time.realtimeSinceStartup;
            info._talentId = talentId;
            _beAttackDropHpList.Add(info);
        }
    }

    public AttackDropHp GetAttackDropHp(long attackerId)
    {
        foreach (AttackDropHp info in _beAttackDropHpList)
        {
            if (info._attackerId == attackerId)
            {
                return info;
            }
        }
        return null;
    }


    /// <summary>
    /// The entry is removed at once even when its display is delayed, so a second release in the
    /// same attack finds nothing; the HP change itself happens when the delay ends.
    /// </summary>
    public void ReleaseAttackDropHp(long attackerId, float delay)
    {
        AttackDropHp info = GetAttackDropHp(attackerId);
        if (info != null)
        {
            if (delay > 0)
            {
                StartCoroutine(PlayAttackDropHp(info, delay));
            }
            else
            {
                PlayAttackDropHpBase(info);
            }
            _beAttackDropHpList.Remove(info);
        }
    }

    IEnumerator PlayAttackDropHp(AttackDropHp info, float delay)
    {
        yield return new WaitForSeconds(delay);
        PlayAttackDropHpBase(info);
    }

    /// <summary>
    /// A zero entry shows the immune text unless the talent is a HitOffset action; a non-zero entry
    /// shows the number and adds it to HP, so negative values do damage.
    /// </summary>
    void PlayAttackDropHpBase(AttackDropHp info)
    {
        if (info._dropHp == 0)
        {
            WSTalentActionType type = Game.getGame()._wsTalentInfoContainer.GetTalentType(info._talentId);
            if (type != WSTalentActionType.HitOffset)
            {
                PlayNumberEffect(BuffType.attackBuff, info._dropHp, string.Empty);
            }
        }
        else
        {
            PlayNumberEffect(BuffType.attackBuff, info._dropHp, string.Empty);
            SetHp(_curHP + info._dropHp);
        }
    }


    /// <summary>
    /// Used by the death sequence to show and remove all remaining HP at once.
    /// </summary>
    void PlayAttackDropHp(int dropHp)
    {
        PlayNumberEffect(BuffType.attackBuff, dropHp, string.Empty);
        SetHp(_curHP + dropHp);
    }

    void UpdateAttackDropHp()
    {
    }
    #endregion
    #region material
    /// <summary>
    /// Switches the skin to the color material; soldiers are recolored only when the general was
    /// not already on it. Blink sets the shader's _sliderValue to 0.1 and otherwise 0. A pending
    /// reset is cancelled before a new one is scheduled, so the latest duration wins. The materials
    /// are this general's own instances, so other generals are unaffected.
    /// </summary>
    public void ChangeSkinColor(bool autoReset, float t, Color c,bool blink = false)
    {
        if (_skinRender == null)
        {
            return;
        }
        if(_skinRender.sharedMaterial != _colorMaterial)
        {
            _skinRender.sharedMaterial = _outlineMaterial;
            foreach(ArmyManage manage in _armyList)
            {
                manage.ChangeSkinColor(c,blink);
            }
        }
        _skinRender.sharedMaterial = _colorMaterial;
        
        _skinRender.sharedMaterial.SetColor("_Color", c);
        if (blink)
        {
            _skinRender.sharedMaterial.SetFloat("_sliderValue", 0.1f);
        }
        else
        {
            _skinRender.sharedMaterial.SetFloat("_sliderValue", 0);
        }
        if (autoReset && t > 0f)
        {
            CancelInvoke("ResetSkinShader");
            Invoke("ResetSkinShader", t);
        }
    }

    /// <summary>
    /// Switches to the white outline with _sliderValue 1, telling soldiers only on the first
    /// switch; the optional reset works as in ChangeSkinColor.
    /// </summary>
    public void ChangeOutline(bool autoReset = false,float t = 0)
    {
        if(_skinRender == null)
        {
            return;
        }
        if (_skinRender.sharedMaterial != _outlineMaterial)
        {
            _skinRender.sharedMaterial = _outlineMaterial;
            _skinRender.sharedMaterial.SetColor("_Color", Color.white);

            _skinRender.sharedMaterial.SetFloat("_sliderValue",1f);

            foreach (ArmyManage manage in _armyList)
            {
                manage.ChangeOutline();
            }
        }
        if(autoReset && t > 0f)
        {
            CancelInvoke("ResetSkinShader");
            Invoke("ResetSkinShader", t);
        }
    }

    /// <summary>
    /// Restores the original skin on the general and every soldier; also called by name through
    /// Invoke.
    /// </summary>
    public void ResetSkinShader()
    {
        if (_skinRender != null)
        {
            _skinRender.sharedMaterial = _originalSkinMaterial;
        }
        foreach (ArmyManage manage in _armyList)
        {
            manage.ResetSkinShader();
        }
    }

    /// <summary>
    /// Needs the title bar to exist; its parent gets the layer too, but only that object, not its
    /// other children.
    /// </summary>
    public void SetTeamLayer(int layer)
    {
        NGUITools.SetLayer(_generalModel, layer);
        NGUITools.SetLayer(_headTitleBar.gameObject, layer);
        _headTitleBar.transform.parent.gameObject.layer = layer;
        foreach (ArmyManage army in _armyList)
        {
            NGUITools.SetLayer(army.gameObject, layer);
        }
    }
    #endregion

    public void PlaySound(GSoundType soundType)
    {
        if (soundType == GSoundType.ARMY_SOUND_ATTACK_1)
        {
        }
        else if (soundType == GSoundType.ARMY_SOUND_ATTACK_2)
        {
        }
        else if (soundType == GSoundType.ARMY_SOUND_DIE)
        {
            SoundManage.PlaySound((AudioClip)_audioDie, 0.5f);
        }
        else if (soundType == GSoundType.ARMY_SOUND_RUN)
        {
            SoundManage.PlayAudioSource(_audioSource);
        }
    }
    /// <summary>
    /// Chooses run and death clips by army type and the general's gender; other army types get
    /// empty paths. The run clip loops on an added AudioSource at volume 0.6 with linear rolloff,
    /// started by PlaySound(RUN) and paused by IDLE.
    /// </summary>
    public void InitAudioSource()
    {
        string runPath = string.Empty;
        string diePath = string.Empty;
        switch (_armyType)
        {
            case ArmyType.ARMY_TYPE_GONG:
                {
                    runPath = "/package_Sound_battle/M_War_Run1";
                    if (GeneralInfoBase._gender == GeneralGender.MALE)
                    {
                        diePath = "/package_Sound_battle/M_Attack_m_Dead1";
                    }
                    else
                    {
                        diePath = "/package_Sound_battle/M_Attack_f_Dead1";
                    }
                } break;
            case ArmyType.ARMY_TYPE_QIANG:
                {
                    runPath = "/package_Sound_battle/M_War_Run1";
                    if (GeneralInfoBase._gender == GeneralGender.MALE)
                    {
                        diePath = "/package_Sound_battle/M_Attack_m_Dead2";
                    }
                    else
                    {
                        diePath = "/package_Sound_battle/M_Attack_f_Dead2";
                    }
                } break;
            case ArmyType.ARMY_TYPE_QI:
                {
                    runPath = "/package_Sound_battle/M_War_Run2";
                    if (GeneralInfoBase._gender == GeneralGender.MALE)
                    {
                        diePath = "/package_Sound_battle/M_Attack_m_Dead2";
                    }
                    else
                    {
                        diePath = "/package_Sound_battle/M_Attack_f_Dead2";
                    }
                }
                break;
        }
        _audioRun = (AudioClip)PGResouceManage.Instance.InstantiateRes(runPath, ".mp3", typeof(AudioClip), true);
        _audioDie = (AudioClip)PGResouceManage.Instance.InstantiateRes(diePath, ".mp3", typeof(AudioClip), true);

        _audioSource = gameObject.AddComponent<AudioSource>();
        _audioSource.playOnAwake = false;
        _audioSource.loop = true;
        _audioSource.clip = (AudioClip)_audioRun;
        _audioSource.volume = 0.6f;
        _audioSource.rolloffMode = AudioRolloffMode.Linear;
    }

    /// <summary>
    /// Plays a one-shot clip and releases it once its length has passed; an empty path does
    /// nothing.
    /// </summary>
    protected void PlayAudio(string path)
    {
        if(string.IsNullOrEmpty(path))
        {
            return;
        }
        UnityEngine.Object obj = PGResouceManage.Instance.InstantiateRes(path, ".mp3", typeof(AudioClip), true);
        AudioClip clip = (AudioClip)obj;
        SoundManage.PlaySound(clip);
        PGResouceManage.Instance.DestroyRes(obj, clip.length);
    }

    /// <summary>
    /// Only calls Init on the skill circle with the new radius and color; HideSkillCircle turns it
    /// off.
    /// </summary>
    public void ShowSkillCircle(float radius,Color color)
    {
        _areaCircleSkill.Init(radius, color,false);
    }
    public void HideSkillCircle()
    {
        _areaCircleSkill.Enabled(false);
    }
    public bool IsSkillCircleShow()
    {
        return _areaCircleSkill.IsVisible();
    }
    public void ShowHeadSign()
    {
        if (_headSign != null)
        {
            _headSign.SetActive(true);
        }
    }

    public void HideHeadSign()
    {
        if (_headSign != null)
        {
            _headSign.SetActive(false);
        }
    }

    /// <summary>
    /// Both enemy types, AI and real, count as enemies.
    /// </summary>
    bool isEnemy()
    {
        if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_AI ||
            _battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL)
        {
            return true;
        }
        return false;
    }
}
