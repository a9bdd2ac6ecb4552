/*
 * Displays one currency icon and a number formatted by Global.GetFormatNum.
 */
using UnityEngine;

public class UIMoneyItem : MonoBehaviour
{
    public UISprite _icon;
    public UILabel _label;
    void Start()
    {

    }
    public void SetIcon(string spriteName)
    {
        _icon.spriteName = spriteName;
    }
    public void SetLabel(int value)
    {
        _label.text = Global.GetFormatNum(value);
    }
}
