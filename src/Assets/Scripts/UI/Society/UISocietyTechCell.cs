/*
 * A table cell for one society tech, either normal or war. Each Init overload stores its info,
 * clears the other kind, and fills the icon, name, level and experience bar. Clicking the cell
 * reports the stored tech's id to the callback. A max-level tech shows a full bar, and a
 * non-positive max experience shows an empty one.
 */
using UnityEngine;
using ixteTro;

public class UISocietyTechCell : OWTableViewCell
{
	public UISprite _icon;
	public UILabel _labelName;
	public UILabel _labelLevel;
    public UILabel _labelExp;
    public UISprite _progress;
	
	private PGSocietyTechNormalInfo _normalInfo;
	private PGSocietyTechWarInfo _warInfo;
	private OnDelegateWithInt _clickDel;

    void Awake()
    {
        // The whole cell is the click target, bound by method name.
        WSUITools.GetOrAddUIEventTrigger(gameObject, this, "ClickBtn");
    }

	//初始化常规科技
	public void Init(PGSocietyTechNormalInfo normalInfo, OnDelegateWithInt clickDel)
	{
		_normalInfo = normalInfo;
        // Clearing the other kind means ClickBtn always reports the tech from the latest Init.
        _warInfo = null;
		_clickDel = clickDel;
		// A null base info leaves the visuals untouched, but the click still reports the id.
		if (_normalInfo._baseInfo != null)
		{
			_icon.spriteName = _normalInfo._baseInfo._icon;
			_labelName.text = _normalInfo._baseInfo._name;
			_labelLevel.text = "Lv." + _normalInfo._level;
            bool isMaxLevel = _normalInfo.IsMaxLevel();
            if (isMaxLevel)
            {
                _labelExp.text = Language.Get("满级");
                _progress.fillAmount = 1f;
            }
            else
            {
                int maxExp = _normalInfo.GetMaxExp();
                // Guards the division below, e.g. 30 of 120 gives a fill of 0.25.
                if (maxExp > 0)
                {
                    _labelExp.text = _normalInfo._curExp + "/" + maxExp;
                    _progress.fillAmount = _normalInfo._curExp / (maxExp * 1f);
                }
                else
                {
                    _labelExp.text = string.Empty;
                    _progress.fillAmount = 0f;
                }
            }
		}
	}
	
	//初始化战争科技
	public void Init(PGSocietyTechWarInfo warInfo, OnDelegateWithInt clickDel)
	{
		_warInfo = warInfo;
        // Mirrors the normal overload, clearing the normal info instead.
        _normalInfo = null;
		_clickDel = clickDel;
		if (_warInfo._baseInfo != null)
		{
			_icon.spriteName = _warInfo._baseInfo._icon;
			_labelName.text = _warInfo._baseInfo._name;
			_labelLevel.text = "Lv." + _warInfo._level;
            bool isMaxLevel = _warInfo.IsMaxLevel();
            if (isMaxLevel)
            {
                _labelExp.text = Language.Get("满级");
                _progress.fillAmount = 1f;
            }
            else
            {
                int maxExp = _warInfo.GetMaxExp();
                if (maxExp > 0)
                {
                    _labelExp.text = _warInfo._curExp + "/" + maxExp;
                    _progress.fillAmount = _warInfo._curExp / (maxExp * 1f);
                }
                else
                {
                    _labelExp.text = string.Empty;
                    _progress.fillAmount = 0f;
                }
            }
		}
	}
	
	//点击按钮
	public void ClickBtn()
	{
		if (_clickDel == null)
		{
			return;
		}
		// Normal is checked first, but only one of the two is ever non-null after an Init.
		if (_normalInfo != null)
		{
			_clickDel(_normalInfo._id);
		}
		else if (_warInfo != null)
		{
			_clickDel(_warInfo._id);
		}
	}
}
