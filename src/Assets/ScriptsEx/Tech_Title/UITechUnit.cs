/*
 * Fills one army type's tech card from a PGTechInfo. It sets the name, the sprites and three stat
 * bonuses, then the type-specific restrain and advance bonuses with their bars and the overall
 * completion. Button clicks go to the callback given to Init.
 */
using UnityEngine;

public class UITechUnit : MonoBehaviour
{
	public UISprite 	_background;
	public UISprite		_spType;
	
	public UILabel		_labelName;
	public UILabel		_labelForce;
	public UILabel		_labelIntellect;
	public UILabel		_labelTroops;
	
	public UILabel		_labelRestrain;
	public UILabel		_labelAdvance;
	public UILabel		_labelProgress;
	public UISprite   	_progressRestrain;
	public UISprite		_progressAdvance;
	
	public UIButton		_btnOpen;
	
	private OnDelegateWithNoArgs _clickCallback;
	
	/// <summary>
	/// Init must run before OnBtnClick, which calls the stored callback without a null check. Bonus
	/// values are wrapped in NGUI colour markup from [FFFF00] to [-].
	/// </summary>
	public void Init(PGTechInfo info, OnDelegateWithNoArgs del)
	{
		_clickCallback	= del;
		
		_labelName.text 		= info.GetCurName();
		_background.spriteName	= info.GetSpBackground();
		_spType.spriteName		= info.GetSpType();
		
		_labelForce.text		= Language.Get("武力") + "：" + "[FFFF00]＋" + info.GetAddForce() + "%[-]";
		_labelIntellect.text	= Language.Get("智力") + "：" + "[FFFF00]＋" + info.GetAddIntellect() + "%[-]";
		_labelTroops.text		= Language.Get("兵力") + "：" + "[FFFF00]＋" + info.GetAddTroops() + "%[-]";
		
		int restrainValue	= info.GetAddRestrain();
		int advanceValue	= info.GetAddAdvance();
		// Only the three listed army types set the restrain and advance labels; any other type
		// leaves their earlier text.
		switch (info._armyType)
		{
		case ArmyType.ARMY_TYPE_GONG:
			_labelRestrain.text	= Language.Get("对枪兵伤害：{0}", "[FFFF00]＋" + restrainValue + "%[-]");
			_labelAdvance.text	= Language.Get("弓兵贯射伤害：{0}", "[FFFF00]＋" + advanceValue + "%[-]");
			break;
			
		case ArmyType.ARMY_TYPE_QIANG:
			_labelRestrain.text	= Language.Get("对骑兵伤害：{0}", "[FFFF00]＋" + restrainValue + "%[-]");
			_labelAdvance.text	= Language.Get("枪阵迎击伤害：{0}", "[FFFF00]＋" + advanceValue + "%[-]");
			break;
			
		case ArmyType.ARMY_TYPE_QI:
			_labelRestrain.text	= Language.Get("对弓兵伤害：{0}", "[FFFF00]＋" + restrainValue + "%[-]");
			_labelAdvance.text	= Language.Get("骑兵突击伤害：{0}", "：" + "[FFFF00]＋" + advanceValue + "%[-]");
			break;
		}
		// Multiplying by 1.0f forces float division, so an advance of 30 out of a total of 120
		// fills 0.25 of the bar rather than integer 0.
		_progressAdvance.fillAmount		= 1.0f * advanceValue / (1.0f* info.GetAllAdvance());
		_progressRestrain.fillAmount    = 1.0f * restrainValue / (1.0f * info.GetAllRestrain());
		// The completion fraction is scaled and truncated to an int, so 0.456 shows as 45%.
		_labelProgress.text		= Language.Get("科技完成度：{0}", "[FFFF00]" + ((int)(info.GetCollectProgress() * 100)) + "%[-]");
	}
	
	public void OnBtnClick()
	{
		_clickCallback();
	}
}
