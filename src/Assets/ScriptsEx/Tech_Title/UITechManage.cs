/*
 * Shows the player's tech for three army types and opens a detail panel for one of them. It also
 * asks before a diamond-paid reset and redraws when the server replies. Init fills three
 * UITechUnit cards and hands each a callback that opens a UITechDetail panel, which is kept in
 * _detailUI until OnDetailClose runs. Server replies come through OnReceiveEvent only while the
 * component is enabled. While the TECH guide step is current, its pointer goes from the pike
 * card's open button, to the detail panel's back button, to this panel's back button, and Close
 * finishes the guide.
 */
using UnityEngine;
using ixteTro;
using ProtoBuf;

public class UITechManage : UIBase
{
	public UITechUnit 	_pikeUnit;
	public UITechUnit 	_archerUnit;
	public UITechUnit 	_cavalryUnit;
	
	public GameObject  	_btnBack;
	public GameObject  	_btnResetDiamond;
	public GameObject  	_btnDesc;
	
	public UILabel		_labelHammer;
	
	private RPGManage	_rpgDelegate;
	private UITechDetail _detailUI;

	/// <summary>
	/// Must run before the panel is used. It stores the tag and close callback for UIBase.Close and
	/// keeps the RPGManage for diamond checks and for detail panels. It wires the three buttons to
	/// OnBtnClick by method name and hides the description button when _isAppleCheck is set.
	/// </summary>
	public void Init(int tag, OnDelegateWithInt closeDelegate, RPGManage del)
	{
		InitBase(tag, closeDelegate);
		
		_rpgDelegate = del;
		
		WSUITools.GetOrAddUIEventTrigger(_btnBack, this, "OnBtnClick");
		WSUITools.GetOrAddUIEventTrigger(_btnResetDiamond, this, "OnBtnClick");
		WSUITools.GetOrAddUIEventTrigger(_btnDesc, this, "OnBtnClick");
		NGUITools.SetActive(_btnDesc, !LCClientConfig.Instance._clientConfig._isAppleCheck);
		
		UpdateView();

		SetGuideUI();
	}

	/// <summary>
	/// Starts the TECH guide on the pike card's open button; nothing is shown when that guide step
	/// is not current.
	/// </summary>
	private void SetGuideUI()
	{
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		if (guideManage.CheckCurGuide(WSGuideType.TECH))
		{
			UIGuideNewManage.Show(string.Empty, _pikeUnit._btnOpen.gameObject, null, true);
		}
	}
	
	private void UpdateView()
	{
		PGTech data = Game.getGame()._playerInfo._tech;
		_pikeUnit.Init(data._pikeInfo, OpenPike);
		_archerUnit.Init(data._archerInfo, OpenArcher);
		_cavalryUnit.Init(data._cavalryInfo, OpenCavalry);
		
		_labelHammer.text = Game.getGame()._playerInfo._hammer.ToString();
	}
	
	/// <summary>
	/// Only the pike entry is part of the guide, so only it calls ResetParent on its button before
	/// opening the detail.
	/// </summary>
	private void OpenPike()
	{
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		if (guideManage.CheckCurGuide(WSGuideType.TECH))
		{
			UIGuideNewManage.ResetParent(_pikeUnit._btnOpen.gameObject);
		}
		OpenDetail(ArmyType.ARMY_TYPE_QIANG);
	}
	
	private void OpenArcher()
	{
		OpenDetail(ArmyType.ARMY_TYPE_GONG);
	}

	private void OpenCavalry()
	{
		OpenDetail(ArmyType.ARMY_TYPE_QI);
	}
	
	/// <summary>
	/// Each call instantiates a fresh detail prefab under the centre anchor. Its UITechDetail is
	/// kept in _detailUI, which OnReceiveEvent refreshes and OnDetailClose clears.
	/// </summary>
	private void OpenDetail(ArmyType armyType)
	{
		GameObject parent	= UIRootManage.Instance._anchorCenter.gameObject;
		GameObject prefab 	= (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Technology/UI_Tech_Detail", ".prefab", typeof(GameObject));
		
		GameObject panelObj = UIRootManage.AddChild(parent, prefab, null);
		_detailUI 			= panelObj.GetComponent<UITechDetail>();
		_detailUI.Init(armyType, OnDetailClose, _rpgDelegate);
	}
	
	/// <summary>
	/// Called by the detail panel on closing. While the TECH guide is current, the pointer moves
	/// from the detail's back button to this panel's back button. _detailUI is then cleared so
	/// later replies skip the detail refresh.
	/// </summary>
	private void OnDetailClose()
	{
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		if (_detailUI != null && guideManage.CheckCurGuide(WSGuideType.TECH))
		{
			UIGuideNewManage.ResetParent(_detailUI._btnBack.gameObject);
			UIGuideNewManage.Show(string.Empty,_btnBack, null,true);
		}
		
		_detailUI = null;
	}

	/// <summary>
	/// Buttons are matched by reference against the sender. The reset button only opens a
	/// confirmation showing GetResetCost; the reset itself waits for OnResetDiamond.
	/// </summary>
	private void OnBtnClick(GameObject obj)
	{
		if (_btnBack == obj)
		{
			Close();
		}
		else if (_btnResetDiamond == obj)
		{
			PGTech data		= Game.getGame()._playerInfo._tech;
			WSMessageBox.DoModal(
				new WSMessageBoxDelegate(OnResetDiamond), 
				1, 
				Language.Get("提示"), 
				Language.Get("将要花费{0}个钻石来重置科技", data.GetResetCost().ToString()), 
				Language.Get("确定"), 
				Language.Get("取消"), 
				true);
		}
		else if (_btnDesc.gameObject == obj)
		{
			Game.getGame().ShowRuleUI("rule_technology", null);
		}
	}

	/// <summary>
	/// Only btnIndex 1 goes on to ResetByDiamond; any other index does nothing.
	/// </summary>
	void OnResetDiamond(int count, int btnIndex)
	{
		if (btnIndex == 1)
		{
			ResetByDiamond();
		}
	}

	void OnResetMoney(int count, int btnIndex)
	{
		if (btnIndex == 1)
		{
			ResetBySoul();
		}
	}

	/// <summary>
	/// The current cavalry, archer and pike levels are pushed to activity missions before closing.
	/// The TECH guide is finished here if current, then base.Close passes the tag to the close
	/// delegate before the GameObject is destroyed.
	/// </summary>
	void Close()
	{
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		playerInfo._activityInfo.UpdateMission(WSConditionType.Tech_Qi, playerInfo._tech._cavalryInfo._level);
		playerInfo._activityInfo.UpdateMission(WSConditionType.Tech_Gong, playerInfo._tech._archerInfo._level);
		playerInfo._activityInfo.UpdateMission(WSConditionType.Tech_Qiang, playerInfo._tech._pikeInfo._level);
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		if (guideManage.CheckCurGuide(WSGuideType.TECH))
		{
			UIGuideNewManage.ResetParent(_btnBack);
			guideManage.SendGuideFinish();
			guideManage.FinishCurGuide();
			guideManage._justFinishGuide = true;
		}
		base.Close();
		Destroy(this.gameObject);
	}

	void ResetBySoul()
	{

	}
	
	/// <summary>
	/// Stops locally when CheckPlayerDiamond rejects the reset cost; otherwise the reset request is
	/// sent to the server.
	/// </summary>
	void ResetByDiamond()
	{
		PGTech data			= Game.getGame()._playerInfo._tech;
		if (!_rpgDelegate.CheckPlayerDiamond(data.GetResetCost())) return;
		
		Game.getGame().SendTechResetDiamond();
	}
	
	/// <summary>
	/// Registration follows the enabled state, so a disabled panel receives no server replies.
	/// </summary>
	public void OnEnable()
	{
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}

	public void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}
	
	/// <summary>
	/// Strengthen and upgrade replies never redraw directly. On success they back up addition data
	/// and request money and the full tech list. The later CMD_ALL_TECHNOLOGY reply then refreshes
	/// the detail panel, the three cards and the hammer count, and plays the change from
	/// GetAdditionDataChange. A non-zero state shows the server message instead.
	/// </summary>
	public void OnReceiveEvent(int cmd, byte[] data)
	{
		switch ((CMD)cmd)
		{
		case CMD.CMD_ALL_TECHNOLOGY:
			ShowArmysResponse technologyResponse = Serializer.Deserialize<ShowArmysResponse>(Game.BytesToStream(data));
			if (technologyResponse.messageResponse.state == 0)
			{
				if (_detailUI != null)
				{
					_detailUI.RefreshCell();
				}

				UpdateView();
				PlayerInfo playerInfo	= Game.getGame()._playerInfo;					
				PlayerInfo.AdditionData tempAdditionData = playerInfo.GetAdditionDataChange();
				UIAttributeUp.Play(tempAdditionData, true);
			}
			break;
		case CMD.CMD_TECH_STRENGTHEN:
			ArmyStrengthenResponse strengthenResponse = Serializer.Deserialize<ArmyStrengthenResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.CMD_TECH_STRENGTHEN, strengthenResponse, 1);
			
			if (strengthenResponse.messageResponse.state == 0)
			{
				PlayerInfo playerInfo	= Game.getGame()._playerInfo;
				playerInfo.BackupAdditionData();
				Game.getGame().SendRequestPlayerMoney(true);				
				Game.getGame().SendAllTechnology(true);
			}
			else
			{
				WSMessageDlg.DoModal(strengthenResponse.messageResponse.msg, true);
			}
			// Whether the strengthen succeeded or not, the TECH guide points at the open detail
			// panel's back button.
			PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
			if (guideManage.CheckCurGuide(WSGuideType.TECH))
			{
				if (_detailUI != null)
				{
					UIGuideNewManage.Show(string.Empty, _detailUI._btnBack.gameObject, null, true);
				}
			}
			break;
		case CMD.CMD_TECH_UPGRADE:
			ArmyUpGradeResponse upgradeResponse = Serializer.Deserialize<ArmyUpGradeResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.CMD_TECH_UPGRADE, upgradeResponse, 1);
			
			if (upgradeResponse.messageResponse.state == 0)
			{
				PlayerInfo playerInfo	= Game.getGame()._playerInfo;
				playerInfo.BackupAdditionData();
				Game.getGame().SendRequestPlayerMoney(true);
				Game.getGame().SendAllTechnology(true);
			}
			else
			{
				WSMessageDlg.DoModal(upgradeResponse.messageResponse.msg, true);
			}
			break;
		}
	}
}
