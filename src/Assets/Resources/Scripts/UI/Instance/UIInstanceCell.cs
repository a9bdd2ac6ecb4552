/*
 * A table cell for one instance entry, filled by one of three UpdateInfo overloads for hero,
 * proving and tactics instances. Each overload records the cell index and click callback, then
 * sets the name, icon or description. Hero cells grey out while the player's level is below the
 * limit. Tactics cells grey out unless their required common stage has a star. A click reports the
 * index. Pressing a drop icon shows a tip for the drop item at the same position, so _dropItems
 * must line up with _getList.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIInstanceCell:OWTableViewCell
{
	public UISprite _title;
	public UILabel _instanceName;
	public GameObject _icon;
	public UILabel _description;
	
	OnDelegateWithInt _intDelegate;
	int _intIndex;
	
	public List<GameObject> _getList=new List<GameObject>();
	List<DropItem> _dropItems=new List<DropItem>();
	
	void init(int cellIndex,OnDelegateWithInt del=null)
	{
		_intIndex=cellIndex;
		_intDelegate=del;
		WSUITools.GetOrAddUIButtonMessage(gameObject,gameObject,"OnDidClick");
	}

	public void UpdateInfo (WSHeroInstanceInfo info,int intIndex,OnDelegateWithInt del=null)
	{
		init(intIndex,del);
		_instanceName.text=info._name;
		// _icon is a GameObject, so its sprite is set only when it carries a UISprite.
		UISprite icon = _icon.GetComponent<UISprite>();
		if(icon != null){	icon.spriteName = info._icon;	}
		_description.text=info._describe;

		PlayerInfo _player=Game.getGame()._playerInfo;
		// Greying toggles both ways, so a reused cell gets its colors and gradient reset.
		if(_player._level<info._limitLevel)
		{
			NGUITools.SetGrey(_icon,true); 
			NGUITools.SetGrey(_title.gameObject,true);
			_instanceName.color = Color.gray;
			_instanceName.applyGradient = false;
		}
		else
		{
			NGUITools.SetGrey(_icon,false); 
			NGUITools.SetGrey(_title.gameObject,false);
			_instanceName.color = Color.white;
			_instanceName.applyGradient = true;
		}
	}

	public void UpdateInfo (WSProvingInstanceInfo info,int intIndex,OnDelegateWithInt del=null)
	{
		init(intIndex,del);
		_instanceName.text=info._name;
		_description.text=info._describe;
	}	

	public void UpdateInfo (WSTacticsInstance info,int intIndex,OnDelegateWithInt del)
	{
		init(intIndex,del);
		_instanceName.text=info._name;
		UISprite icon = _icon.GetComponent<UISprite>();
		if(icon != null){	icon.spriteName = info._icon;	}

		// A required stage id of zero or less means no requirement, and the cell stays in color.
		if(info._needCommonStageId > 0)
		{
			PlayerInfo _player=Game.getGame()._playerInfo;
			PGStageInfo info_name = _player.GetCommonStage(info._needCommonStageId);
			// A missing stage record counts the same as a stage with no star.
			if(info_name!=null && info_name._star > 0)
			{
				NGUITools.SetGrey(gameObject,false,false);
			}
			else
			{
				NGUITools.SetGrey(gameObject,true,false);
			}
		}
		else
			NGUITools.SetGrey(gameObject,false,false);
	}
	
	void UpdateDropList(List<int> dropIds)
	{
		_dropItems.Clear();
		_dropItems=Game.getGame().GetItemSharedListByDropIds(dropIds);
		int count=_dropItems.Count;
		// Slots beyond the drop count are hidden. For example, 5 slots and 3 drops show slots 0 to
		// 2 and hide 3 and 4.
		for(int i=0;i<_getList.Count;++i)
		{
			GameObject item=_getList[i];
			if(i<count)
			{
				NGUITools.SetActive(item,true);
				DropItem curItem=_dropItems[i];
				UISquareItem squareItem=item.GetComponent<UISquareItem>();
				// Icon and frame take the drop's atlas before their sprite names are set.
				squareItem._icon.atlas=curItem._atlas;
				squareItem._frame.atlas=curItem._atlas;
				squareItem._background.spriteName=curItem.background;
				squareItem._icon.spriteName=curItem.icon;
				squareItem._frame.spriteName=curItem.frame;
			}
			else
			{
				NGUITools.SetActive(item,false);
			}
		}
	}

	void OnDidClick (GameObject sender)
	{
		if(_intDelegate!=null)
			_intDelegate(_intIndex);
	}
	
	void OnPressedBegin (GameObject sender)
	{
		// The pressed object's position in _getList picks the drop item at the same index.
		int index=_getList.IndexOf(sender);
		DropItem item=_dropItems[index];
		// General items show a tip for their general prototype, looked up by unique id. Other
		// types show the base item.
		if(item._baseItem._iType==ixteTro.ItemType.general)
		{
			WSGeneralBaseInfo make=Game.getGame().GetGeneralProtypeByItemId(item._baseItem._uniqueId);
			UILongPressTip.Show(make,sender);
		}
		else
		{
			UILongPressTip.Show(item._baseItem,sender,false);
		}
	}
	
	void OnPressedEnd ()
	{
		UILongPressTip.DestroyInstance();
	}
}
