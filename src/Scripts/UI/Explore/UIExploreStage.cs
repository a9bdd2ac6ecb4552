/*
 * One stage node on a UIExplore map. It shows static ice, an ice-break animation or nothing,
 * depending on the stage's state and the show type. When a stage thaws it plays a sound and loads
 * the model of its highest-quality enemy. Clicks open a detail popup whose battle callback goes to
 * UIExplore.Battle, and a passed stage with an unopened box calls UIExplore.OpenBoxBack. Init must
 * run first, since the other methods read _stageInfo.
 */
using System.Collections;
using ixteTro;
using UnityEngine;

public class UIExploreStage : MonoBehaviour
{
	public GameObject _iceStatic;

	public GameObject _iceAnim;

	private PGExploreStage _stageInfo;

	private GameObject _obj;

	private UIExplore _uiExplore;

	private OnDelegateWithNoArgs _shakeDel;

	public void Init(UIExplore uiExplore, PGExploreStage stage, UIExplore.StageShowType showType, OnDelegateWithNoArgs shakeDel)
	{
		this._uiExplore = uiExplore;
		this._stageInfo = stage;
		this._shakeDel = shakeDel;
		this.ReleaseModel();
		this.RefreshIce(showType);
	}

	public void RefreshIce(UIExplore.StageShowType showType)
	{
		if (this._stageInfo._curState == ExploreEnemyState.None)
		{
			// The ice breaks only for an attackable, unpassed stage when showType is not None; in
			// every other unpassed case the static ice stays.
			if (showType != UIExplore.StageShowType.None && this._stageInfo.IsAttackable())
			{
				this._iceStatic.SetActive(false);
				this._iceAnim.SetActive(true);
				base.StartCoroutine(this.PlaySound("/package_Sound_pobing/M_pobing"));
				base.StartCoroutine(this.LoadModel(showType));
			}
			else
			{
				this._iceStatic.SetActive(true);
				this._iceAnim.SetActive(false);
			}
		}
		else if (this._stageInfo._curState == ExploreEnemyState.PassButNoBox)
		{
			this._iceStatic.SetActive(false);
			this._iceAnim.SetActive(false);
			if (this._uiExplore != null)
			{
				this._uiExplore.OpenBoxBack(this._stageInfo._id);
			}
		}
		else if (this._stageInfo._curState == ExploreEnemyState.PassAndBox)
		{
			this._iceStatic.SetActive(false);
			this._iceAnim.SetActive(false);
		}
	}

	private IEnumerator PlaySound(string path)
	{
		PGResultObject refRes = new PGResultObject();
		yield return base.StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, path, ".mp3", typeof(AudioClip), true));
		AudioClip clip = (AudioClip)refRes.Obj;
		SoundManage.PlaySound(clip);
		// The clip is destroyed after its own length, so it can finish playing.
		PGResouceManage.Instance.DestroyRes(refRes.Obj, clip.length);
		yield break;
	}

	public void HandleClick()
	{
		if (this._uiExplore != null)
		{
			// Clicks are ignored while UIExplore is opening a box.
			if (this._uiExplore._isOpenBox)
			{
				return;
			}
		}
		// Only unpassed stages respond to clicks; one that is not yet attackable shows a message
		// instead of the detail popup.
		if (this._stageInfo._curState == ExploreEnemyState.None)
		{
			if (this._stageInfo.IsAttackable())
			{
				this.OpenDetail();
			}
			else
			{
				WSMessageDlg.DoModal(Language.Get("你必须先战胜上一关哦", new object[0]), true);
			}
		}
	}

	private void OpenDetail()
	{
		GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Explore/UI_Explore_Stage_Detail", ".prefab", typeof(GameObject), false);
		GameObject gameObject = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
		UIExploreStageDetail component = gameObject.GetComponent<UIExploreStageDetail>();
		component.Init(this._stageInfo, new OnDelegateWithInt(this.BattleBack));
	}

	private void BattleBack(int id)
	{
		if (this._uiExplore != null)
		{
			this._uiExplore.Battle(id);
		}
	}

	private IEnumerator LoadModel(UIExplore.StageShowType showType)
	{
		this.ReleaseModel();
		if (showType == UIExplore.StageShowType.All_Effect)
		{
			// With full effects the load waits 1.5 s, and the state is checked again after that
			// wait.
			yield return new WaitForSeconds(1.5f);
		}
		if (this._stageInfo._curState == ExploreEnemyState.None)
		{
			int bestDataId = 0;
			OfficerQualityLevel bestQualityLevel = OfficerQualityLevel.NORMAL;
			foreach (ExploreEnemyUnit unit in this._stageInfo._unitList)
			{
				// The first unit is always taken, then it is replaced only by a strictly higher
				// qLevel, so ties keep the earlier unit.
				if (bestDataId == 0 || unit.qLevel > bestQualityLevel)
				{
					bestDataId = unit.dataId;
					bestQualityLevel = unit.qLevel;
				}
			}
			WSGeneralBaseInfo bestInfo = Game.getGame().GetGeneralProtype(bestDataId);
			if (bestInfo == null)
			{
				yield break;
			}
			string strPath = bestInfo.ModelPath();
			PGResultObject refRes = new PGResultObject();
			yield return base.StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, strPath, ".prefab", typeof(GameObject), true));
			GameObject realPlayer = (GameObject)refRes.Obj;
			// The model is parented to this node and its local transform is reset so it sits
			// exactly on the stage.
			realPlayer.transform.parent = base.gameObject.transform;
			realPlayer.transform.localPosition = Vector3.zero;
			realPlayer.transform.localScale = Vector3.one;
			realPlayer.transform.localEulerAngles = Vector3.zero;
			this._obj = realPlayer;
			// Waits one frame before looking up the Animator on the new model.
			yield return null;
			Animator animator = this._obj.GetComponentInChildren<Animator>();
			if (animator != null)
			{
				// The model animates only while the stage is attackable.
				if (this._stageInfo.IsAttackable())
				{
					animator.enabled = true;
				}
				else
				{
					animator.enabled = false;
				}
			}
			if (showType == UIExplore.StageShowType.All_Effect)
			{
				// With full effects, the shake callback runs 0.1 s after the model appears.
				yield return new WaitForSeconds(0.1f);
				if (this._shakeDel != null)
				{
					this._shakeDel();
				}
			}
		}
		yield break;
	}

	public void ClearAll()
	{
		this.ReleaseModel();
		this._iceAnim.SetActive(false);
		this._iceStatic.SetActive(false);
	}

	public void ReleaseModel()
	{
		if (this._obj != null)
		{
			PGResouceManage.Instance.DestroyRes(this._obj, 0f);
		}
	}
}
