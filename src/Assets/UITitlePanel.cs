/*
 * Lets the player browse titles by category, inspect one and wear or remove it. Tabs set _curTag,
 * and UpdateTableView reloads _titlels, which ConfigCellAtTable turns into UITitleCell rows. A row
 * click reaches UpdateSelectData, which fills the detail area and sets _curTitleType. That type
 * decides what Confirm sends. Server replies arrive through OnReceiveEvent: a change closes the
 * panel, a look fills the condition line or starts a countdown, and a new title is passed to the
 * title manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ixteTro;
using ProtoBuf;

public class UITitlePanel : MonoBehaviour, OWTableViewDelegate
{
	public delegate void ChangeTitleCallback();
	/// <summary>
	/// Confirm modes chosen by UpdateSelectData: Type1 is the owned, worn title (confirm removes
	/// it), Type2 is an owned title not worn (confirm wears it), and Type3 is unowned (button
	/// greyed, Confirm sends nothing).
	/// </summary>
	public enum TitleType
	{
		Type1,
		Type2,
		Type3,
	}
	
	public TweenScale 				_tweenScale;

	public GameObject 				_btnConfirm;
	public GameObject 				_btnCancel;
	public GameObject 				_btnChengjiu;
	public GameObject 				_btnTianTi;
	public GameObject 				_btnWuShuang;
	public GameObject 				_btnXiTong;
	public GameObject 				_btnXianShi;
	public GameObject				_Intro;
	
	public UILabel					_lbAttr;
	public UILabel					_lbWuShuang;

	public  UILabel					_lbConfirmText;
	public UILabel					_lbNotTitle;
	private GameObject 				_lastBtn;
	
	public UILabel					_selectTitleName;
	public PGUITextureTools			_selectTitleTex;
	public UILabel 					_lbInfo;
	public UILabel 					_lbCondition;
	public OWTableView				_tableView;
	private List<CUITitleData> 		_titlels;
	private PlayerInfo 				_playerInfo;
	private bool 					isDestroy = false;
	
	private CUITitleData 			_curTitleInfo;
	private TitleType 				_curTitleType = TitleType.Type3;

	private ChangeTitleCallback 	_changeTitleCallback;
	
	private Color 					_colorNormal = new Color(1f, 1f, 1f, 1f);
	private Color 					_colorBlack = new Color(0f, 0f, 0f, 1f);

	/// <summary>
	/// The selection marker currently shown; UpdateSelectRight hides it when another row reports a
	/// different one.
	/// </summary>
	private GameObject				_curSelectRight = null;

	private WSTitleType				_curTag = WSTitleType.CHENG_JIU; 

	private int 					_leftSeconds = -1;		//显示用
	
	/// <summary>
	/// Clears the manager's new-title flag and calls closeCallback immediately. It wires buttons by
	/// method name and shows the worn title's details at once. The tab named by type is opened only
	/// in Begin, after the opening tween finishes.
	/// </summary>
	public void Init(ChangeTitleCallback callback, OnDelegateWithNoArgs closeCallback, WSTitleType type = WSTitleType.CHENG_JIU)
	{
		_playerInfo = Game.getGame()._playerInfo;
		_playerInfo._playerTitleMG._bIsNew = false;
		_changeTitleCallback = callback;
		closeCallback();
		WSUITools.GetOrAddUIButtonMessage(_btnConfirm, this.gameObject, "Confirm");
		WSUITools.GetOrAddUIButtonMessage(_btnCancel, this.gameObject, "Close");
		WSUITools.GetOrAddUIButtonMessage(_btnChengjiu, this.gameObject, "ClickTag");
		WSUITools.GetOrAddUIButtonMessage(_btnTianTi, this.gameObject, "ClickTag");
		WSUITools.GetOrAddUIButtonMessage(_btnWuShuang, this.gameObject, "ClickTag");
		WSUITools.GetOrAddUIButtonMessage(_btnXiTong, this.gameObject, "ClickTag");
		WSUITools.GetOrAddUIButtonMessage(_btnXianShi, this.gameObject, "ClickTag");

		_tableView.Init(this);
		_curTag = type;
		isDestroy = false;
		_tweenScale.AddOnFinished(new EventDelegate(this, "Begin"));
		InitIntro();
	}
	
	/// <summary>
	/// Runs when the open tween finishes; isDestroy stops it from rebuilding the table if Close was
	/// already called.
	/// </summary>
	public void Begin()
	{
		if (isDestroy) return;
		switch (_curTag)
		{
		case WSTitleType.CHENG_JIU:
			ClickTag(_btnChengjiu);
			break;
		case WSTitleType.TIAN_TI:
			ClickTag(_btnTianTi);
			break;
		case WSTitleType.WU_SHUANG:
			ClickTag(_btnWuShuang);
			break;
		case WSTitleType.XI_TONG:
			ClickTag(_btnXiTong);
			break;
		case WSTitleType.XIAN_SHI:
			ClickTag(_btnXianShi);
			break;
		}
	}
	
	void InitIntro()
	{
		CUITitleData data = _playerInfo._playerTitleMG.GetCUITitleData(_playerInfo._playerTitleMG._curTitleID);//获取当前称号
		UpdateSelectData(data);
	}
	
	/// <summary>
	/// Removing sends title id 0, wearing sends the selected id; Type3 sends nothing.
	/// </summary>
	void Confirm()
	{
		if (_curTitleType == TitleType.Type1)
		{
			SendChangeTitle(0);
		}
		else if (_curTitleType == TitleType.Type2)
		{
			SendChangeTitle(_curTitleInfo._id);
		}
	}
	
	/// <summary>
	/// Clicking the active tab again is ignored. Otherwise the new tab is selected, the previous
	/// one deselected, and the table reloaded for the matching type.
	/// </summary>
	void ClickTag(GameObject sender)
	{
		if (sender == _lastBtn)
			return;
		UIButtonSelect select =	sender.GetComponent<UIButtonSelect>();
		select.Select = true;
		if (_lastBtn != null)
		{
			select = _lastBtn.GetComponent<UIButtonSelect>();
			select.Select = false;
		}
		_lastBtn = sender;

		if (sender == _btnChengjiu)
		{
			_curTag = WSTitleType.CHENG_JIU;
		}
		else if (sender == _btnTianTi)
		{
			_curTag = WSTitleType.TIAN_TI;
		}
		else if (sender == _btnWuShuang)
		{
			_curTag = WSTitleType.WU_SHUANG;
		}
		else if (sender == _btnXiTong)
		{
			_curTag = WSTitleType.XI_TONG;
		}
		else if (sender == _btnXianShi)
		{
			_curTag = WSTitleType.XIAN_SHI;
		}
		UpdateTableView(_curTag);
	}
	
	/// <summary>
	/// The daily re-rating note is shown only on the WU_SHUANG tab and cleared on the others.
	/// </summary>
	void UpdateTableView(WSTitleType type)
	{
		_titlels = _playerInfo._playerTitleMG.GetTitleList(type);
		_tableView.UpdateTable();
		if (type != WSTitleType.WU_SHUANG)
		{
			_lbWuShuang.text = string.Empty;
		}
		else
		{
			_lbWuShuang.text = Language.Get("无双称号每日24点重新评定");
		}
	}	

	/// <summary>
	/// Each call instantiates a new cell prefab under the table. An index past the current list
	/// returns null.
	/// </summary>
	public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
	{
		if (index < _titlels.Count)
		{
			GameObject parent	= table._uiTable.gameObject;
			GameObject prefab	= (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Title/UI_Title_Cell", ".prefab", typeof(GameObject));

			GameObject panelObj = UIRootManage.AddChild(parent, prefab, null);
			UITitleCell cell    = panelObj.GetComponent<UITitleCell>();
			cell.Init(_titlels[index], _playerInfo._playerTitleMG._curTitleID, UpdateSelectData, UpdateSelectRight);
			
			return cell;
		}
		return null;
	}

	/// <summary>
	/// Keeps at most one selection marker visible by hiding the previous one when a different one
	/// arrives.
	/// </summary>
	private void UpdateSelectRight(GameObject rightTag)
	{
		if (_curSelectRight != null && _curSelectRight != rightTag)
		{
			NGUITools.SetActive(_curSelectRight, false);
		}
		_curSelectRight = rightTag;
	}
	
	/// <summary>
	/// Any running countdown is cancelled first so the old title's timer cannot overwrite the new
	/// text. A null title or title info hides the detail area and leaves _curTitleInfo unchanged.
	/// </summary>
	void UpdateSelectData(CUITitleData titleData)
	{
		CancelInvoke ("UpdateTime");
		if (titleData == null || titleData._wdTitleInfo == null)
		{
			NGUITools.SetActive(_Intro, false);
			return;
		}
		
		if (titleData._isHave)
		{
			if (_playerInfo._playerTitleMG._curTitleID == titleData._id)
			{
				_curTitleType = TitleType.Type1;
				_lbConfirmText.text = Language.Get("卸下{0}", string.Empty);
			}
			else
			{
				_curTitleType = TitleType.Type2;
				_lbConfirmText.text = Language.Get("佩戴");			
			}
			NGUITools.SetGrey(_btnConfirm.gameObject, false, true);
		}
		else
		{
			NGUITools.SetGrey(_btnConfirm.gameObject, true, true);
			_curTitleType = TitleType.Type3;
			_lbConfirmText.text = Language.Get("佩戴");
		}
		
		_curTitleInfo = titleData;
		
		NGUITools.SetActive(_Intro, true);
		_selectTitleTex.InitTexture(titleData._wdTitleInfo._texName);
		_selectTitleTex.GetComponent<UITexture>().color = _colorNormal;
		
		_lbNotTitle.text = string.Empty;
		
		WSTalentInfoContainer tc	= Game.getGame()._wsTalentInfoContainer;
		
		_lbAttr.text 			= string.Empty;
		// Talent descriptions are joined by newlines with none after the last id. Ids without a
		// prototype are skipped, so a missing last one leaves the line before it ending in a
		// newline.
		for (int i = 0; i < titleData._wdTitleInfo._talentIds.Count; i++)
		{
			WSTalentInfo ti		= tc.GetPrototype(titleData._wdTitleInfo._talentIds[i]);
			if (ti != null)
			{
				if (i < titleData._wdTitleInfo._talentIds.Count - 1)
				{
					_lbAttr.text += ti._describe + "\n";
				}
				else
				{
					_lbAttr.text += ti._describe;
				}
			}
		}
		// With a condition, owned titles show it in green and unowned ones in red. Progress titles
		// tracked by the client show e.g. 3/10. Other progress titles show /10 and request the
		// title's details, whose reply puts the server's condition text in front.
		WSConditionInfo info = Game.getGame()._wsConditionContainer.GetPrototype(titleData._wdTitleInfo._conditionID);
		if (info != null)
		{
			_lbInfo.text 			= info._intro;
			if (titleData._isHave)
			{
				_lbInfo.color 			= Color.green;
				_lbCondition.text		= string.Empty;
			}
			else
			{
				_lbInfo.color 			= Color.red;
				if (titleData._wdTitleInfo._progress)
				{
					string conditionValue = string.Empty;
					WSConditionProgressInfo progressInfo	= _playerInfo.GetConditionProgress(info._id);
					if (progressInfo != null && progressInfo._type == WSConditionProgressType.By_Client)
					{
						conditionValue			= progressInfo._progress.ToString() + "/" + info._value1;
					}	
					else
					{
						conditionValue			= "/" + info._value1;
						SendRequestLookTitle(titleData._id);
					}
					_lbCondition.text		= conditionValue;				
				}
				else
				{
					_lbCondition.text		= string.Empty;
				}
			}
		}
		else
		{
			// Without a condition prototype, the texts are cleared and the title's details are
			// requested from the server.
			_lbInfo.text 			= string.Empty;
			_lbCondition.text 		= string.Empty;
			_lbCondition.color 		= Color.white;
			SendRequestLookTitle(titleData._id);
		}
	}
	
	void ClearTitle()
	{
		_lbCondition.text = string.Empty;
		_lbInfo.text = string.Empty;
		_lbAttr.text = string.Empty;
		_lbNotTitle.text		= Language.Get("当前无称号");		
	}
	

	
	/// <summary>
	/// The protobuf request is written to a memory stream and rewound to the start so Send reads it
	/// from the first byte.
	/// </summary>
	void SendRequestLookTitle(int titleID)
	{
		TitleLookRequest req = new TitleLookRequest();
		req.titleId = titleID;
		System.IO.Stream stream = new System.IO.MemoryStream();			
		Serializer.Serialize<TitleLookRequest>(stream, req);	
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		
		Game.getGame().Send((int)(CMD.TITLE_LOOK), stream, true);
	}
		
	void SendChangeTitle(int titleID)
	{
		TitleChangeRequest req = new TitleChangeRequest();
		req.titleId = titleID;
		
		System.IO.Stream stream = new System.IO.MemoryStream();			
		Serializer.Serialize<TitleChangeRequest>(stream, req);	
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		
		Game.getGame().Send((int)(CMD.TITLE_CHANGE), stream, true);
	}
	
	public void OnEnable()
	{
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}
	
	public void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}	
	
	/// <summary>
	/// Replies are handled only while the panel is enabled.
	/// </summary>
	public void OnReceiveEvent(int cmd, byte[] data)
	{
		switch ((CMD)cmd)
		{
			// A successful change records the new worn title id, notifies the caller and closes; a
			// failure shows the server message.
			case CMD.TITLE_CHANGE:
				TitleChangeResponse resultInfo = Serializer.Deserialize<TitleChangeResponse>(Game.BytesToStream(data));
				if (resultInfo.messageResponse.state == 0)
				{
					_playerInfo._playerTitleMG._curTitleID	= resultInfo.titleId;
					_changeTitleCallback();
					Close();
				}
				else
				{
					WSMessageDlg.DoModal(resultInfo.messageResponse.msg, true);
				}				
				break;
			case CMD.TITLE_LOOK:
				TitleLookResponse lookResponse			= Serializer.Deserialize<TitleLookResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.TITLE_LOOK, lookResponse, 1);
				if (lookResponse.messageResponse.state == 0)
				{
					// Limited-time titles show days and hours when at least a day remains,
					// otherwise a per-second countdown; other titles put the server's condition
					// text before the current condition text.
					if (_curTitleInfo._wdTitleInfo._type == WSTitleType.XIAN_SHI)
					{
						System.TimeSpan tempTime = Game.getGame().GetLeftTime(lookResponse.endTime);
						if (tempTime.Days > 0)
						{
							_lbCondition.text = Language.Get("{0}天{1}小时后消失", tempTime.Days, tempTime.Hours);
						}
						else
						{
							_leftSeconds = (int)tempTime.TotalSeconds;
							UpdateTime();
							InvokeRepeating("UpdateTime", 1, 1);
						}

					}
					else
					{
						_lbCondition.text = lookResponse.condition + _lbCondition.text;
					}

				}
				break;
			// New titles are forwarded to the title manager whatever the response state.
			case CMD.TITLE_NEW:
				TitleNewResponse newResponse	= Serializer.Deserialize<TitleNewResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.TITLE_NEW, newResponse, 1);
				int tempTitleId					= newResponse.titleId;
				_playerInfo._playerTitleMG.NewTitle(tempTitleId);
				break;
		}
	}
	
	/// <summary>
	/// isDestroy is set first so a pending Begin does nothing. The scale tween plays in reverse,
	/// and the object is destroyed 0.3 seconds later.
	/// </summary>
	public void Close()
	{	
		isDestroy = true;	
		StartCoroutine(CloseViewDelay());
	}
	
	IEnumerator CloseViewDelay()
	{
		_tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);
		Destroy(this.gameObject);
	}
	
	private string GetName(string assetPath)
	{
		return CaptureWord(assetPath, "[一-龥]+");
	}	
	
	private string CaptureWord(string src, string reg)
	{
		Regex regCapture = new Regex(reg);
		Match m = regCapture.Match(src);
		if (m.Success)
		{
			return m.Groups[0].Captures[0].Value;
		}
		return string.Empty;
	}

	/// <summary>
	/// Formats the remaining seconds as hh:mm:ss, so 3725 shows 01:02:05, then counts down by one.
	/// At zero it clears the text and stops the repeat.
	/// </summary>
	public void UpdateTime()
	{
		if (_leftSeconds > 0)
		{
			_lbCondition.text = string.Format("{0:00}", _leftSeconds / 3600) + ":" +
				string.Format("{0:00}", (_leftSeconds % 3600) / 60) + ":" +
					string.Format("{0:00}", (_leftSeconds % 60)) + Language.Get("后消失");
			_leftSeconds--;
		}
		else
		{
			_lbCondition.text = string.Empty;
			CancelInvoke ("UpdateTime");
		}
	}

}
