/*
 * A society tech panel with two tabs, normal and war, listing the techs stored in the player's
 * society tech info. Init only sends a tech list request. A successful SOCIETY_TECH_CHECK reply
 * selects the normal tab, and that rebuilds the table through ConfigCellAtTable from whichever
 * list the current state names. Clicking a tech that is not at max level sends a contribute check.
 * Its reply stores the player's total contribution and opens a contribute popup, and
 * SOCIETY_TECH_CONTRIBUTE_DO replies refresh that popup. Replies are received only while the panel
 * is enabled.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ixteTro;
using ProtoBuf;

public class UISocietyTech : MonoBehaviour, OWTableViewDelegate
{
    public GameObject _btnClose;
    public GameObject _btnNormal;
    public GameObject _btnWar;
    public OWTableView _table;
	
	/// <summary>
	/// The currently selected tab button. It is null until the first SwitchTag.
	/// </summary>
	private GameObject _lastSender;
	/// <summary>
	/// Chooses which list ConfigCellAtTable reads.
	/// </summary>
	private UIState _curState = UIState.Normal;
    /// <summary>
    /// The most recently opened contribute popup, refreshed by contribute-do replies.
    /// </summary>
    private UISocietyContribute _contributeUI;

    void Awake()
    {
        // The table calls back into ConfigCellAtTable, so this delegate must be set before any
        // UpdateTable.
        _table.Init(this);
		
        WSUITools.GetOrAddUIEventTrigger(_btnClose, this, "Close");
		// The button message passes the pressed button as SwitchTag's sender.
		WSUITools.GetOrAddUIButtonMessage(_btnNormal, gameObject, "SwitchTag");
		WSUITools.GetOrAddUIButtonMessage(_btnWar, gameObject, "SwitchTag");
    }
	
	/// <summary>
	/// The list appears only when the SOCIETY_TECH_CHECK reply arrives in OnReceiveEvent.
	/// </summary>
	public void Init()
	{
		//请求科技列表
		Game.getGame().SendSocietyTechCheck();
	}

    public void Close()
    {
        PGResouceManage.Instance.DestroyRes(gameObject);
    }
	
	/// <summary>
	/// Instantiates a fresh cell prefab for each index and returns null once the index passes the
	/// end of the active list.
	/// </summary>
	public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
	{
		if (_curState == UIState.Normal)
		{
			//常规科技
			List<PGSocietyTechNormalInfo> normalList = Game.getGame()._playerInfo._societyInfo._techInfo._normalList;
			if (index < normalList.Count)
			{
				GameObject prefabInstance = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Tech_Cell", ".prefab");
				GameObject cell = UIRootManage.AddChild(table._uiTable.gameObject, prefabInstance);
				UISocietyTechCell uiCell = cell.GetComponent<UISocietyTechCell>();
				uiCell.Init(normalList[index], ClickNormalCell);
				return uiCell;
			}
		}
		else if (_curState == UIState.War)
		{
			//战争科技
			List<PGSocietyTechWarInfo> warList = Game.getGame()._playerInfo._societyInfo._techInfo._warList;
			if (index < warList.Count)
			{
				GameObject prefabInstance = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Tech_Cell", ".prefab");
                GameObject cell = UIRootManage.AddChild(table._uiTable.gameObject, prefabInstance);
				UISocietyTechCell uiCell = cell.GetComponent<UISocietyTechCell>();
				uiCell.Init(warList[index], ClickWarCell);
				return uiCell;
			}
		}
		return null;
	}
	
	//点击常规科技按钮
	public void ClickNormalCell(int techId)
	{
		// An unknown id is ignored without a message. A max-level tech shows a notice and sends no
		// request.
		PGSocietyTechInfo techInfo = Game.getGame()._playerInfo._societyInfo._techInfo;
		PGSocietyTechNormalInfo normalInfo = techInfo.FindNormal(techId);
		if (normalInfo == null)
		{
			return;
		}
		if (normalInfo.IsMaxLevel())
		{
			WSMessageDlg.DoModal(Language.Get("此科技已经满级"));
			return;
		}
		
		//请求贡献
		Game.getGame().SendSocietyContributeCheck(SociatyTechType.SociatyTechNormal, techId);
	}
	
	//点击战争科技按钮
	public void ClickWarCell(int techId)
	{
		// Same checks as ClickNormalCell, but against the war list.
		PGSocietyTechInfo techInfo = Game.getGame()._playerInfo._societyInfo._techInfo;
		PGSocietyTechWarInfo warInfo = techInfo.FindWar(techId);
		if (warInfo == null)
		{
			return;
		}
		if (warInfo.IsMaxLevel())
		{
			WSMessageDlg.DoModal(Language.Get("此科技已经满级"));
			return;
		}
		
		//请求贡献
		Game.getGame().SendSocietyContributeCheck(SociatyTechType.SociatyTechWar, techId);
	}
	
	//切页签
	public void SwitchTag(GameObject sender)
	{
		// Pressing the already selected tab does nothing, which avoids a table rebuild.
		if (sender == _lastSender)
		{
			return;
		}
		// The new button is selected before the old one is cleared. On the first call there is no
		// old one.
		UIButtonSelect button = sender.GetComponent<UIButtonSelect>();
		button.Select = true;
		if (_lastSender != null)
		{
			button = _lastSender.GetComponent<UIButtonSelect>();
			button.Select = false;
		}
		_lastSender = sender;
		// Only the two known buttons change state and rebuild the table, but any sender still
		// becomes _lastSender.
		if (sender == _btnNormal)
		{
			//常规科技
			_curState = UIState.Normal;
			_table.UpdateTable();
		}
		else if (sender == _btnWar)
		{
			//战争科技
			_curState = UIState.War;
			_table.UpdateTable();
		}
	}
    #region 协议
    public void OnEnable()
    {
        // Paired with OnDisable, so a disabled panel gets no replies.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
			//请求科技列表
            case CMD.SOCIETY_TECH_CHECK:
            {
                SociatyTechCheckResponse response = Serializer.Deserialize<SociatyTechCheckResponse>(Game.BytesToStream(data));
				// A failed list reply is dropped silently.
				if (response.messageResponse.state == 0)
				{
					// If the normal tab is already selected, SwitchTag returns early, so the table
					// is not rebuilt here.
					SwitchTag(_btnNormal);
				}
            }
                break;
			
			//请求贡献
			case CMD.SOCIETY_TECH_CONTRIBUTE_CHECK:
			{
				SociatyContributeCheckResponse response = Serializer.Deserialize<SociatyContributeCheckResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.SOCIETY_TECH_CONTRIBUTE_CHECK, response, 1);
				if (response.messageResponse.state == 0)
				{
					PlayerInfo info = Game.getGame()._playerInfo;
					PGSocietyShopInfo shopInfo = info._societyInfo._shopInfo;
					// The total contribution is written into the shop info, not the tech info.
					shopInfo._myContribute = response.myTotalContribute;
					
					GameObject prefabInstance = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Contribute", ".prefab");
					// The popup is parented to the centre anchor rather than to this panel, so it
					// outlives a rebuild of this table.
					GameObject uiInstance = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefabInstance);
					_contributeUI = uiInstance.GetComponent<UISocietyContribute>();
                    PGSocietyTechInfo techInfo = info._societyInfo._techInfo;
                    // A reply type that is neither normal nor war leaves the popup created but
                    // never initialized.
                    if (response.type == SociatyTechType.SociatyTechNormal)
                    {
                        PGSocietyTechNormalInfo normalInfo = techInfo.FindNormal(response.techId);
                        _contributeUI.Init(normalInfo, response.contributeInfo, CloseContributeBack);
                    }
                    else if (response.type == SociatyTechType.SociatyTechWar)
                    {
                        PGSocietyTechWarInfo warInfo = techInfo.FindWar(response.techId);
                        _contributeUI.Init(warInfo, response.contributeInfo, CloseContributeBack);
                    }
				}
				else
				{
					WSMessageDlg.DoModal(response.messageResponse.msg);
				}
			}
				break;
				
			//贡献
			case CMD.SOCIETY_TECH_CONTRIBUTE_DO:
			{
				SociatyContributeDoResponse response = Serializer.Deserialize<SociatyContributeDoResponse>(Game.BytesToStream(data));
				if (response.messageResponse.state == 0)
				{
					// Fills the two placeholders with the society score and the personal score
					// from the reply.
					WSMessageDlg.DoModal(Language.Get("你获得了{0}点军团公共贡献，{1}点军团个人贡献", response.sociatyScroe, response.myScroe));
					// Without an open popup, only the message is shown.
					if (_contributeUI != null)
					{
						_contributeUI.RefreshUI(response.contributeInfo);
					}
				}
			}
				break;
        }
    }
    #endregion

    /// <summary>
    /// Passed to the popup as its close callback; rebuilding picks up any new levels and
    /// experience.
    /// </summary>
    private void CloseContributeBack()
    {
        _table.UpdateTable();
    }

    /// <summary>
    /// Numbered from 1; only these two states are handled anywhere in the panel.
    /// </summary>
    private enum UIState
    {
        Normal = 1,
        War = 2,
    }
}
