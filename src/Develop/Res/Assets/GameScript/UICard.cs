/*
 * Fills a general's card and shows the general's 3D model through a separate camera cropped to the
 * card's area. The GeneralInfo overload draws an owned general with its quality and stats. The
 * WSGeneralInfo overload draws a base profile at normal quality, level 1 and no stars. Each
 * overload cancels any running load and starts LoadModel, which swaps the model and then adds its
 * effect and voice clips unless only the model is wanted. Dragging turns the model, and clicks
 * cycle through two attacks and a skill with their voices.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;

public class UICard : OWTableViewCell 
{
	public GameObject _p1;
	public GameObject _p2;
	public Camera _modelCamera;
	public GameObject _modelNode;
	private GameObject _model;

	// 动画相关
	private Animator _animator;
	
	private int _animLoopCount;  // 开始触发计数为0
	private Object _audioClipAttack1;  // 攻击配音
	private Object _audioClipAttack2;  // 第二攻击配音
	private Object _audioClipSkill;  // 大招配音
	
	
	public UISprite _categoryBackground;
	public UILabel _categoryLabel;
    public UISprite _frame;
	public UISprite _parameter;
	public UISprite _campBackground;
	public UISprite _camp;
	public UILabel _labelName;
	public UILabel _labelLv;
	public UILabel _force;
	public UILabel _intellect;
	public UILabel _labelStrength;
	public UISprite _skillBackground;
	public UILabel _labelSkill;
	public List<GameObject> _stars;

	/// <summary>
	/// Last quality drawn; the quality-based sprites are redrawn only when it changes. This
	/// starting value makes the first update redraw unless the general's quality equals it.
	/// </summary>
	private OfficerQualityLevel _curLevel = (OfficerQualityLevel)9999;

	/// <summary>
	/// Profile of the model last requested, which lets LoadModel skip a reload of the same profile.
	/// </summary>
	private WSGeneralInfo _curGeneralInfo;
	
	void Start()
	{
	}
	
	
	public void InitCamer()
	{
		// Places the model node 1.75 units below the camera and turns it 160° about y. Its scale
		// undoes the UI root and card scale: with root 0.0025 and card 1, the node gets 400. The
		// camera viewport is then set from the world positions of _p1 and _p2.
		_modelNode.transform.position = new Vector3(_modelCamera.transform.position.x,_modelCamera.transform.position.y-1.75f,_modelCamera.transform.position.z);
		
		_modelNode.transform.localRotation = Quaternion.Euler(new Vector3(0f, 160f,0f));	
		
	    float rootScale = UIRootManage.Instance.gameObject.transform.localScale.x;
	    _modelNode.transform.localScale = Vector3.one * (1f/rootScale)/gameObject.transform.localScale.x; 

		_modelCamera.rect = WSUITools.WorldToCameraRect(_p1.transform.position,_p2.transform.position);

	}	
	
    public void UpdateGeneralInfo(GeneralInfo info,bool justModel = false)
	{
		if (_curLevel != info._rankLevel)
		{
			_curLevel = info._rankLevel;
            _frame.spriteName = Global.GetGeneralCardFrame(info._rankLevel);
			_parameter.spriteName = Global.GetGeneralCardBackground(info._rankLevel);
			SetSkillItem(info._rankLevel);
            _categoryBackground.spriteName = Global.GetArmyTypeSpriteName(info._rankLevel);
			SetSkillBackground(info._rankLevel);
			SetCampBackground(info._rankLevel);
		}
        _labelName.text = info.Name;
        _labelLv.text = "Lv." + info.Lv.ToString();
		_categoryLabel.text = Global.GetArmyTypeName(info._baseGeneralInfo._armyType);
		PGValueInfo valueInfo = info.GetValue(false,false);

		_force.text = Language.Get("武力") + (int)valueInfo._force;
		_intellect.text = Language.Get("智力") + (int)valueInfo._intellect;
		_labelStrength.text = Language.Get("兵力") + (int)valueInfo._troops;
		_labelSkill.text = Language.Get("技能") + ": " + info.ActiveSikll._name;

		SetStar(info._star);
		SetCampIcon(info._baseGeneralInfo._camp);

		// Stopping coroutines first cancels a model or audio load still running for the previous
		// general, so only the newest request attaches a model.
		StopAllCoroutines();
		StartCoroutine(LoadModel(info._baseGeneralInfo, justModel));
	}
	
	public void UpdateGeneralInfo(WSGeneralInfo info, bool justModel = false)
	{
		if (_curLevel != OfficerQualityLevel.NORMAL)
		{
			_curLevel = OfficerQualityLevel.NORMAL;
			_frame.spriteName = Global.GetGeneralCardFrame(OfficerQualityLevel.NORMAL);
			_parameter.spriteName = Global.GetGeneralCardBackground(OfficerQualityLevel.NORMAL);
			SetSkillBackground(OfficerQualityLevel.NORMAL);
			SetSkillItem(OfficerQualityLevel.NORMAL);
			SetCampBackground(OfficerQualityLevel.NORMAL);
            _categoryBackground.spriteName = Global.GetArmyTypeSpriteName(OfficerQualityLevel.NORMAL);
		}
		_labelName.text = info._name;
        _labelLv.text = "Lv.1";
		_categoryLabel.text = Global.GetArmyTypeName(info._armyType);		

		_force.text = Language.Get("武力") + info._strength;
		_intellect.text = Language.Get("智力") + info._intelligence;
		_labelStrength.text = Language.Get("兵力") + info._troops;
		WSSkillInfo skillInfo = Game.getGame()._wsSkillInfoContainer.GetPrototype(info._activeSkill);
		_labelSkill.text = Language.Get("技能") + ": " + skillInfo._name;

		SetStar(0);
		SetCampIcon(info._camp);

		StopAllCoroutines();
		StartCoroutine(LoadModel(info, justModel));
	}
	
	/// <summary>
	/// The quality tiers map to the blue, purple or orange camp backgrounds; any other quality,
	/// including NORMAL, keeps the base sprite.
	/// </summary>
	private void SetCampBackground(OfficerQualityLevel level = OfficerQualityLevel.NORMAL)
	{
		string imageName = "sp_zhenying";
		if (level == OfficerQualityLevel.ZHEN||level == OfficerQualityLevel.ZHENONE||level == OfficerQualityLevel.ZHENTWO)
		{
			imageName = "sp_zhenyingblue";
		}
		else if (level == OfficerQualityLevel.GUI||level == OfficerQualityLevel.GUIONE||level == OfficerQualityLevel.GUITWO||level == OfficerQualityLevel.GUITHREE)
		{
			imageName = "sp_zhenyingpurple";
		}
		else if(level == OfficerQualityLevel.SHEN)
		{
			imageName = "sp_zhenyingorange";
		}
		
		_campBackground.spriteName = imageName;
	}

	private void SetCampIcon(GeneralCamp t)
	{
		// An unlisted camp leaves the previous camp sprite in place.
		switch (t)
		{
			case GeneralCamp.GENERAL_CAMP_WEI:
                _camp.spriteName = "sp_camp_wei";
				break;
			case GeneralCamp.GENERAL_CAMP_SHU:
                _camp.spriteName = "sp_camp_shu";
				break;
			case GeneralCamp.GENERAL_CAMP_WU:
                _camp.spriteName = "sp_camp_wu";
				break;
			case GeneralCamp.GENERAL_CAMP_QUN:
                _camp.spriteName = "sp_camp_qun";
                break;
            default:
                break;
		}
	}

	private void SetSkillItem(OfficerQualityLevel level = OfficerQualityLevel.NORMAL)
	{
		string imageName = "sp_cell_green";
		if (level == OfficerQualityLevel.ZHEN||level == OfficerQualityLevel.ZHENONE||level == OfficerQualityLevel.ZHENTWO)
		{
			imageName = "sp_cell_blue";
		}
		else if (level == OfficerQualityLevel.GUI||level == OfficerQualityLevel.GUIONE||level == OfficerQualityLevel.GUITWO||level == OfficerQualityLevel.GUITHREE)
		{
			imageName = "sp_cell_purple";
		}
		else if(level == OfficerQualityLevel.SHEN)
		{
			imageName = "sp_cell_orange";
		}
	}
	
	private void SetSkillBackground(OfficerQualityLevel level = OfficerQualityLevel.NORMAL)
	{
		string imageName = "sp_jineng_green";
		if (level == OfficerQualityLevel.ZHEN||level == OfficerQualityLevel.ZHENONE||level == OfficerQualityLevel.ZHENTWO)
		{
			imageName = "sp_jineng_blue";
		}
		else if (level == OfficerQualityLevel.GUI||level == OfficerQualityLevel.GUIONE||level == OfficerQualityLevel.GUITWO||level == OfficerQualityLevel.GUITHREE)
		{
			imageName = "sp_jineng_purple";
		}
		else if(level == OfficerQualityLevel.SHEN)
		{
			imageName = "sp_jineng_orange";
		}
		
		_skillBackground.spriteName = imageName;
	}
	
	private void SetStar(int star)
	{	
  		// Shows the first star objects up to the count and hides the rest. Star 3 with five
  		// objects turns on indices 0 to 2, and 0 hides all of them; null entries are skipped.
  		for (int i = 0; i < _stars.Count; i++)
  		{

            GameObject go = _stars[i];
            if (go != null)
            {
                NGUITools.SetActive(go, star > i);
            }
  		}
	}	
	
	private void ClickSquare(GameObject sender)
	{
	}
	
	
	// 因为有资源上限 不管什么情况切换武将前先释放资源
	public void ReleaseAll()
	{
		ReleaseModel();
		ReleaseAudio();
	}

	public void ReleaseModel()
	{
		if (_model != null) 
		{
			PGResouceManage.Instance.DestroyRes(_model);
		}
	}

	public void ReleaseAudio()
	{
		if (_audioClipAttack1 != null)
		{
			PGResouceManage.Instance.DestroyRes(_audioClipAttack1);
		}	
		if (_audioClipAttack2 != null)
		{
			PGResouceManage.Instance.DestroyRes(_audioClipAttack2);
		}	
		if (_audioClipSkill != null)
		{
			PGResouceManage.Instance.DestroyRes(_audioClipSkill);
		}	
	}

	IEnumerator LoadModel(WSGeneralInfo info, bool justModel)
	{
		// A repeat request for the profile last requested ends here without reloading.
		if (_curGeneralInfo == info)
		{
			yield break;
		}

		_curGeneralInfo = info;

		// 先移除战场上相关的mod
		ReleaseModel();
			
		// load model
		PGResultObject refRes = new PGResultObject();
		// Waits for the nested load to finish; the loader writes its result into refRes.Obj.
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, info.ModelPath(),".prefab",typeof(GameObject),true));
		GameObject obj = (GameObject)refRes.Obj;

		// The camera and node are set up only after loading, just before the model is parented to
		// the node.
		InitCamer();

		obj.transform.parent = _modelNode.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
		// NGUITools.SetLayer puts the model and all its children on the node's layer.
		NGUITools.SetLayer(obj, _modelNode.layer);
		
		_animator = obj.GetComponentInChildren<Animator>();

        _model = obj;
		
		// With justModel, the effect and voices are not loaded, and clips from an earlier general
		// stay as they were.
		if (justModel)
		{
			yield break;
		}
		
		// These frame yields spread the effect setup and the audio loading over separate frames.
		yield return null;
		
        GeneralModelEffect bme = _model.AddComponent<GeneralModelEffect>();
        if (bme != null)
        {
            bme.Init(info._model);
        }
		
		yield return null;
		
		//音乐
		ReleaseAudio();
		PGResultObject refClipRes = new PGResultObject();
		// The three clips load one after another, and each new PGResultObject keeps their results
		// apart.
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refClipRes, info._soundAttack1,".mp3",typeof(AudioClip),true));
		_audioClipAttack1 = refClipRes.Obj;
				
		refClipRes = new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refClipRes, info._soundAttack2,".mp3",typeof(AudioClip),true));
		_audioClipAttack2 = refClipRes.Obj;
				
		refClipRes = new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refClipRes, info._soundSkill,".mp3",typeof(AudioClip),true));
		_audioClipSkill = refClipRes.Obj;
	}

	void OnDrag(Vector2 delta)
	{
		if (_model != null)
		{
			// Turns the model about y by minus the horizontal drag, one degree per unit of delta.
			_model.transform.Rotate(new Vector3(0f, -delta.x, 0f));
		}
	}
	
	// 点击卡片并不是点击人物
	void OnClick()
	{
		if (_animator != null)
		{
			// Clicks during an attack or skill state on base layer 0 are ignored, so a move that
			// is playing is not restarted.
			AnimatorStateInfo stateInfo = _animator.GetCurrentAnimatorStateInfo(0);
			if (stateInfo.IsName("attack1") ||
			    stateInfo.IsName("attack2") ||
			    stateInfo.IsName("skill"))
			{
				return;
			}
			
			// Count mod 3 picks the move: 0 is attack1, 1 is attack2, 2 is skill. The fifth click
			// that plays has count 4 and gives attack2; the count rises only when a move plays.
			int nCurLoop = _animLoopCount%3;  // 0普攻 1普攻 2大招
			
			if (nCurLoop == 0)
			{
				_animator.Play("attack1");
				if (_audioClipAttack1 != null && _audioClipAttack1!=null)
				{
					SoundManage.PlaySound((AudioClip)_audioClipAttack1);
				}
			} 
			else if (nCurLoop == 1)
			{
				_animator.Play("attack2");
				if (_audioClipAttack2 != null && _audioClipAttack2!=null)
				{
					SoundManage.PlaySound((AudioClip)_audioClipAttack2);
				}
			}
			else if (nCurLoop == 2)
			{
				_animator.Play("skill");	
				if (_audioClipSkill != null && _audioClipSkill!=null)
				{
					SoundManage.PlaySound((AudioClip)_audioClipSkill);
				}	
			}
				
			_animLoopCount++;
		}
	}
}
