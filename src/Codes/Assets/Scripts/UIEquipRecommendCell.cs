/*
 * Shows one recommended equip by item id: icon, quality frame, name, the required lord level, and
 * a state label from PlayerInfo.CheckEquipRecommendState. The effect object marks a wearable owned
 * piece or a piece that can be composed. Clicking the cell asks the owning UIEquipRecommend to
 * open its detail window.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEquipRecommendCell : MonoBehaviour {

	public UISprite _bg;
	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;
	public UILabel _labelName;
	public UILabel _labelState;
	public UILabel _labelLimitLevel;
	public GameObject _effectObj;

	private int _itemId;
	private GeneralPosition _gPos;
	private UIEquipRecommend _recommendManage;

	public EquipRecommendState _state;

	public void Init(int itemId, GeneralPosition gPos, UIEquipRecommend dManage)
	{
		_itemId = itemId;
		_gPos = gPos;
		_recommendManage = dManage;

		// Routes a click on this object to OnItemClick.
		WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "OnItemClick");

		InitUI();
	}

	private void InitUI()
	{
		// Hidden first so only the states below turn it on. If the item id has no prototype, the
		// method returns with the effect hidden and the other widgets unchanged.
		_effectObj.SetActive(false);
		WSEquipInfo baseEquip = Game.getGame()._wsEquipInfoContainer.GetPrototypeByItmeId(_itemId);
		if(baseEquip == null)
		{
			return ;
		}

		_icon.spriteName = baseEquip._icon;
		_frame.spriteName = Global.GetIconFrame(baseEquip._equipQuality);
		_background.spriteName = Global.GetIconBackground(baseEquip._equipQuality);

		string color = Global.GetColorByQuality2(baseEquip._equipQuality);
		_labelName.text = "[" + color + "]" + baseEquip._name + "[-]";
		// The level number is drawn black when the player meets the limit and red otherwise.
		color = "000000";
		if(Game.getGame()._playerInfo._level < baseEquip._limitLevel)
		{
			color = "FF0000";
		}
		// The leading [-] closes the black colour so the number takes its own colour.
		_labelLimitLevel.text = "[000000]" + Language.Get("需要君主等级:{0}", new object[]{"[-][" + color + "]" + baseEquip._limitLevel + "[-]"});
		InitState(baseEquip);
	}

	private void InitState(WSEquipInfo baseEquip)
	{
		PlayerInfo player = Game.getGame()._playerInfo;
		_state = player.CheckEquipRecommendState(_itemId, _gPos);
		if(_state == EquipRecommendState.Already_Wear)
		{
			_labelState.text = "[339F48](" + Language.Get("已装备") + ")[-]";
		}
		else if(_state == EquipRecommendState.Not_Wear_Limit || _state == EquipRecommendState.Not_Wear_Wearable)
		{
			// Counts the idle copies of this item the player owns.
			List<CEquipInfo> equipList = new List<CEquipInfo>();
			if(baseEquip != null)
			{
				equipList = player.GetIdleEquipsByItemId(baseEquip._itemId);
			}
			_labelState.text = "[339F48](" + Language.Get("拥有{0}件", new object[]{equipList.Count.ToString()}) + ")[-]";
			if(_state == EquipRecommendState.Not_Wear_Wearable)
			{
				_effectObj.SetActive(true);
			}
		}
		else if(_state == EquipRecommendState.Need_Equip)
		{
			// For Need_Equip, a fixed 0 is shown in black.
			_labelState.text = "[000000](" + Language.Get("拥有{0}件", new object[]{"0"}) + ")[-]";
		}
		else if(_state == EquipRecommendState.Need_Equip_Compose_Limit || _state == EquipRecommendState.Need_Equip_Compose_Wearable)
		{
			_labelState.text = "[339F48](" + Language.Get("可合成") + ")[-]";
			_effectObj.SetActive(true);
		}
		else if(_state == EquipRecommendState.Need_Material_Limit || _state == EquipRecommendState.Need_Material_Wearable)
		{
			_labelState.text = "[FF0000](" + Language.Get("材料不足") + ")[-]";
		}
		else 
		{
			// Any other state leaves the label blank.
			_labelState.text = string.Empty;
		}
	}

	private void OnItemClick()
	{
		_recommendManage.OpenDetail(_itemId, _gPos);
	}
}
