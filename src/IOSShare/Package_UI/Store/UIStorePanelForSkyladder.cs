/*
 * Shows the player's sky-ladder experience when the store opens on the ladder or experience store,
 * and clears the label otherwise.
 */
using UnityEngine;
using ixteTro;

[RequireComponent(typeof(UIStorePanel))]
public class UIStorePanelForSkyladder : MonoBehaviour
{
	public UILabel _labelExperience;

	public void init(StoreType st)
	{
		if (st == StoreType.ladderStore || st == StoreType.SkyLadderExpStore)
		{
			PlayerInfo pi = Game.getGame()._playerInfo;
			_labelExperience.text = Language.Get("历练值:{0}", pi._skyladderExperience);
		}
		else
		{
			_labelExperience.text = string.Empty;
		}
	}
}
