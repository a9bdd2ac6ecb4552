/*
 * Controls one player avatar in the RPG scene, either the local role or another player. Init sets
 * up a CharacterController and an ActionMove. The local role loads its model at once. Other
 * players get a visibility probe after a frame delay and load their model the first time
 * SetShowModel(true) is called. LoadModel replaces any previous model, attaches a name title and,
 * at game quality 2, adds arm effects. Navigation plans a route through waypoints over the NavMesh
 * and hands it to ActionMove, whose finish callback sets the status back to idle. IsChange and
 * ResetChange track status and facing for movement sync.
 */
using UnityEngine;
using System.Collections;
using Games.GlobalDefine;
using ixteTro;
using System.Collections.Generic;

/// <summary>
/// Snapshot of status, facing and position, taken by ResetChange and compared by IsChange.
/// </summary>
public class RPGPlayerStateInfo
{
	public RPGPlayerStatus _status;
	public Vector3 _direction;
	public Vector3 _positon;
}

public class RPGPlayerMoveInfo
{
	public Tag _direction;
	public Tag _positon;
	public long _timestamp;
}

public class RPGPlayerManage : MonoBehaviour {
	OfficerQualityLevel _modelQuality = OfficerQualityLevel.NORMAL;
    ActionMove _actionMove;
	private Animation _animation;
	private Animator _animator;
	private GameObject _realPlayer;
	private long _playerId;
	private bool _isShowModel = false;
	private GameObject _tilteParent;
	public PlayerTitle _playerTitle;
	public Transform _myTransform;
	private Vector3 _lastMovePosition;

	public long PlayerId
	{
		get {return _playerId ;}
	}

	public bool IsShowModel
	{
		get{return _isShowModel;}
	}

	private Transform MyTransform
	{
		get{return _myTransform;}
	}

	public Vector3 LastMovePosition
	{
		get{return _lastMovePosition;}
		set{_lastMovePosition = value;}
	}

	public RPGPlayerStatus Satus
	{
		get{return _status;}
	}

	public RPGPlayerStateInfo _lastPlayerStateInfo = new RPGPlayerStateInfo();
	private string _modelPath;
	private RPGPlayerStatus _status;
	private CharacterController _characterController;
	public GameObject _generalModel;
	private GameObject _effectQualityLeft;
	private GameObject _effectQualityRight;

	private bool _isRun=false;
	/// <summary>
	/// Position at the previous handled controller hit, used to judge whether the avatar has
	/// stalled.
	/// </summary>
	private Vector3 _lastPlyaerPosition = Vector3.zero;
	private OtherRoleMoveInfo _roleInfo = null;
	private RoleCardInfo _roleCardInfo = null;
	private bool _isLoadModel = false;
	/// <summary>
	/// Real-time seconds of the last facing check in IsChange, limiting those checks to one per
	/// second.
	/// </summary>
	private float _lastPlayerPosTime = 0f;
	/// <summary>
	/// Real-time seconds of the last handled collision, limiting hit handling to one per second.
	/// </summary>
	private float _lastHitTime = 0f;
	private bool _isStuck = false;
	/// <summary>
	/// Candidate waypoints for FindFastPoint, taken from CameraLimitSum in Start.
	/// </summary>
	private List<Vector3> _lTagPos = new List<Vector3>();
	public OtherRoleMoveInfo RoleInfo
	{
		get { return _roleInfo; }
	}

	public void init(OtherRoleMoveInfo info, GameObject titleParent, int framCount)
	{
		_roleInfo = info;
		_roleCardInfo = info.role;

		var officer = Game.getGame()._wsGeneralInfoContainer.GetPrototype(info.role.roleIcon);
		// The model path comes from the general prototype keyed by the role's icon.
		Init(info.role, officer._model, info.role.roleModelQuality , titleParent, framCount);
	}

	public void Init(RoleCardInfo info, string modelPath, OfficerQualityLevel qLevel , GameObject titleParent , int framCount)
	{
		_playerId = info.roleId;
		_roleCardInfo = info;
		 _modelPath = modelPath;
		_modelQuality = qLevel;
		_tilteParent = titleParent;
		_myTransform = gameObject.transform;
		_actionMove = gameObject.GetComponent<ActionMove>();
		if (_characterController == null)
		{
			_characterController = gameObject.AddComponent<CharacterController>();
			// A capsule 3.4 tall whose center sits at half its height, so its bottom rests at the
			// transform origin.
			_characterController.radius = 0.8f;
			_characterController.height = 3.4f;
			_characterController.center = new Vector3(0, 3.4f / 2, 0);
		}
		if (null == _actionMove)
		{
			_actionMove = gameObject.AddComponent<ActionMove>();
		}
		_actionMove.Init(gameObject.transform, _characterController);
		_status = RPGPlayerStatus.RPGPLAYER_STATUS_IDLE;
		StartCoroutine(DelayedFram(framCount));
		// Only the local role loads its model here; other avatars wait for SetShowModel(true).
		if(info.roleId == Game.getGame()._roleID)
		{
			StartCoroutine(LoadModel());
		}
    }

	void Start()
	{
		_lTagPos = CameraLimitSum._Instance._lSearchPos;
	}

	/// <summary>
	/// Waits count frames before adding the visibility probe, and adds it only for other players.
	/// </summary>
	IEnumerator DelayedFram(int count)
	{
		int i = 0;
		while (i < count)
		{
			yield return null;
			++i;
		}

		if(_playerId != Game.getGame()._roleID)
		{
			AddMesh();
		}
		
	}

	IEnumerator LoadModel()
	{
		var refRes = new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, _modelPath, ".prefab", typeof(GameObject), true));
		_realPlayer = refRes.Obj as GameObject;

		// Destroys the previous model so repeated loads leave just one instance.
		if (_generalModel != null)
		{
			GameObject.Destroy(_generalModel);
		}
		_generalModel = _realPlayer;
		_realPlayer.transform.parent = gameObject.transform;
		_realPlayer.transform.localPosition = Vector3.zero;
		// Avatars are shown at 0.6 of the prefab's scale.
		_realPlayer.transform.localScale = Vector3.one * 0.6f;
		_realPlayer.transform.localRotation = Quaternion.identity;
		_animator = _generalModel.GetComponentInChildren<Animator>();
		NGUITools.SetLayer(_realPlayer, 31);
		var roleNodeMag = _realPlayer.GetComponentInChildren<RoleNodeManage>();
		if (roleNodeMag != null)
		{
			if (_playerTitle == null)
			{
				var nameTitle = PGResouceManage.Instance.InstantiateRes("/package_UI/3D/PlayerTitle", ".prefab", typeof(GameObject), true) as GameObject;
				nameTitle.transform.parent = _tilteParent.transform;
				NGUITools.SetLayer(nameTitle, _tilteParent.layer);
				PlayerTitle pt = nameTitle.GetComponent<PlayerTitle>();
				_playerTitle = pt;
			}
			// The local role gets a green label and the player's current title id. Others use the
			// title id from their move info.
			if(_playerId == Game.getGame()._roleID)
			{
				_playerTitle._label.color = Color.green;
				_playerTitle.UpdateInfo(_roleCardInfo, roleNodeMag._head.gameObject, Game.getGame()._playerInfo._playerTitleMG._curTitleID, true);
			}
			else
			{
				_playerTitle.UpdateInfo(_roleCardInfo, roleNodeMag._head.gameObject, _roleInfo.roleTitleId, false);
			}

		}
		else
		{
			Debug.LogError("find scrpit RoleNodeManage fail !");
		}
		
		// Waits one frame before the quality effects and InitFinish.
		yield return null;
		if (Global.CurGameQuality == 2)
		{
			InitQualityEffect();
		}

		InitFinish();
	}

	private void AddMesh()
	{
		GameObject go = NGUITools.AddChild(gameObject.transform.gameObject);
		go.name = "Mesh";
		go.AddComponent<MeshRenderer>();
		go.AddComponent<AutoShow>();
		go.layer = 31;
		go.GetComponent<AutoShow>().Init(new AutoShow.Delegate(AutoShowCallBack));
	}

	private void AutoShowCallBack(bool bShow)
	{

		// The local role is never reported to CameraLimitSum.
		if(_playerId != Game.getGame()._roleID)
		{
			CameraLimitSum._Instance.CameraShowPlayer(bShow, this);
		}
	}

	public void InitFinish()
	{
		if (_animator == null)
		{
			return;
		}
		// Animation speed scales with the configured move speed; a speed of 6 gives 0.5.
		_animator.speed = Game.getGame()._config._RPGPlayerMoveSpeed / 12f;
		if (_animator == null)
		{
			Debug.LogError("player animator null");
		}
		// Syncs the run flag with ActionMove, in case a move started while the model was loading.
		if (_actionMove.Running)
		{
			_animator.SetBool("isRun", true);
			_isRun=true;
		}
		else
		{
			_animator.SetBool("isRun", false);
			_isRun=false;
		}
	}

	public void Navigation(Vector3 target)
	{
		FindFastPoint(target);
	}

    #region 自寻路

    /// <summary>
    /// Picks the waypoint nearest the avatar (minP) and the one nearest the target (minPTar). It
    /// asks the NavMesh for a path from here to minPTar, or failing that from minP to minPTar, then
    /// appends the target. A minimum of 0 counts as unset, so the first waypoint seeds both
    /// minimums.
    /// </summary>
    private void FindFastPoint(Vector3 target)
    {
        List<Vector3> path = new List<Vector3>();

        NavMeshPath p = new NavMeshPath();
        //计算到每个点的距离
        float dis = 0;
        float mindis = 0;
        Vector3 minP = Vector3.zero;

        //计算目标点到每个点的距离
        float disTar = 0;
        float mindisTar = 0;
        Vector3 minPTar = Vector3.zero;

        for (int i = 0; i < _lTagPos.Count; i++)
        {
            dis = Vector3.Distance(transform.position, _lTagPos[i]);
            disTar = Vector3.Distance(target, _lTagPos[i]);

            if (mindis == 0)
            {
                mindis = dis;
                minP = _lTagPos[i];

                mindisTar = disTar;
                minPTar = _lTagPos[i];
            }
            else
            {
                //min curent point
                if (mindis > dis)
                {
                    mindis = dis;
                    minP = _lTagPos[i];
                }

                //min target point
                if (mindisTar > disTar)
                {
                    mindisTar = disTar;
                    minPTar = _lTagPos[i];
                }
            }
        }

        // A zero vector means no waypoint was chosen, as happens with an empty list. The path then
        // stays empty unless the check below replaces it.
        if (minP == Vector3.zero || minPTar == Vector3.zero)
        {
            Debuger.Log("FindFastPoint 自寻路有问题！");
        }
        else
        {

            // Area mask 255 admits NavMesh areas 0 to 7.
            NavMesh.CalculatePath(transform.position, minPTar, 255, p);
            if (p.corners.Length > 0)
            {
                path.AddRange(p.corners);
                path.Add(target);
            }
            else
            {
                //计算最近点到目标点之间的寻路
                NavMesh.CalculatePath(minP, minPTar, 255, p);
                if (p.corners.Length > 0)
                {
                    path.Add(transform.position);
                    path.AddRange(p.corners);
                    path.Add(target);
                }
            }

        }

        float dis1 = Vector3.Distance(transform.position, minP);
        float dis2 = Vector3.Distance(minPTar, target);

        // Drops the waypoint route when the detour is longer than going straight. From (0,0,0) to
        // a target at (10,0,0), with minP 4 away and minPTar 8 from the target, 12 > 10, so the
        // path becomes just the start and the target.
        if (dis1 + dis2 > Vector3.Distance(transform.position, target))
        {
            path = new List<Vector3>();
            path.Add(transform.position);
            path.Add(target);
        }
        
        Move(path, Game.getGame()._config._RPGPlayerMoveSpeed);
    }
 

    #endregion

	/// <summary>
	/// Wraps a single point as a one-step path.
	/// </summary>
	public void Move(Vector3 target , float speed)
	{
		List<Vector3> path = new List<Vector3>();
		path.Add(target);
		Move(path, speed);
	}
	
	public void StopMove()
	{
		if (_actionMove != null)
		{
			_actionMove.Stop();
		}
	}

	/// <summary>
	/// Squared distance on the horizontal plane, ignoring y: (0,5,0) to (3,0,4) gives 25.
	/// </summary>
	public float SqrDistance(Vector3 target)
	{
		Vector2 my = new Vector2(_myTransform.position.x, _myTransform.position.z);
		Vector2 t = new Vector2(target.x, target.z);
		return (my - t).sqrMagnitude;
	}

	/// <summary>
	/// Reports a status change at once. Otherwise it checks facing at most once per real second,
	/// comparing only the x and z of forward against the ResetChange snapshot.
	/// </summary>
	public bool IsChange()
	{
		if (_lastPlayerStateInfo._status != _status)
		{
			return true;
		}
		if (_lastPlayerPosTime + 1f >= Time.realtimeSinceStartup)
		{
			return false;
		}
		_lastPlayerPosTime = Time.realtimeSinceStartup;
		Vector3 nowDir = _myTransform.forward;
		if (_lastPlayerStateInfo._direction.x != nowDir.x || _lastPlayerStateInfo._direction.z != nowDir.z)
		{
			return true;
		}
		return false;
	}

	public void ResetChange()
	{
		_lastPlayerStateInfo._status = _status;
		_lastPlayerStateInfo._direction = _myTransform.forward;
		_lastPlayerStateInfo._positon = _myTransform.position;
	}

	/// <summary>
	/// Runs at most once per second. A hit on the UIPK layer after moving less than 1 unit since
	/// the previous handled hit counts as stuck and sends one move-stop request. _isStuck blocks
	/// repeat requests until the next Move clears it.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (_lastHitTime + 1f > Time.realtimeSinceStartup)
		{
			return;
		}
		_lastHitTime = Time.realtimeSinceStartup;
		if (hit.collider.gameObject.layer == LayerMask.NameToLayer("UIPK"))
		{
			float distance = Vector3.Distance(_myTransform.position, _lastPlyaerPosition);
			if (distance < 1f)
			{
				if (_isStuck)
				{
					return;
				}
				_isStuck = true;
				Game.getGame()._rpgDelegate.SendRequestPlayerMove(CMD.CMD_ROLE_MOVE_STOP);
			}
		}
		_lastPlyaerPosition = _myTransform.position;
	}

	/// <summary>
	/// Clears the stuck flag, starts the run animation and marks the status as moving.
	/// GeneralMoveFinish reverses both when ActionMove reaches the end of the path.
	/// </summary>
	private void Move(List<Vector3> p, float speed)
	{
		_isStuck = false;
		if(_animator != null)
		{
			_animator.SetBool("isRun", true);
			_isRun=true;
		}
		if (_actionMove != null)
		{
			_status = RPGPlayerStatus.RPGPLAYER_STATUS_MOVE;
			_actionMove.Move(p, speed, GeneralMoveFinish, null);
		}
	}

	private void GeneralMoveFinish(Transform go)
	{
		if(_animator != null)
		{
			_animator.SetBool("isRun", false);
			_isRun=false;
		}
		_status = RPGPlayerStatus.RPGPLAYER_STATUS_IDLE;
	}

	public void UpdateTitle()
	{
		if (_playerTitle != null && Game.getGame()._playerInfo != null)
		{
			var player = Game.getGame()._playerInfo;
			RoleCardInfo info = new RoleCardInfo();
			info.roleId = player._roleId;
			info.roleLevel = player._level;
			info.roleName = player._nickName;
			info.vipLevel = player._VIP;
			_playerTitle.UpdateName(info);
		}
	}

	public void UpdateModel(string model, OfficerQualityLevel qLevel)
	{
		// Skips reloading when both the path and the quality are unchanged.
		if (_modelPath.CompareTo(model) == 0 && _modelQuality == qLevel)
		{
			return;
		}
		_modelPath = model;
		_modelQuality = qLevel;
		StartCoroutine(LoadModel());
	}

	public void Show(bool b)
	{
		NGUITools.SetActive(gameObject, b);
		if (_playerTitle != null)
		{
			_playerTitle.gameObject.SetActive(b);
			if (b)
			{
				_playerTitle.GetComponent<PlayerTitle>().UpdateTitle();
			}

		}
	}

	/// <summary>
	/// With no model, a true request starts a one-time load that calls back into this method once
	/// the model exists. With a model, it toggles the model and the title and reapplies the stored
	/// run flag.
	/// </summary>
	public void SetShowModel(bool bState)
	{
		if (_realPlayer == null)
		{
			if (bState && !_isLoadModel)
			{
				StartCoroutine(UpdateModel(bState));
			}
		}
		else
		{
			_isShowModel = bState;
			_realPlayer.SetActive(bState);
			if (bState && _animator != null)
			{
				_animator.SetBool("isRun", _isRun);
			}
			UpdateTitle(bState);
		}
	}

	IEnumerator UpdateModel(bool state)
	{
		// Set before loading so a second SetShowModel(true) cannot start another load.
		_isLoadModel = true;
		yield return StartCoroutine(LoadModel());
		UpdateTitle(state);
		SetShowModel(state);
	}

	private void UpdateTitle(bool state)
	{
		if (_playerTitle != null)
		{
			NGUITools.SetActive(_playerTitle.gameObject, state);
			if (state)
			{
				_playerTitle.GetComponent<PlayerTitle>().UpdateTitle();
			}
		}
	}

	/// <summary>
	/// Maps quality tiers to effect prefabs: the ZHEN tiers, the GUI tiers and SHEN each have one.
	/// Any other tier removes existing effects.
	/// </summary>
	private void InitQualityEffect()
	{
		if (_modelQuality == OfficerQualityLevel.ZHEN || _modelQuality == OfficerQualityLevel.ZHENONE || _modelQuality == OfficerQualityLevel.ZHENTWO)
		{
			StartCoroutine(UpdateQualityEffect("/package_Effect_jinjie/Prefabs/lanjinjie"));
		}
		else if ( _modelQuality == OfficerQualityLevel.GUI || _modelQuality == OfficerQualityLevel.GUIONE ||
				  _modelQuality == OfficerQualityLevel.GUITWO || _modelQuality == OfficerQualityLevel.GUITHREE)
		{
			StartCoroutine(UpdateQualityEffect("/package_Effect_jinjie/Prefabs/zijinjie"));
		}
		else if (_modelQuality == OfficerQualityLevel.SHEN )
		{
			StartCoroutine(UpdateQualityEffect("/package_Effect_jinjie/Prefabs/jinjinjie1"));
		}
		else
		{
			ReleaseQualityObj();
		}
	}

	/// <summary>
	/// Loads two copies of the effect and parents one to each arm follow node at zero offset. If a
	/// node is missing, that copy stays where it was instantiated.
	/// </summary>
	IEnumerator UpdateQualityEffect(string path)
	{
		ReleaseQualityObj();

		var refRes = new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, path, ".prefab", typeof(GameObject), true));
		_effectQualityLeft = refRes.Obj as GameObject;
		refRes = new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, path, ".prefab", typeof(GameObject), true));
		_effectQualityRight = refRes.Obj as GameObject;

		var roleNodeMag = _generalModel.GetComponentInChildren<RoleNodeManage>();
		if (_effectQualityLeft != null && _effectQualityRight != null && roleNodeMag != null)
		{
			var nodeLeft = roleNodeMag.GetRoleNode(RoleNodeType.ARM_L_FOLLOW);
			if (nodeLeft != null)
			{
				_effectQualityLeft.transform.parent = nodeLeft._tranform;
				_effectQualityLeft.transform.localPosition = Vector3.zero;
				_effectQualityLeft.transform.localScale = Vector3.one;
				_effectQualityLeft.transform.localEulerAngles = Vector3.zero;
			}
			var nodeRight = roleNodeMag.GetRoleNode(RoleNodeType.ARM_R_FOLLOW);
			if (nodeRight != null)
			{
				_effectQualityRight.transform.parent = nodeRight._tranform;
				_effectQualityRight.transform.localPosition = Vector3.zero;
				_effectQualityRight.transform.localScale = Vector3.one;
				_effectQualityRight.transform.localEulerAngles = Vector3.zero;
			}
		}
	}

	private void ReleaseQualityObj()
	{
		if (_effectQualityLeft != null)
		{
			PGResouceManage.Instance.DestroyRes(_effectQualityLeft, 0.0f);
		}
		if (_effectQualityRight != null)
		{
			PGResouceManage.Instance.DestroyRes(_effectQualityRight, 0.0f);
		}
	}

	/// <summary>
	/// Tears down the model, effects, title and this object. The title lives under the title
	/// parent, not under this object, so it is destroyed separately.
	/// </summary>
	public void Remove()
	{
		PGResouceManage.Instance.DestroyRes(_generalModel, 0.0f);
		ReleaseQualityObj();
		if (_playerTitle != null)
		{
			GameObject.Destroy(_playerTitle.gameObject);
		}
		GameObject.Destroy(gameObject);
	}
}
