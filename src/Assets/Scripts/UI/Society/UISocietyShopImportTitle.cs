/*
 * Sets the title label text, then greys out this object when isOpen is false and restores its
 * normal look otherwise.
 */
using UnityEngine;

public class UISocietyShopImportTitle : OWTableViewCell
{
    public UILabel _labelTitle;

    //初始化
    public void Init(string text, bool isOpen)
    {
        _labelTitle.text = text;

        //置灰
        if (isOpen)
        {
            // Ungreying explicitly matters if an earlier Init call greyed this same object.
            NGUITools.SetGrey(gameObject, false);
        }
        else
        {
            NGUITools.SetGrey(gameObject, true);
        }
    }
}
