/*
 * Shows a reward tier's drop items as icon and count pairs and hides the icon slots it does not
 * use.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Normal_Pk_Reward : MonoBehaviour {

    public List<UISprite> _iconList;
    public List<UILabel> _countList;

    #region initialize

    public void Init(WSNormalPkDayRewardInfo info) {
        if (info._dropInfo != null) {
            List<DropItem> list = info._dropInfo._baseItemList;
            int i = 0;
            // The next loop continues from the same i, so slots past the shorter list are hidden.
            // With 4 icons and 2 items, slots 2 and 3 are hidden.
            for (; i < _iconList.Count && i < list.Count; i++) {
                DropItem item = list[i];
                _iconList[i].gameObject.SetActive(true);
                _iconList[i].spriteName = item.icon;
                // _countList is indexed alongside _iconList, so it needs at least as many entries
                // as the slots that get filled.
                _countList[i].text = "x " + item.count.ToString();
            }

            for (; i < _iconList.Count; i++) {
                _iconList[i].gameObject.SetActive(false);
            }
        } else {
            // With no drop info, only the icons are deactivated and the count labels are not
            // touched.
            foreach (UISprite temp in _iconList) {
                NGUITools.SetActive(temp.gameObject, false);
            }
        }
    }

    #endregion
}
