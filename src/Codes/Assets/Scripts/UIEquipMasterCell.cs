/*
 * Draws one equip slot of the master panel: icon, quality frame and background, coloured name,
 * level, and a bar showing progress towards the level the next master tier needs.
 */
using UnityEngine;

public class UIEquipMasterCell : MonoBehaviour {
	
	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;
	
	public GameObject _objLevel;
	public UILabel _labelLevel;
	
	public UILabel _labelName;
	
	public UISprite _progress;
	public UILabel _labelProgress;
	
	private CEquipInfo _equip;
	
	// Use this for initialization
	public void Init(CEquipInfo equip, int level, int	needLevel) 
	{
		_equip = equip;
		
		// A null equip leaves every widget as it was.
		if (_equip != null)
		{
			// Clears any grey state left on the cell.
			NGUITools.SetGrey(gameObject, false, true);
			_icon.spriteName = _equip._baseEquipInfo._icon;
			
			WSEquipInfo baseEquip = _equip._baseEquipInfo;
			_frame.spriteName = Global.GetIconFrame(baseEquip._equipQuality);
			_background.spriteName = Global.GetIconBackground(baseEquip._equipQuality);
			
			_objLevel.SetActive(true);
			_labelLevel.text = level.ToString();
			
			string color = Global.GetColorByQuality(baseEquip._equipQuality);
			_labelName.text = "[" + color + "]" + _equip._baseEquipInfo._name + "[-]";
			
			// needLevel -1 means there is no next tier, so the bar is full and the count is
			// hidden.
			if (needLevel == -1)
			{
				_progress.fillAmount = 1.0f;
				_labelProgress.text = string.Empty;
			}
			else
			{
				// For example, level 8 towards 10 gives a fill of 0.8 and the text "8/10".
				float percent = (float)level / (float)needLevel;
				_progress.fillAmount = percent;
				_labelProgress.text = level.ToString() + "/" + needLevel.ToString();
			}
		}
	}
}
