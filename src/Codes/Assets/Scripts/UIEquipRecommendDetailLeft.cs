/*
 * Fills the left side of the equip detail window and stacks its sections vertically. The suit
 * section goes below the base stats text and the intro below the suit, each moved down by the
 * printed height of the text above plus _space.
 */
using UnityEngine;

public class UIEquipRecommendDetailLeft : MonoBehaviour {

	public UISprite _icon;
	public UISprite _background;
	public UISprite _frame;

	public UISprite _bgName;
	public UILabel	_labelName;

	public UILabel _labelBase;
	public UILabel _labelSuit;
	public UILabel _labelIntro;

	public GameObject _baseUI;
	public GameObject _suitUI;
	public GameObject _introUI;

	public float _space = 50;

	public void Init(WSEquipInfo baseInfo)
	{
		_icon.spriteName = baseInfo._icon;
		_background.spriteName = Global.GetIconBackground(baseInfo._equipQuality);
		_frame.spriteName = Global.GetIconFrame(baseInfo._equipQuality);
		
		_labelName.text = baseInfo._name;
		_bgName.spriteName = Global.GetNameBorderSpriteName(baseInfo._equipQuality);

		_labelBase.text = baseInfo.GetBaseDataDescription();

		// y is where the next section starts. For example, a base at 0 with text 80 high and
		// _space 50 gives -130.
		float y = _baseUI.transform.localPosition.y - _labelBase.printedSize.y - _space;
		WSSuitInfo suit = Game.getGame()._wsSuitInfoContainer.GetPrototype(baseInfo._suitId);
		if(suit == null)
		{
			// With no suit, the intro takes the suit's place at the same y.
			_suitUI.SetActive(false);
		}
		else
		{
			_suitUI.SetActive(true);
			Vector3 pos = _suitUI.transform.localPosition;
			_suitUI.transform.localPosition = new Vector3(pos.x, y, pos.z);
			_labelSuit.text = baseInfo.GetSuitDescription();
			// printedSize is read right after the suit text is set, so the new text's height
			// decides where the intro goes.
			y = _suitUI.transform.localPosition.y - _labelSuit.printedSize.y - _space;
		}

		Vector3 tmpPos = _introUI.transform.localPosition;
		_introUI.transform.localPosition = new Vector3(tmpPos.x, y, tmpPos.z);

		_labelIntro.text = baseInfo._intro;

	}
}
