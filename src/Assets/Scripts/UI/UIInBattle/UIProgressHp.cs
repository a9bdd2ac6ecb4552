/*
 * Health bar over a battle unit. Init sets the follow target, the level text and the bar sprites,
 * green for self or friend and red otherwise. LateUpdate copies the target's position every second
 * frame.
 */
using UnityEngine;

public class UIProgressHp : MonoBehaviour {
	
	public UISprite _typeBg;
	public UILabel _typeLb;

	public UILabel _label;
	public UISlider _slider;
    public UISprite _morale;
    public UILabel _level;

    private Transform _followObject;
    

	public void Init(Transform fo, int level, BattleGeneralType gt, string backgroundSprite)
    {
        _followObject = fo;
        _level.text = level.ToString();

        // The casts require both slider widgets to be UISprites.
        UISprite backgroundWidget = (UISprite)_slider.backgroundWidget;
        UISprite foregroundWidget = (UISprite)_slider.foregroundWidget;
        backgroundWidget.spriteName = backgroundSprite;

        if (gt == BattleGeneralType.BATTLE_GENERAL_SELF || gt == BattleGeneralType.BATTLE_GENERAL_FRIEND)
        {
            foregroundWidget.spriteName = "sp_blood_green";
        }
        else
        {
            foregroundWidget.spriteName = "sp_blood_red";
        }
	}
	
	public void AutoDestory()
	{
		Destroy( gameObject );
	}

    int _curCount;
    void LateUpdate()
    {
        _curCount--;
        if (_curCount > 0)
        {
            return;
        }
        // Reset to 2: the first LateUpdate moves the bar, the next skips, and so on, updating
        // every other frame.
        _curCount = 2;
        if (_followObject != null)
        {
            gameObject.transform.position = _followObject.transform.position;
        }
    }

}
