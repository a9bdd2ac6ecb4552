/*
 * Shows one item's icon and the player's held count; if there is no display record, the icon is
 * left unchanged but the count is still set.
 */
using ixteTro;
using UnityEngine;

public class UIJadeTitleItemCell : MonoBehaviour {

    public UISprite _icon;
    public UILabel _count;
	
	// public
	
	public void Init(int itemId) {
		DropItem itemDisplay = Game.getGame().GetItemDisplayInfo(itemId);
		if (itemDisplay != null) {
			_icon.spriteName = itemDisplay.icon;
		}
		_count.text = string.Empty + Game.getGame()._playerInfo.GetItemCount(itemId);
	}
}
