/*
 * Runs the star-and-step upgrade panel for one general. It shows the stars, the step nodes, the
 * step progress, the stat bonuses before and after, and a table of the items the next action
 * costs. The buttons call the handler methods named in init; these check items and send protobuf
 * requests. OnReceiveEvent handles the responses: it refreshes _curGeneralInfo and plays step or
 * star effects, which finish by calling UpdateInfo. Quick mode repeats Step after each step
 * response until a step succeeds, items run out or it is cancelled. OnEnable/OnDisable register
 * the receive handler, and init must run before any other call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;
using ProtoBuf;
using System.IO;

/// <summary>
/// As the table view delegate, it lets the cost table ask ConfigCellAtTable for one cell per entry
/// in _itemIdDictonary.
/// </summary>
public class UIGeneralsUpgradeStar : MonoBehaviour,OWTableViewDelegate {
	public UISprite _icon;
	public UISprite _iconBackground;
	public UISprite _iconFrame;
	public UILabel _iconName;
	public GameObject _extraTips;

	public UIStarEffect _starEffect;
	private Transform _starEffectParent;
	private Vector3 _starEffectPos;

	/// <summary>
	/// Star i is greyed when info._star&lt;=i, so with _star=3 the first three stars show lit.
	/// </summary>
	public List<UIStarNode> _stars=new List<UIStarNode>();

	public UISprite _progressBackground;
	/// <summary>
	/// Step node i is shown when the star's step limit is greater than i, and greyed when
	/// _step&lt;=i.
	/// </summary>
	public List<UIStepNode> _steps=new List<UIStepNode>();

	public TweenAlpha _tweenAlpha;
	public GameObject _backgroundParticleParent;
	private GameObject _backgroundParticle;
	public GameObject _stepParticleParent;
	private GameObject _stepParticle;

	public UILabel _forcePrevious;
	public UILabel _forceAfter;
	public UILabel _intellectPrevious;
	public UILabel _intellectAfter;
	public UILabel _troopsPrevious;
	public UILabel _troopsAfter;
	public UILabel _talent;
	
	public FProgress _fp;
	public UILabel _progressLabel;
	public OWTableView _tableView;
	
	public GameObject _btnUpStepOne;
	public GameObject _btnUpStepQuick;
	public GameObject _btnUpStepCancel;
	public GameObject _btnUpStar;
	public GameObject _btnRule;

	private GeneralInfo _curGeneralInfo;
	/// <summary>
	/// Step value taken before a request and compared with the step the server returns to decide
	/// success; it is also the start index for success animations and the number of nodes flown in
	/// the star effect.
	/// </summary>
	private int _curStep;

	private OnDelegateWithNoArgs _delegate;
	private RPGManage _rpgDelegate;

	/// <summary>
	/// Maps item id to the count the next action needs; UpdateInfo rebuilds it, and it feeds both
	/// the cost table and HasEnoughItem. Keys must not repeat across the cost list, chip id and
	/// gold id, since Add throws on a repeat.
	/// </summary>
	private Dictionary<int,int> _itemIdDictonary=new Dictionary<int, int>();

	/// <summary>
	/// True while the quick-upgrade loop runs; it blocks single steps, a second quick start and the
	/// rule page.
	/// </summary>
	private bool quick;
	/// <summary>
	/// Time of the last step request, used to keep quick-mode requests at least 0.4 seconds apart.
	/// </summary>
	private float _lastRequestTime;

	private bool success;
	/// <summary>
	/// Set for the whole star effect so step buttons are ignored until PlayStarAniCallback clears
	/// it.
	/// </summary>
	private bool playingStarEffect;

	/// <summary>
	/// Counts finished node flights in the star effect; the fade starts when it reaches _curStep.
	/// </summary>
	private int moveCount;

	/// <summary>
	/// Tag 123 comes from Close. Close also calls this directly with (123,1) when no progress would
	/// be lost, so that pair is the path that runs the close delegate and destroys the panel.
	/// </summary>
	private void MessageBoxCallback(int userData,int btIndex)
	{
		if(userData==123)
		{
			if(btIndex==1)
			{
				if(_delegate!=null)
				{
					_delegate();
				}
				PGResouceManage.Instance.DestroyRes(this.gameObject,0.0f);
			}
		}
	}
	
	public void Close()  
	{
		// Asks for confirmation only when step progress is above zero.
		if(_curGeneralInfo!=null && _curGeneralInfo._stepProgress>0)
		{
			string message=Language.Get("幸运值每天24点清零，建议一次性完成升阶，以免造成道具损失");
			WSMessageBox.DoModal(MessageBoxCallback,123,Language.Get("提示"),message,Language.Get("离开"),Language.Get("取消"),false);
		}
		else
		{
			MessageBoxCallback(123,1);
		}
	}
	
	/// <summary>
	/// Stores the general, the close delegate and the page opener. It then wires the buttons, swaps
	/// the placed star effect for a later runtime copy, starts particle loading and draws the first
	/// state.
	/// </summary>
	public void init(GeneralInfo info,OnDelegateWithNoArgs del,RPGManage rpg)  
	{
		_curGeneralInfo=info;
		_delegate=del;
		_rpgDelegate=rpg;

		_tableView.Init(this);

		// The strings name the private handler methods below, so renaming one of them breaks its
		// button.
		WSUITools.GetOrAddUIButtonMessage(_btnUpStepOne,this.gameObject,"UpgradeStepOnce");
		WSUITools.GetOrAddUIButtonMessage(_btnUpStepQuick,this.gameObject,"UpgradeStepQuick");
		WSUITools.GetOrAddUIButtonMessage(_btnUpStepCancel,this.gameObject,"UpgradeStepCancel");
		WSUITools.GetOrAddUIButtonMessage(_btnUpStar,this.gameObject,"UpgradeStar");
		WSUITools.GetOrAddUIButtonMessage(_btnRule,this.gameObject,"Rule");
		
		// Parent and local position are saved before the placed effect is destroyed, so
		// PlayStarEffect can instantiate a fresh copy at the same spot.
		_starEffectParent=_starEffect.transform.parent;
		_starEffectPos=_starEffect.transform.localPosition;
		if(_starEffect!=null)
		{
			GameObject.Destroy(_starEffect.gameObject);
		}
		// Particles load asynchronously, so _stepParticle can still be null during the first
		// updates; the null checks elsewhere handle that.
		StartCoroutine(LoadEffect());

		ResetEffect();
		UpdateInfo(info);
	}
	
	/// <summary>
	/// Refreshes the same general with a new page opener.
	/// </summary>
	public void UpdateView(RPGManage rpg)  
	{
		_rpgDelegate=rpg;
		UpdateInfo(_curGeneralInfo);
	}

	/// <summary>
	/// Loads the two particle prefabs one after the other. The background one stays visible; the
	/// step one starts hidden until PlayStepEffect places it.
	/// </summary>
	private IEnumerator LoadEffect()
	{
		string path="/package_Effect_shengxing/Prefabs/xingxing";
		PGResultObject refRes=new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes,path,".prefab",typeof(GameObject),true));
		_backgroundParticle=(GameObject)refRes.Obj;
		_backgroundParticle.transform.parent=_backgroundParticleParent.transform;
		_backgroundParticle.transform.localPosition=Vector3.zero;
		_backgroundParticle.transform.localScale=Vector3.one;
		_backgroundParticle.transform.localEulerAngles=Vector3.zero;
		NGUITools.SetLayer(_backgroundParticle,_backgroundParticleParent.layer);

		path="/package_Effect_shengxing/Prefabs/shengxing111";
		refRes=new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes,path,".prefab",typeof(GameObject),true));
		_stepParticle=(GameObject)refRes.Obj;
		_stepParticle.transform.parent=_stepParticleParent.transform;
		_stepParticle.transform.localPosition=Vector3.zero;
		_stepParticle.transform.localScale=Vector3.one;
		_stepParticle.transform.localEulerAngles=Vector3.zero;
		NGUITools.SetLayer(_stepParticle,_stepParticleParent.layer);
		NGUITools.SetActive(_stepParticle,false);
	}

	private void ResetEffect()
	{
		for(int i=0;i<_steps.Count;i++)
		{
			UIStepNode node=_steps[i];
			node.Reset();
		}
		_tweenAlpha.enabled=false;
		_progressBackground.alpha=0f;

		if(_stepParticle!=null)
		{
			NGUITools.SetActive(_stepParticle,false);
		}
	}

	/// <summary>
	/// Redraws everything from info and rebuilds the cost dictionary. At max star it hides all
	/// buttons and clears the "after" values. When the step is at its limit, the next action is a
	/// star upgrade. Otherwise it is one more step.
	/// </summary>
	private void UpdateInfo(GeneralInfo info)
	{
		_curGeneralInfo=info;
		_curStep=info._step;
		_icon.spriteName=info._baseGeneralInfo._icon;
		_iconBackground.spriteName=Global.GetIconBackground(info._rankLevel);
		_iconFrame.spriteName=Global.GetIconFrame(info._rankLevel);
		_iconName.text=info.Name;
		
		for(int i=0;i<_stars.Count;i++)
		{
			UIStarNode star=_stars[i];
			NGUITools.SetGrey(star._star,info._star<=i,true);
		}
		
		int stepLimit=info.GetStepLimit(info._star);
		for(int i=0;i<_steps.Count;i++)
		{
			UIStepNode step=_steps[i];
			NGUITools.SetActive(step._step,stepLimit>i);
			NGUITools.SetGrey(step._step,info._step<=i,true);

		}
		// Extra tips show only for limits above 8, e.g. a limit of 9 shows them and 8 does not.
		NGUITools.SetActive(_extraTips,stepLimit>8);

		_progressLabel.text=string.Format("{0}/100",info._stepProgress);
		// Multiplying by 1f avoids integer division: progress 35 gives 0.35 rather than 0.
		float progress=info._stepProgress*1f/100;
		_fp.SetValue(progress,0.1f,false,null);
		
		// The first GetValue call feeds the "previous" labels; the later call with the second
		// argument true feeds the "after" labels.
		PGValueInfo pgInfo=info.GetValue(false,false);
		_forcePrevious.text=string.Format("+{0}",(int)pgInfo._force);
		_intellectPrevious.text=string.Format("+{0}",(int)pgInfo._intellect);
		_troopsPrevious.text=string.Format("+{0}",(int)pgInfo._troops);
		// Cleared on every refresh; at max star it stays empty, so the table shows no cost cells.
		_itemIdDictonary.Clear();
		WSGeneralsStarContainer starContainer=Game.getGame()._wsGeneralsStarContainer;
		if(info._star>=starContainer._maxStar)
		{
			NGUITools.SetActive(_btnUpStepOne,false);
			NGUITools.SetActive(_btnUpStepQuick,false);
			NGUITools.SetActive(_btnUpStepCancel,false);
			NGUITools.SetActive(_btnUpStar,false);
			_talent.text=string.Empty;
			_forceAfter.text=string.Empty;
			_intellectAfter.text=string.Empty;
			_troopsAfter.text=string.Empty;
		}
		else
		{
			if(info._step>=stepLimit)
			{
				NGUITools.SetActive(_btnUpStepOne,false);
				NGUITools.SetActive(_btnUpStepQuick,false);
				NGUITools.SetActive(_btnUpStepCancel,false);
				NGUITools.SetActive(_btnUpStar,true);

				WSGeneralsStar star=starContainer.GetPrototypeByStar(info._star+1);
				// The talent unlocked by the next star sits at _openTalentCount-1 in _starSkill,
				// e.g. a count of 2 reads index 1; the check keeps that index inside the array.
				if(info._baseGeneralInfo._starSkill.Length>=star._openTalentCount)
				{

					int talentID=info._baseGeneralInfo._starSkill[star._openTalentCount-1];
					WSTalentInfo talent=Game.getGame()._wsTalentInfoContainer.GetPrototype(talentID);
					_talent.text=Language.Get("解锁天赋:{0}",talent._name);
				}


				// _costItemIds and _costItemNums are parallel arrays read by the same index.
				for(int m=0;m<star._costItemIds.Length;m++)
				{
					int itemID=star._costItemIds[m];
					int count=star._costItemNums[m];
					_itemIdDictonary.Add(itemID,count);
				}
				
				// A star upgrade also costs this general's own chip item and gold, added after the
				// listed items.
				WSGeneralChipInfoContainer chipContainer=Game.getGame()._wsGeneralChipInfoContainer;
				WSGeneralChipInfo chip=chipContainer.GetPrototypeByGeneralId(info._baseGeneralID);
				_itemIdDictonary.Add(chip._itemId,star._costChipNum);
				_itemIdDictonary.Add(Game.getGame()._config.goldItemId,star._costMoney);

			}
			else
			{
				NGUITools.SetActive(_btnUpStepOne,true);
				// Quick and cancel are shown as opposites, matching the current loop state.
				NGUITools.SetActive(_btnUpStepQuick,!quick);
				NGUITools.SetActive(_btnUpStepCancel,quick);
				NGUITools.SetActive(_btnUpStar,false);
				WSGeneralsStepInStarContainer stepContainer=Game.getGame()._wsGeneralsStepInStarContainer;
				// Costs come from the prototype of the next step, _step+1.
				WSGeneralsStepInStar step=stepContainer.GetPrototypeByStarAndStep(info._star,info._step+1);

				_talent.text=string.Empty;

				for(int m=0;m<step._costItemIds.Length;m++)
				{
					int itemID=step._costItemIds[m];
					int count=step._costItemNums[m];
					_itemIdDictonary.Add(itemID,count);
				}
			}

			pgInfo=info.GetValue(false,true);

			_forceAfter.text=string.Format("+{0}",(int)pgInfo._force);
			_intellectAfter.text=string.Format("+{0}",(int)pgInfo._intellect);
			_troopsAfter.text=string.Format("+{0}",(int)pgInfo._troops);
		}
		_tableView.UpdateTable();
	}

	#region OWTableViewDelegate implementation
	
	/// <summary>
	/// Returns null for indexes past the cost count. It copies the keys into a list on each call
	/// and picks one by index, so cell order follows dictionary enumeration, e.g. index 2 of
	/// {itemA, itemB, gold} is gold.
	/// </summary>
	public OWTableViewCell ConfigCellAtTable (OWTableView table, int index)
	{
		if(index<_itemIdDictonary.Count)
		{
			GameObject itemObj=(GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UIIconSquare",".prefab",typeof(GameObject),false);
			GameObject obj=UIRootManage.AddChild(table._uiTable.gameObject,itemObj,null,UIRootManage.UIType.UI_TYPE_DEFAULT,UIPageName.None);
			UIIconSquare script=obj.GetComponent<UIIconSquare>();
			List<int> itemIDs=new List<int>();
			foreach(int itemID in _itemIdDictonary.Keys)
			{
				itemIDs.Add(itemID);
			}
			script.UpdateInfo(itemIDs[index],_itemIdDictonary[itemIDs[index]],ClickCell);
			return script;
		}
		else
		{
			return null;
		}
	}
	 
	#endregion

	/// <summary>
	/// n is the item id a cost cell reports; it opens the item-source page for that item.
	/// </summary>
	private void ClickCell(int n)
	{
		if(_rpgDelegate!=null)
		{
			_rpgDelegate.OpenPage(UIPageName.ItemWay,n,null);
		}
	}

	#region 升级，升阶，升星按钮事件

	/// <summary>
	/// Checks the general's level against the next star's requirement, then the items. It backs up
	/// the general's additions so the stat change can be shown later, then sends the request. A
	/// successful reply fetches the card again, and CMD_ONE_CARD then plays the star effect.
	/// </summary>
	private void UpgradeStar()
	{
		WSGeneralsStar star=Game.getGame()._wsGeneralsStarContainer.GetPrototypeByStar(_curGeneralInfo._star+1);
		if(_curGeneralInfo.Lv<star._limitGeneralsLevel)
		{
			WSMessageDlg.DoModal(Language.Get("升级{0}星需要武将达到{1}级",_curGeneralInfo._star+1,star._limitGeneralsLevel),true);
			return;
		}

		PlayerInfo playerInfo=Game.getGame()._playerInfo;
		if(!playerInfo.HasEnoughItem(_itemIdDictonary))
		{
			WSMessageDlg.DoModal(Language.Get("道具不足"),true);
			return;
		}
		playerInfo.BackupOneGeneralAddition(_curGeneralInfo);
		SendRequestUpgradeStar(_curGeneralInfo._gID);
	}

	/// <summary>
	/// Snapshots _curStep before sending so the response can tell whether the step went up.
	/// </summary>
	private void UpgradeStepOnce()
	{
		if(playingStarEffect)
		{
			return;
		}
		if(quick)
		{
			return;
		}
		PlayerInfo playerInfo=Game.getGame()._playerInfo;
		if(!playerInfo.HasEnoughItem(_itemIdDictonary))
		{
			WSMessageDlg.DoModal(Language.Get("道具不足"),true);
			return;
		}
		quick=false;
		_curStep=_curGeneralInfo._step;
		playerInfo.BackupOneGeneralAddition(_curGeneralInfo);
		UpdateInfo(_curGeneralInfo);
		SendRequestUpgradeStepInStar(_curGeneralInfo._gID);
	}

	/// <summary>
	/// Starts the quick loop with zero wait; each later iteration is scheduled by the step response
	/// handler.
	/// </summary>
	private void UpgradeStepQuick()
	{
		if(playingStarEffect)
		{
			return;
		}
		if(quick)
		{
			return;
		}
		PlayerInfo playerInfo=Game.getGame()._playerInfo;
		if(!playerInfo.HasEnoughItem(_itemIdDictonary))
		{
			WSMessageDlg.DoModal( Language.Get("道具不足"),true);
			return;
		}
		quick=true;
		SetCancelButtonDisplay(true);
		playerInfo.BackupOneGeneralAddition(_curGeneralInfo);
		_lastRequestTime=Time.realtimeSinceStartup;
		StartCoroutine(Step(0f));
	}

	/// <summary>
	/// Runs one quick iteration. It rechecks quick after the wait, so a cancel during the wait
	/// stops the loop, and it rechecks items because each step spends them.
	/// </summary>
	private IEnumerator Step(float wait)
	{
		yield return new WaitForSeconds(wait);
		_lastRequestTime=Time.realtimeSinceStartup;
		if(!quick)
		{
			SetCancelButtonDisplay(false);
			yield break;
		}
		PlayerInfo playerInfo=Game.getGame()._playerInfo;
		if(!playerInfo.HasEnoughItem(_itemIdDictonary))
		{
			WSMessageDlg.DoModal(Language.Get("道具不足"),true);
			quick=false;
			SetCancelButtonDisplay(false);
			yield break;
		}

		_curStep=_curGeneralInfo._step;
		SendRequestUpgradeStepInStar(_curGeneralInfo._gID);
	}

	/// <summary>
	/// Clearing quick ends the loop: Step returns at its check, and the response handler schedules
	/// no further iteration.
	/// </summary>
	private void UpgradeStepCancel()
	{
		quick=false;
		StopCoroutine(Step(0f));
		SetCancelButtonDisplay(false);
	}

	private void SetCancelButtonDisplay(bool b)
	{
		NGUITools.SetActive(_btnUpStepCancel,b);
		NGUITools.SetActive(_btnUpStepQuick,!b);
	}

	/// <summary>
	/// Ignored while the quick loop runs.
	/// </summary>
	private void Rule()
	{
		if(quick)
		{
			return;
		}
		Game.getGame().ShowRuleUI("rule_upgradestar",null);
	}

	#endregion

	/// <summary>
	/// Serializes the request, then rewinds the stream so Send reads it from the start; 3020 is the
	/// command code passed to Send.
	/// </summary>
	public void SendRequestUpgradeStar(long id)
	{
		OfficerUpgradeStarRequest request = new OfficerUpgradeStarRequest();
		request.officerId = id;
		
		Stream tream = new MemoryStream();
		ProtoBuf.Serializer.Serialize<OfficerUpgradeStarRequest>(tream, request);
		
		tream.Seek(0, SeekOrigin.Begin);
		Game.getGame().Send(3020, tream, true);
	}


	/// <summary>
	/// Same pattern as the star request, with command code 3021.
	/// </summary>
	public void SendRequestUpgradeStepInStar(long id)
	{
		OfficerUpgradeStepInStarRequest request = new OfficerUpgradeStepInStarRequest();
		request.officerId = id;
		
		Stream tream = new MemoryStream();
		ProtoBuf.Serializer.Serialize<OfficerUpgradeStepInStarRequest>(tream, request);
		
		tream.Seek(0, SeekOrigin.Begin);
		Game.getGame().Send(3021, tream, true);
	}

	/// <summary>
	/// The handler is registered only while the panel is enabled, so responses that arrive while it
	/// is disabled are not handled here.
	/// </summary>
	public void OnEnable()
	{
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}

	public void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}

	public void OnReceiveEvent(int cmd, byte[] data)
	{
		switch((CMD)cmd)
		{
		case CMD.CMD_CARD_UPGRADE_STAR:
			OfficerUpgradeStarResponse response=ProtoBuf.Serializer.Deserialize<OfficerUpgradeStarResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.CMD_CARD_UPGRADE_STAR,response,1);

			if(response.messageResponse.state==0)
			{
				// Success re-fetches the card; its CMD_ONE_CARD response drives the attribute
				// popup and the star effect.
				Game.getGame().SendGetOneCard(response.officerId);
				WSMessageDlg.DoModal(Language.Get("升星成功"),true);
			}
			else 
			{
				WSMessageDlg.DoModal(response.messageResponse.msg,true);
			}
			break;
		case CMD.CMD_ONE_CARD:
			OneCardResponse res=ProtoBuf.Serializer.Deserialize<OneCardResponse>(Game.BytesToStream(data));

			if(res.messageResponse.state==0)
			{
				PlayerInfo playerInfo=Game.getGame()._playerInfo;
				GeneralInfo generalInfo=playerInfo.GetGeneralWithGID(res.officerInfo.officerId);
				_curGeneralInfo=generalInfo;
				UIAttributeUp.Play(playerInfo.GetOneGeneralChange(_curGeneralInfo),false);
				PlayStarEffect();
			}
			break;
		case CMD.CMD_CARD_UPGRADE_STEP_IN_STAR:

			OfficerUpgradeStepInStarResponse stepResponse=ProtoBuf.Serializer.Deserialize<OfficerUpgradeStepInStarResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.CMD_CARD_UPGRADE_STEP_IN_STAR,stepResponse,1);
			if(stepResponse.messageResponse.state==0)
			{
				PlayerInfo playerInfo=Game.getGame()._playerInfo;
				GeneralInfo generalInfo=playerInfo.GetGeneralWithGID(stepResponse.officerId);
				_curGeneralInfo=generalInfo;
				// A step counts as a success when the server's step exceeds the snapshot, e.g.
				// snapshot 3 and new step 5 after a double step. Success also ends quick mode.
				if(generalInfo._step>_curStep)
				{
					quick=false;
					string str=Language.Get("升阶成功");
					if(stepResponse.touchMoreStep || stepResponse.touchHiddenStep)
					{
						if(stepResponse.touchMoreStep)
						{
							str+=Language.Get("触发连升两阶!");
						}
						if(stepResponse.touchHiddenStep)
						{
							str+=Language.Get("触发隐藏属性,当前升阶上限+1 !");
						}
					}
					WSMessageDlg.DoModal(str,true);

					UIAttributeUp.Play(playerInfo.GetOneGeneralChange(_curGeneralInfo),false);
					// After a success quick is already false, so the tween always plays here. On
					// failure in quick mode the tween is skipped, to keep the loop fast.
					PlayStepEffect(true,!quick);
				}
				else
				{
					PlayStepEffect(false,!quick);
				}
				// This keeps requests at least 0.4 seconds apart: 0.15 seconds since the last
				// request gives a wait of 0.25.
				if(quick)
				{
					float passTime=Time.realtimeSinceStartup-_lastRequestTime;
					if(passTime>0.4f)
					{
						StartCoroutine(Step(0f));
					}
					else
					{
						StartCoroutine(Step(0.4f-passTime));
					}
				}
			}
			else
			{
				quick=false;
				// With quick cleared, this Step call takes its early branch and only restores the
				// quick/cancel buttons.
				StartCoroutine(Step(0f));
				WSMessageDlg.DoModal(stepResponse.messageResponse.msg,true);
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Stores the outcome for OnTweenAlphaFinished. When alpha is set it fades in the progress
	/// background and moves the particle to the current step; otherwise it finishes at once.
	/// </summary>
	private void PlayStepEffect(bool success,bool alpha)
	{
		this.success=success;

		Game.PlayUpgradeSound("package_Sound_normal/common_equip_lvlup");

		if(alpha)
		{
			if(_steps.Count>=_curGeneralInfo._step)
			{
				_tweenAlpha.ResetToBeginning();
				_tweenAlpha.Play();

				if(_stepParticle!=null)
				{
					Vector3 position=_stepParticle.transform.localPosition;
					// Particle x is begin+interval*step, e.g. -140+35*4 = 0 for step 4.
					position.x=begin+interval*_curGeneralInfo._step;
					_stepParticle.transform.localPosition=position;
					NGUITools.SetActive(_stepParticle,true);
				}
			}
		}
		else
		{
			OnTweenAlphaFinished();
		}
	}

	private int begin=-140;
	private int interval=35;

	/// <summary>
	/// Called directly by PlayStepEffect when no tween plays. On success it plays success
	/// animations on nodes _curStep up to step-1, e.g. nodes 3 and 4 for 3→5. On failure it plays
	/// the break animation on the node that was attempted. It then redraws.
	/// </summary>
	public void OnTweenAlphaFinished()
	{
		if(success)
		{
			if(_steps.Count>=_curGeneralInfo._step)
			{
				
				for(int i=_curStep;i<_curGeneralInfo._step;i++)
				{
					UIStepNode step=_steps[i];
					step._aniSuccess.Play(null);
				}
			}
		}
		else
		{
			if(_steps.Count>_curGeneralInfo._step)
			{
				UIStepNode step=_steps[_curGeneralInfo._step];
				step._aniBroke.Play(null);
			}
		}

		if(_stepParticle!=null)
		{
			NGUITools.SetActive(_stepParticle,false);
		}
		UpdateInfo(_curGeneralInfo);
	}


	/// <summary>
	/// Builds a fresh effect copy. It greys each node below _curStep, as set by the last
	/// UpdateInfo, reparents the node's copy onto the effect, and flies it to the effect centre
	/// after the scale-up, with starts staggered by one throb length.
	/// </summary>
	private void PlayStarEffect()
	{
		playingStarEffect=true;
		moveCount=0;
		Game.PlayUpgradeSound("package_Sound_normal/M_Fun_Heroup");
		if(_starEffect!=null)
		{
			GameObject.Destroy(_starEffect.gameObject);
		}
		GameObject starObj=(GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UIStarEffect",".prefab",typeof(GameObject),false);
		GameObject obj=UIRootManage.AddChild(_starEffectParent.gameObject,starObj,null,UIRootManage.UIType.UI_TYPE_DEFAULT,UIPageName.None);
		obj.transform.localPosition=_starEffectPos;

		_starEffect=obj.GetComponent<UIStarEffect>();
		_starEffect.Reset();

		//先放大，这个时间是放大的时间和延时时间
		float restTime=_starEffect._tweenScale.duration+_starEffect._tweenScale.delay;
		//粒子移动花这么长时间，可以抖动几次
		float moveTime=2f;
		//抖动的时间是从头到尾的时间
		float throbTime=_starEffect._tweenThrob.duration;

		//将所有的点都过滤出来
		List<UIStepNode> nodes=new List<UIStepNode>();
		for(int i=0;i<_steps.Count;i++)
		{
			if(_curStep>i)
			{
				UIStepNode node=_steps[i];
				nodes.Add(node);
			}
		}

		for(int i=0;i<nodes.Count;i++)
		{
			UIStepNode node=nodes[i];
			NGUITools.SetGrey(node._step,true,true);
			NGUITools.SetActive(node._copy.gameObject,true);
			node._copy.transform.parent=_starEffect.transform;
			
			Hashtable ht=new Hashtable();
			ht.Add("time",moveTime);
			// E.g. a rest of 0.5 and a throb of 0.3 start flights at 0.5, 0.8 and 1.1 seconds.
			ht.Add("delay",restTime+i*throbTime);
			ht.Add("position",Vector3.zero);
			ht.Add("islocal",true);
			ht.Add("onstart","StepMoveStart");
			ht.Add("onstarttarget",this.gameObject);
			ht.Add("onstartparams",node);
			ht.Add("oncomplete","StepMoveEnd");
			ht.Add("oncompletetarget",this.gameObject);	
			ht.Add("oncompleteparams",node);
			iTween.MoveTo(node._copy.gameObject,ht);
		}
		_starEffect._tweenScale.enabled=true;
	}

	/// <summary>
	/// Each flight start restarts the throb, so the effect pulses once per arriving node.
	/// </summary>
	private void StepMoveStart(UIStepNode node)
	{
		_starEffect._tweenThrob.ResetToBeginning();
		_starEffect._tweenThrob.Play();
	}

	/// <summary>
	/// Resets the node, which returns its copy home. When every flight has ended it fades the
	/// effect, with OnStarEffectFadeFinished as the callback.
	/// </summary>
	private void StepMoveEnd(UIStepNode node)
	{
		node.Reset();
		moveCount++;
		if(moveCount>=_curStep)
		{
			_starEffect._tweenAlpha.callWhenFinished="OnStarEffectFadeFinished";
			_starEffect._tweenAlpha.eventReceiver=this.gameObject;
			_starEffect._tweenAlpha.ResetToBeginning();
			_starEffect._tweenAlpha.Play();
		}
	}

	/// <summary>
	/// Removes the effect and plays the loop animation of the newest star, e.g. _star 3 uses
	/// _stars[2]. If there is no star to animate, it goes straight to the final callback.
	/// </summary>
	private void OnStarEffectFadeFinished()
	{
		if(_starEffect!=null)
		{
			GameObject.Destroy(_starEffect.gameObject);
		}
		if(_curGeneralInfo._star>0 && _stars.Count>=_curGeneralInfo._star)
		{
			SPLoopAni ani=_stars[_curGeneralInfo._star-1]._effect;
			if(ani!=null)
			{
				ani.Play(PlayStarAniCallback);
			}
		}
		else
		{
			PlayStarAniCallback();
		}
	}

	/// <summary>
	/// Unblocks the step buttons, redraws, and closes the panel once the maximum star is reached.
	/// </summary>
	private void PlayStarAniCallback()
	{
		playingStarEffect=false;
		UpdateInfo(_curGeneralInfo);
		if(_curGeneralInfo._star>=Game.getGame()._wsGeneralsStarContainer._maxStar)
		{
			Close();
		}
	}
}

/// <summary>
/// Table cell showing one cost item and its amount; a click reports the item id to the delegate.
/// </summary>
public class UIIconSquare:OWTableViewCell
{
	public UISprite _icon;
	public UISprite _background;
	public UISprite _frame;
	public UILabel _labelNumber;

	private OnDelegateWithInt _intDelegate;
	private int _intIndex;

	public void UpdateInfo (int itemId,int num,OnDelegateWithInt del)
	{
		// Despite its name, this stores the item id that Click passes back.
		_intIndex=itemId;
		_intDelegate=del;
		WSUITools.GetOrAddUIEventTrigger(this.gameObject,this,"Click");
		DropItem itemInfo=Game.getGame().GetItemDisplayInfo(itemId);

		_background.atlas=itemInfo._atlas;
		_icon.atlas=itemInfo._atlas;
		_frame.atlas=itemInfo._atlas;
		_background.spriteName=itemInfo.background;
		_icon.spriteName=itemInfo.icon;
		_frame.spriteName=itemInfo.frame;

		PlayerInfo playerInfo=Game.getGame()._playerInfo;
		// Gold is checked against _cardSoul and shows only the needed amount, red when short.
		// Other items show "owned/needed", with the owned count green or red.
		if(itemId==Game.getGame()._config.goldItemId)
		{
			if(playerInfo._cardSoul<num)
			{
				_labelNumber.text=Global.Red(num);
			}
			else
			{
				_labelNumber.text=Global.Green(num);
			}
		}
		else
		{
			int myNum=0;
			CItem citem=playerInfo.GetCItemInfoByItemId(itemId);
			if(citem!=null)
			{
				myNum=citem._count;
			}
			if(myNum>=num)
			{
				_labelNumber.text=string.Format("{0}/{1}",Global.Green(myNum),num);
			}
			else
			{
				_labelNumber.text=string.Format("{0}/{1}",Global.Red(myNum),num);
			}
		}
	}

	private void Click()
	{
		if(_intDelegate!=null)
		{
			_intDelegate(_intIndex);
		}
	}
}
