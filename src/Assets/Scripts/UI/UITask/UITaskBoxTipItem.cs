/*
 * Shows one reward tier: the required count, then an icon and amount for each item in the tier's
 * drop table.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITaskBoxTipItem : MonoBehaviour 
{
    public UILabel _labelCount;
    public List<UISprite> _iconList = new List<UISprite>();
    public List<UILabel> _countList = new List<UILabel>();

    public void Init(int count, int dropId)
    {
        _labelCount.text = "x" + count+"：";

        WSDropInfoContainer dCont = Game.getGame()._wsDropInfoContainer;
        WSDropInfo dInfo = dCont.GetPrototype(dropId);
        // When the drop id has no entry, only the count label changes and the icons keep their
        // earlier state.
        if (dInfo != null)
        {
            int i = 0;
            // Icons are filled up to whichever is shorter, the icon slots or the drop item ids. An
            // item id with no prototype is logged and its slot is left unchanged. Example: 4 slots
            // and 2 items fill slots 0–1 and hide slots 2–3.
            for (; i < _iconList.Count && i < dInfo._dropItemIds.Length; ++i)
            {
                WSItemSharedContainer iCont = Game.getGame()._wsItemSharedContainer;
                WSItemShared iShared = iCont.GetPrototype(dInfo._dropItemIds[i]);
                if (iShared != null)
                {
                    _iconList[i].spriteName = iShared._icon;
                    _countList[i].text = "x" + dInfo._dropItemNums[i];
                }
                else
                {
                    Debug.LogError("item is null");
                }
            }

            for (; i < _iconList.Count; ++i)
            {
                _iconList[i].gameObject.SetActive(false);
            }
        }
    }
}
