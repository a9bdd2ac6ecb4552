/*
 * Fills a fixed set of cells with the jade container's material ids in order; any extra ids are
 * dropped.
 */
using UnityEngine;
using System.Collections.Generic;
using ixteTro;

public class UIJadeTitleItem : MonoBehaviour {

    public List<UIJadeTitleItemCell> _itemList = new List<UIJadeTitleItemCell>();
	
	// public
    
	public void Init(){
        List<int> itemIdList = Game.getGame()._wsJadeContainer.GetMaterialList();
        int index = 0;
        for (; index < itemIdList.Count && index < this._itemList.Count; index++) {
        	this._itemList[index].Init(itemIdList[index]);
        }
        // Continues from where the first loop stopped, so only the cells left without an id are
        // hidden.
        for (; index < this._itemList.Count; index++) {
        	this._itemList[index].gameObject.SetActive(false);
        }
    }
}
