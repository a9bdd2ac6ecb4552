/*
 * Shows a panel for a newly obtained character card. It sets the title and builds a model holder
 * under a dedicated camera, then loads an effect and, after a short delay, the 3D model, its skill
 * animation and its sound. Dragging over a box collider rotates the model and a click replays the
 * skill. Closing restores the currency bar to its earlier visibility, calls the caller's delegate,
 * releases model and audio and destroys the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UICardShowPanel : MonoBehaviour
{
	private void Start()
	{
		this._boxEvent.SetDelegate(new OnDelegateWithVector2(this.OnBoxDrag), new OnDelegateWithNoArgs(this.OnBoxClick));
	}

	private void Close()
	{
		if (Game.getGame()._rpgDelegate != null)
		{
			// This flag is captured only by the GeneralInfo init; after the WSGeneralInfo init
			// alone it stays false and the bar is hidden.
			if (this._isPlayerMoneyShow)
			{
				Game.getGame()._rpgDelegate._playerDataScript.Appear(UserMoneyType.MoneyHonour);
			}
			else
			{
				Game.getGame()._rpgDelegate._playerDataScript.Disappear();
			}
		}
		if (this._delegate != null)
		{
			this._delegate();
		}
		this.ReleaseAudio();
		this.ReleaseModel();
		StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstCloseCardShow);
		PGResouceManage.Instance.DestroyRes(base.gameObject);
	}

	public void init(GeneralInfo info, OnDelegateWithNoArgs del)
	{
		if (Game.getGame()._rpgDelegate != null)
		{
			// Records whether the currency bar was visible before hiding it, so Close can bring it
			// back.
			this._isPlayerMoneyShow = Game.getGame()._rpgDelegate._playerDataScript._show;
			Game.getGame()._rpgDelegate._playerDataScript.Disappear();
		}
		this.init(info._baseGeneralInfo, del);
		// Overwrites the title set by the inner init, adding the rank prefix.
		this._title.text = Language.Get("获得", new object[0]) + Global.GetPrefixByRankLevel(info._rankLevel) + info.Name;
	}

	public void init(WSGeneralInfo info, OnDelegateWithNoArgs del)
	{
		this._delegate = del;
		WSUITools.GetOrAddUIButtonMessage(this._btnClose, base.gameObject, "Close");
		this._title.text = Language.Get("获得", new object[0]) + info._name;
		if (this._modelObj == null)
		{
			this._modelObj = new GameObject();
		}
		this._modelObj.name = "Model";
		this._modelObj.transform.parent = this._modelCamera.transform;
		// The aspect ratio sets the model distance. At 1.645 or wider, z stays 10; at 4:3 (about
		// 1.333), z = 8 × 0.312 + 10 ≈ 12.5, so narrower screens push the model farther back.
		float num = (float)Screen.width / (float)Screen.height;
		float z = 10f;
		if (num < 1.645f)
		{
			z = 8f * (1.645f - num) + z;
		}
		this._modelObj.transform.localPosition = new Vector3(0f, -4f, z);
		this._modelObj.transform.localEulerAngles = new Vector3(0f, 160f, 0f);
		this._modelObj.transform.localScale = Vector3.one;
		// Both coroutines run side by side and parent their objects under _modelObj.
		NGUITools.SetLayer(this._modelObj, LayerMask.NameToLayer("3DUI"));
		base.StartCoroutine(this.LoadEffect());
		base.StartCoroutine(this.LoadModel(info._model, info._soundSkill));
	}

	private IEnumerator LoadEffect()
	{
		string ePath = "/package_Effect_chouka/Prefabs/chouka";
		PGResultObject refRes = new PGResultObject();
		yield return base.StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, ePath, ".prefab", typeof(GameObject), true));
		GameObject obj = (GameObject)refRes.Obj;
		obj.transform.parent = this._modelObj.transform;
		obj.transform.localPosition = new Vector3(0f, -1f, 0f);
		obj.transform.localEulerAngles = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		NGUITools.SetLayer(obj, LayerMask.NameToLayer("3DUI"));
		yield break;
	}

	public void ReleaseModel()
	{
		if (this._model != null)
		{
			PGResouceManage.Instance.DestroyRes(this._model);
		}
	}

	public void ReleaseAudio()
	{
		PGResouceManage.Instance.DestroyRes(this._audioClipSkill);
	}

	private IEnumerator LoadModel(string modelPath, string soundPath)
	{
		// The model waits half a second before loading, and any earlier model is released first.
		yield return new WaitForSeconds(0.5f);
		this.ReleaseModel();
		PGResultObject refRes = new PGResultObject();
		yield return base.StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, modelPath, ".prefab", typeof(GameObject), true));
		GameObject obj = (GameObject)refRes.Obj;
		obj.transform.parent = this._modelObj.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localEulerAngles = Vector3.zero;
		obj.transform.localScale = Vector3.one * 1.5f;
		NGUITools.SetLayer(obj, LayerMask.NameToLayer("3DUI"));
		this._model = obj;
		// Waits one frame after parenting before adding GeneralModelEffect and starting the skill
		// animation.
		yield return null;
		GeneralModelEffect modelEffect = this._model.AddComponent<GeneralModelEffect>();
		if (modelEffect != null)
		{
			modelEffect.Init(modelPath);
		}
		this._animator = obj.GetComponentInChildren<Animator>();
		this._animator.Play("skill");
		this.ReleaseAudio();
		PGResultObject refClipRes = new PGResultObject();
		// The skill sound is loaded only after the animation starts, so it can begin slightly
		// later than the animation.
		yield return base.StartCoroutine(PGResouceManage.Instance.InstantiateRes(refClipRes, soundPath, ".mp3", typeof(AudioClip), true));
		this._audioClipSkill = (AudioClip)refClipRes.Obj;
		SoundManage.PlaySound(this._audioClipSkill);
		yield break;
	}

	private void OnBoxDrag(Vector2 delta)
	{
		if (this._model != null)
		{
			// A horizontal drag turns the model about its vertical axis; dragging right by 10
			// units rotates it by -10 degrees.
			this._model.transform.Rotate(new Vector3(0f, -delta.x, 0f));
		}
	}

	private void OnBoxClick()
	{
		if (this._animator != null)
		{
			// A click during the skill state is ignored, so the animation and sound don't restart
			// mid-play.
			if (this._animator.GetCurrentAnimatorStateInfo(0).IsName("skill"))
			{
				return;
			}
			this._animator.Play("skill");
			SoundManage.PlaySound(this._audioClipSkill);
		}
	}

	public Camera _modelCamera;

	public UILabel _title;

	public GameObject _btnClose;

	private GameObject _modelObj;

	private GameObject _model;

	private Animator _animator;

	private AudioClip _audioClipSkill;

	private OnDelegateWithNoArgs _delegate;

	public BoxColliderEvent _boxEvent;

	private bool _isPlayerMoneyShow;
}
