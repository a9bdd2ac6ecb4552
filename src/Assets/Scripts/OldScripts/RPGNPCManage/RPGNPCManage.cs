/*
 * Drives one 3D NPC in the RPG scene. Init adds or reuses an ActionMove, then starts a coroutine
 * that does the loading in order: the optional function title, the model placed under this object,
 * a layer-31 mesh whose AutoShow visibility is reported to CameraLimitSum, and one or two voice
 * clips. PlaySpeak, OpenDetail and HasFuncOrIntro rely on what that load fills in. Calls made
 * before it finishes find an empty clip list and a null animator. OnDestroy hands the clips back
 * to the resource manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ixteTro;
using Games.GlobalDefine;
using UnityEngine;

public class RPGNPCManage : MonoBehaviour
{
	public WS3dNpcInfo _npcInfo;
	public bool _isUiShowing;
	public bool _standInside;
	public bool _inNavmesh;
	private GameObject _titlePanel;
	private ActionMove _actionMove;
	private NPCTitle _title;
	private Animator _animator;
	private Animation _animation;
	private UI3dNpcDetail _detailUI;
	private GameObject _npcPrefab;
	public GameObject _viewpoint;
	public float _colliderRadius = 3.0f;
	/// <summary>
	/// Holds the loaded voice clips in load order. PlaySpeak steps through them using
	/// _audioSpeakIndex, where -1 means nothing has played yet.
	/// </summary>
	private List<UnityEngine.Object> _audioSpeakList = new List<UnityEngine.Object>();
	private int _audioSpeakIndex = -1;

	public void Init(WS3dNpcInfo info, GameObject titlePanel)
	{
		_npcInfo = info;
		_titlePanel = titlePanel;
		_actionMove = gameObject.GetComponent<ActionMove>();
		if (null == _actionMove)
		{
			_actionMove = gameObject.AddComponent<ActionMove>();
		}
		// NPC movement is given no CharacterController, unlike player avatars.
		_actionMove.Init(gameObject.transform, null);
		StartCoroutine(LoadModel(info._source));
	}

	IEnumerator LoadModel(string modelName)
	{
		// Only NPCs whose function type is above NONE get a title icon. The title is created once
		// and reused if LoadModel runs again. It is shown only when this NPC is active in the
		// hierarchy.
		if (_npcInfo._functionType > Games.GlobalDefine.WSFunctionType.NONE)
		{
			if (_title == null)
			{
				var functionTitle = PGResouceManage.Instance.InstantiateRes("/package_UI/3D/NPCTitle", ".prefab", typeof(GameObject), true) as GameObject;
				functionTitle.transform.parent = _titlePanel.transform;
				NPCTitle pt = functionTitle.GetComponent<NPCTitle>();
				_title = pt;
			}
			_title.SetIcon(_npcInfo._functionIcon);
			_title._npcDelegate = this;
			_title.gameObject.SetActive(gameObject.activeInHierarchy);
		}

		var refRes = new PGResultObject();
		// Waits for the instantiate coroutine, so refRes.Obj is filled in by the time execution
		// resumes here.
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, modelName, ".prefab", typeof(GameObject), true));
		_npcPrefab = refRes.Obj as GameObject;
		_npcPrefab.transform.parent = gameObject.transform;
		_npcPrefab.transform.localPosition = Vector3.zero;
		_npcPrefab.transform.localRotation = Quaternion.identity;
		_npcPrefab.transform.localScale = Vector3.one;
		if (_title != null)
		{
			_title.transform.position = _npcPrefab.transform.position;
		}
		AddMesh();

		// The list is cleared before loading so a repeat load does not append clips. The first
		// voice is always requested; the second only when _voice2 is set.
		_audioSpeakList.Clear();

		var refClipRes = new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refClipRes, _npcInfo._voice, ".mp3", typeof(AudioClip), true));
		_audioSpeakList.Add(refClipRes.Obj);
		if (!String.IsNullOrEmpty(_npcInfo._voice2))
		{
			var refClipRes2 = new PGResultObject();
			yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refClipRes2, _npcInfo._voice2, ".mp3", typeof(AudioClip), true));
			_audioSpeakList.Add(refClipRes2.Obj);
		}

		// The animator is looked up last, so PlaySpeak sees no animator until every clip has
		// loaded.
		_animator = _npcPrefab.GetComponentInChildren<Animator>();
	}

	private void AddMesh()
	{
		GameObject go = NGUITools.AddChild(gameObject.transform.gameObject);
		go.name = "Mesh";
		go.AddComponent<MeshRenderer>();
		go.AddComponent<AutoShow>();
		go.layer = 31;
		// Both the probe mesh and the whole model are moved to layer 31.
		NGUITools.SetLayer(_npcPrefab, 31);
		go.GetComponent<AutoShow>().Init(new AutoShow.Delegate(AutoShowCallBack));
	}

	private void AutoShowCallBack(bool bShow)
	{
		CameraLimitSum._Instance.CameraShowNPC(bShow, this);
	}

	public void SetShowModel(bool bState)
	{
		SetTitleDisplay(bState);
		if (_npcPrefab != null)
		{
			_npcPrefab.SetActive(bState);
		}
	}

	/// <summary>
	/// Plays the next voice clip together with the talk animation, and does nothing while talk is
	/// already playing. With two clips the index alternates: -1 plays clip 0, then 0 skips to clip
	/// 1, then 1 plays clip 0 again. With one clip the index is reset to -1, so clip 0 plays every
	/// time.
	/// </summary>
	public void PlaySpeak()
	{
		if (_audioSpeakList.Count <= 0)
		{
			return;
		}

		if (_audioSpeakList.Count == 1)
		{
			_audioSpeakIndex = -1;
		}

		if (_animator != null)
		{
			AnimatorStateInfo info = _animator.GetCurrentAnimatorStateInfo(0);
			if (info.IsName("talk"))
			{
				return;
			}
			_animator.Play("talk");
		}

		if (_animation != null)
		{
			if (_animation.IsPlaying("talk"))
			{
				return;
			}
			_animation.Play("talk");
		}

		// Stops all other sounds first so voices do not overlap.
		SoundManage.StopAllSound();
		for (int i = 0; i < _audioSpeakList.Count; ++i)
		{
			var item = _audioSpeakList[i];
			if (i != _audioSpeakIndex)
			{
				_audioSpeakIndex = i;
				SoundManage.PlaySound(item as AudioClip);
				break;
			}
		}
	}

	public void OpenDetail(RPGManage rpgManage, OnDelegateWithNoArgs del)
	{
		PlaySpeak();
		// The detail panel is built once and kept. Later calls only re-Init it with the new manage
		// and callback.
		if (null == _detailUI)
		{
			var pack = PGResouceManage.Instance.InstantiateRes("/package_UI/RPG/UI_3d_Npc_Detail", ".prefab", typeof(GameObject), false) as GameObject;
			var ui = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, pack);
			_detailUI = ui.GetComponent<UI3dNpcDetail>();
		}
		_detailUI.Init(rpgManage, _npcInfo, del);
	}

	/// <summary>
	/// Returns false when the info has neither a function nor an intro. It also returns false for
	/// gift messenger and black market NPCs while the Apple check flag is on. Any other function
	/// type returns true. Otherwise it returns true only if some listed intro exists and its open
	/// level is at most the player's level.
	/// </summary>
	public bool HasFuncOrIntro()
	{
		if (!_npcInfo.HasFuncOrIntro())
		{
			return false;
		}
		if (_npcInfo._functionType == Games.GlobalDefine.WSFunctionType.GIFT_MESSENGER ||
			_npcInfo._functionType == Games.GlobalDefine.WSFunctionType.BLACK_MARKET)
		{
			if (LCClientConfig.Instance._clientConfig._isAppleCheck)
			{
				return false;
			}
		}
		if (_npcInfo._functionType != Games.GlobalDefine.WSFunctionType.NONE)
		{
			return true;
		}
		foreach (var introID in _npcInfo._functionIntroIds)
		{
			var intro = Game.getGame()._wsFuncIntroContainer.GetPrototype(introID);
			if (intro != null && Game.getGame()._playerInfo._level >= intro._openLevel)
			{
				return true;
			}
		}
		return false;
	}

	public void SetTitleDisplay(bool b)
	{
		if (_title != null)
		{
			NGUITools.SetActive(_title.gameObject, b);
		}
	}

    void OnDestroy()
    {
        // Clip release is skipped while the resource manager itself is being destroyed.
        if(!PGResouceManage.IsDestroying)
        {
            foreach (UnityEngine.Object clip in _audioSpeakList)
            {
                PGResouceManage.Instance.DestroyRes(clip, 0.0f);
            }
        }
    }
}
