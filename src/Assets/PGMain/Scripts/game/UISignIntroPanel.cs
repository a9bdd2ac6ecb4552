/*
 * Fills a popup that describes one sign-in reward and closes it with a shrink animation. init
 * loads the reward's first drop item into the icon, intro, value and name fields. For general and
 * equipment chips, the name also shows how many the player owns against the chip's value. Close
 * plays the scale tween backwards, then destroys the popup through the resource manager.
 */
using UnityEngine;
using System.Collections;
using ixteTro;

public class UISignIntroPanel : MonoBehaviour {
	
	public GameObject _btnClose;
	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;
	public UILabel _nameLabel;
	public GameObject _valueNode;
	public UILabel _valueLabel;
	public UILabel _introLabel;
	public UILabel _countLabel;
	public TweenScale _tweenScale;

	void Start () {
	
	}
	
	private void Close()
	{
		StartCoroutine(CloseViewDelay(0));
	}
	
	IEnumerator CloseViewDelay(int btIndex){		
		
		_tweenScale.Play(false);
		// The 0.3 second wait lets the reversed tween play before the object is destroyed.
		yield return new WaitForSeconds(0.3f);
		PGResouceManage.Instance.DestroyRes(this.gameObject, 0);
	}
	
	public void OnScaleAniFinished(Transform target)
	{
		
	}
	
	public void init(SignDataInfo info)
	{
		WSUITools.GetOrAddUIButtonMessage(_btnClose, this.gameObject, "Close");
		WSDropInfoContainer container = Game.getGame()._wsDropInfoContainer;
		WSDropInfo _wsDropInfo = container.GetPrototype(info.dropId);
		DropItem dropItem = Game.getGame().GetItemDisplayInfo(_wsDropInfo._dropItemIds[0]); 
		_background.atlas = dropItem._atlas;
		_background.spriteName = dropItem.background;
		_icon.atlas = dropItem._atlas;
		_icon.spriteName = dropItem.icon;
		_frame.atlas = dropItem._atlas;
		_frame.spriteName = dropItem.frame;
		_introLabel.text = dropItem._baseItem._intro;
		
		
		// The localized text receives the reward's signCount as its {0} argument.
		_countLabel.text = Language.Get("本月第{0}次签到可领取此奖励", info.signCount.ToString());
		
		// The sell value row is shown only when the value is above zero. The label text is still
		// set in both cases.
		if(dropItem._baseItem._sellValue > 0)
		{
			_valueNode.SetActive(true);
			_valueLabel.text = dropItem._baseItem._sellValue.ToString();
		}
		else
		{
			_valueNode.SetActive(false);
			_valueLabel.text = dropItem._baseItem._sellValue.ToString();
		}
		// The cast relies on an item of type generalChip having a WSGeneralChipInfo as its base
		// item. The same holds for equipChip with WSEquipChipInfo below.
		if(dropItem._baseItem._iType == ItemType.generalChip)
		{
			PlayerInfo player = Game.getGame()._playerInfo;
			WSGeneralChipInfo info1 = (WSGeneralChipInfo)dropItem._baseItem;
			int count = 0;
			CItem item = player.GetCItemInfoByItemId(dropItem.id);
			// If the player owns none of this item, the count shown is 0.
			if(item != null)
			{
				count = item._count;
			}
			_nameLabel.text = dropItem._baseItem._name + "(" + ColorRed(count) + "/" + info1._value + ")";
		}
		else if(dropItem._baseItem._iType == ItemType.equipChip)
		{
			PlayerInfo player = Game.getGame()._playerInfo;
			WSEquipChipInfo info1 = (WSEquipChipInfo)dropItem._baseItem;
			int count = 0;
			CItem item = player.GetCItemInfoByItemId(dropItem.id);
			if(item != null)
			{
				count = item._count;
			}
			_nameLabel.text = dropItem._baseItem._name + "(" + ColorRed(count) + "/" + info1._value + ")";
		}
		else
		{
			_nameLabel.text = dropItem._baseItem._name;
		}
	}
	
	private string ColorRed(int n)
	{
		// NGUI colour tags turn the number red, and [-] returns to the previous colour. Example:
		// an owned count of 3 with a value of 10 gives "Name([ff0000]3[-]/10)".
		return "[ff0000]" + n + "[-]";
	}
}
