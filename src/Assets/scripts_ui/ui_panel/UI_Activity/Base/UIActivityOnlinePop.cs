/*
 * Reward preview pop-up: fills its fixed item cells from the drop list for a drop id and hides any
 * cells left over.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIActivityOnlinePop : MonoBehaviour
{
    public List<UIDropItemCell2> _cellList = new List<UIDropItemCell2>();

    public void Init(int dropId)
    {
        List<DropItem> itemList = Game.getGame().GetItemSharedListByDropId(dropId);

        int count = 0;
        // Items past the cell count are not shown, and cells that receive an item keep their
        // current active state.
        for (; count < itemList.Count && count < _cellList.Count; count++)
        {
            _cellList[count].Init(itemList[count]);
        }
        for (; count < _cellList.Count; count++)
        {
            _cellList[count].gameObject.SetActive(false);
        }
    }
}
