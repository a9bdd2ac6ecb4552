/*
 * One contribution option inside the contribute dialog. With an id above zero, it looks up the
 * option's prototype and shows the gains and the cost. The cost is in diamonds when a diamond cost
 * is set, otherwise in gold, taking the first or second gold cost by tech level. With an id of
 * zero or less, it shows placeholders and greys itself out. A click passes the id to the owner and
 * plays an animation.
 */
using UnityEngine;
using ixteTro;

public class UISocietyContributeCell : MonoBehaviour
{
    public UILabel _labelMyScore;
    public UILabel _labelSocietyScore;
    public UILabel _labelExp;
    public GameObject _btnOk;
    public UILabel _labelBtn;
    public UISprite _spBtn;
    public UIChangeSpAnimOnce _anim;

    private int _contributeId;
    private OnDelegateWithInt _clickDel;

    void Awake()
    {
        WSUITools.GetOrAddUIEventTrigger(_btnOk, this, "ClickBtn");
    }

    public void Init(int contributeId, OnDelegateWithInt clickDel, bool beforeHalfLevel)
    {
        _contributeId = contributeId;
        _clickDel = clickDel;
        if (_contributeId > 0)
        {
            WSSocietyContribute proto = Game.getGame()._wsSocietyContributeContainer.GetPrototype(_contributeId);
            // If no prototype is found, the labels and the grey state stay as they were.
            if (proto != null)
            {
                _labelMyScore.text = "x" + proto._addMyContribute;
                _labelSocietyScore.text = "x" + proto._addSocietyContribute;
                _labelExp.text = Language.Get("科技点") + "：" + proto._addExp;
                if (proto._costDiamond > 0)
                {
                    _labelBtn.text = proto._costDiamond.ToString();
                    _spBtn.spriteName = "zuanshi";
                }
                else
                {
                    if (beforeHalfLevel)
                    {
                        _labelBtn.text = proto._costMoney1.ToString();
                    }
                    else
                    {
                        _labelBtn.text = proto._costMoney2.ToString();
                    }
                    _spBtn.spriteName = "jinbi";
                }
                // The grey state is cleared explicitly because the same cell may have been greyed
                // by an earlier Init.
                NGUITools.SetGrey(gameObject, false);
                NGUITools.SetGrey(_btnOk, false);
            }
        }
        else
        {
            _labelMyScore.text = "x???";
            _labelSocietyScore.text = "x???";
            _labelExp.text = Language.Get("科技点") + "：???";
            _labelBtn.text = "???";
            _spBtn.spriteName = string.Empty;
            NGUITools.SetGrey(gameObject, true);
            NGUITools.SetGrey(_btnOk, true);
        }
    }

    /// <summary>
    /// Passes the stored id to the owner; the animation plays only when a callback is set.
    /// </summary>
    public void ClickBtn()
    {
        if (_clickDel != null)
        {
            _clickDel(_contributeId);
            _anim.StartAnim(null);
        }
    }
}
