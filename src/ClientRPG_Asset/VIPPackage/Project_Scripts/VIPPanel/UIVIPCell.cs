/*
 * One table cell type is filled by one of four UpdateInfo overloads: VIP level entries, VIP gift
 * entries and two layouts for purchasable items. The VIP level overload only records a text path,
 * which Start loads into _label across several frames. The other overloads set the labels, icon
 * and frame, add a Click message on the cell itself, and store an index and callback so that Click
 * reports the cell's index to its owner.
 */
using UnityEngine;
using System.Collections;

public class UIVIPCell : OWTableViewCell
{
	public UISprite	_icon	= null;
	public UISprite	_farme  = null;	
	public UISprite	_iconBackground  = null;	
	public UILabel	_label	= null;
	public UILabel	_describe = null;
	public UILabel	_price	= null;
	public GameObject _state = null;
	
	OnDelegateWithInt _delegate = null;
	int _cellIndex = 0;
	bool _isVIPIntro = false;
	string _txtPath = string.Empty;

	/// <summary>
	/// Start runs once, so the text loads only if UpdateInfo(WSVIPInfo) ran before the cell's first
	/// frame.
	/// </summary>
	void Start () 
	{
		if (_isVIPIntro) 
		{
			StartCoroutine(LoadTxt(_txtPath));
		}
	}

	public void UpdateInfo(WSVIPInfo info, int cellIndex, OnDelegateWithInt del)
	{
		// Level 3 gives "/package_Txt/VIP/VIP3"; this overload ignores cellIndex and del and adds
		// no Click message.
		string path = "/package_Txt/VIP/" + string.Format("VIP{0}", info._level);
		_txtPath = path;
		_isVIPIntro = true;
	}


	IEnumerator LoadTxt(string txtPath)
	{
		// Each non-instruction yield waits one frame, so the load starts two frames later.
		yield return (-1);
		yield return (-1);
		if (!string.IsNullOrEmpty(txtPath)) 
		{
			PGResultObject refRes = new PGResultObject();
			yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, txtPath, ".txt", typeof(TextAsset), true));
			
			// If the load returns nothing, the label keeps its old text.
			if (refRes.Obj == null)
			{
				yield break;
			}
			TextAsset realPlayer = (TextAsset)refRes.Obj;
			
			if (_label != null && realPlayer != null)
			{
				_label.text = realPlayer.text;
			}
		}
	}

	public void UpdateInfo(WSVIPGiftInfo info, int cellIndex, OnDelegateWithInt del)
	{
		_cellIndex = cellIndex;
		_delegate = del;
		
		WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "Click");
		
		_label.text = info._name;
		_icon.spriteName = info._icon;

		_describe.text = Language.Get("{0}可以购买", "VIP" + info._vipLevel);
		_price.text = info._cost.ToString();
		
		// Once purchases reach the limit, the cell is greyed and the state marker shown, and the
		// marker's sprite colour is set back to white after the greying.
		if(info._curBuyCount >= info._buyLimitCount)
		{
			NGUITools.SetGrey(gameObject, true, true);
			_state.SetActive(true);
			UISprite sprite = _state.GetComponent<UISprite>();
			sprite.color = Color.white;
		}
		else
		{
			NGUITools.SetGrey(gameObject, false, true);
			_state.SetActive(false);
		}
	}
	
	/// <summary>
	/// The description depends first on the channel group, then on the client config flag, then on
	/// whether virgins contains the item id. Ids in virgins get the _handsel bonus text or none.
	/// Ids not in it show the state marker and a bonus text built from _itemCount.
	/// </summary>
	public void UpdateInfo(WSIAPItem info, int cellIndex, OnDelegateWithInt del, System.Collections.Generic.List<int> virgins)
	{
		_cellIndex = cellIndex;
		_delegate = del;

		WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "Click");

		_label.text = info._name;
		_icon.spriteName = info._icon;
		if(info._type == IAPItemType.MonthCard)
		{
			_describe.text = Language.Get("立即获得{0}钻且每日可以在日常任务中领取{1}钻石", info._itemCount, info._handsel);
			_farme.spriteName = "sp_frame_orange";
			_state.SetActive(false);
		}
		else if(info._type == IAPItemType.Diamond)
		{
			_farme.spriteName = "sp_frame_purple";
			if(Global.Channel == ChannelType.Android_Vtc || Global.Channel == ChannelType.Channel_VTC_iOS ||
				Global.Channel == ChannelType.Android_ElroTor_Google || Global.Channel == ChannelType.Android_ElroTor_Asus)
			{
				_describe.text = Language.Get("点击充值");
			}
			else if(LCClientConfig.Instance._clientConfig._isAppleCheck)
			{
				_state.SetActive(false);
				_describe.text = Language.Get("立即获得{0}钻石", info._itemCount);
			}
			else if(virgins.Contains(info._id))
			{
				_state.SetActive(false);
				if(info._handsel > 0)
				{
					_describe.text = Language.Get("另赠送{0}钻石", info._handsel);
				}
				else
				{
					_describe.text = string.Empty;
				}
			}
			else
			{
				_state.SetActive(true);
				_describe.text = Language.Get("另赠送{0}钻石(限赠1次)", info._itemCount);
			}
		}
		
		if(Global.Channel == ChannelType.Channel_eFun_iOS || Global.Channel == ChannelType.Android_Efun)
		{
			// _price is in hundredths: 1999 shows "19.99" in the first two channel groups, while
			// the last branch uses integer division and shows 19.
			_price.text = Language.Get("{0}$", string.Format("{0:F2}", info._price * 1f / 100.0f));
		}
		else if(Global.Channel == ChannelType.Channel_ElroTor_iOS)
		{
			_price.text = Language.Get("{0}台币/{1}美金", info._localPrice, string.Format("{0:F2}", info._price * 1f / 100.0f));
		}
		else if(Global.Channel == ChannelType.Android_Vtc || Global.Channel == ChannelType.Channel_VTC_iOS ||
			Global.Channel == ChannelType.Android_ElroTor_Google || Global.Channel == ChannelType.Android_ElroTor_Asus)
		{
			_price.text = string.Empty;
		}
		else
		{
			_price.text = Language.Get("{0}元", info._price / 100);
		}
	}
	
	/// <summary>
	/// The bonus comes from the caller. With no bonus the text is cleared. A bonus without extraStr
	/// shows only the amount. With extraStr the marker is shown and the string is appended in
	/// parentheses. The price always uses integer division.
	/// </summary>
	public void UpdateInfo(WSIAPItem info, int cellIndex, OnDelegateWithInt del, int extraSendDiamond, string extraStr)
	{
		_cellIndex = cellIndex;
		_delegate = del;

		WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "Click");

		_label.text = info._name;
		_icon.spriteName = info._icon;
		if(info._type == IAPItemType.MonthCard)
		{
			_describe.text = Language.Get("每天可以领取{0}钻石", info._handsel.ToString());
			_farme.spriteName = "sp_frame_orange";
			_state.SetActive(false);
		}
		else if(info._type == IAPItemType.Diamond)
		{
			_farme.spriteName = "sp_frame_purple";
			if(LCClientConfig.Instance._clientConfig._isAppleCheck)
			{
				_state.SetActive(false);
				_describe.text = Language.Get("立即获得{0}钻石", info._itemCount);
			}
			else if(extraSendDiamond <= 0)
			{
				_state.SetActive(false);
				_describe.text = string.Empty;
			}
			else if(string.IsNullOrEmpty(extraStr))
			{
				_state.SetActive(false);
				_describe.text = Language.Get("赠送{0}钻石", extraSendDiamond.ToString());
			}
			else
			{
				_state.SetActive(true);
				_describe.text = Language.Get("赠送{0}钻石", extraSendDiamond.ToString()) + "(" + extraStr + ")";
			}
		}
		
		_price.text = Language.Get("{0}元", (info._price / 100).ToString());
	}
	
	/// <summary>
	/// Reached through the button message; does nothing until an overload has set a callback.
	/// </summary>
	void Click()
	{
		if(_delegate != null)
		{
			_delegate(_cellIndex);
		}
	}
}
