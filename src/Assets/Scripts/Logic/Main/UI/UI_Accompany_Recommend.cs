/*
 * Fills four bond recommendation cells (force, intellect, troops and morale) from the same friends
 * info and position.
 */
using UnityEngine;

public class UI_Accompany_Recommend : MonoBehaviour 
{
	public UI_Accompany_Recommend_Cell _forceCell;
	public UI_Accompany_Recommend_Cell _intellectCell;
	public UI_Accompany_Recommend_Cell _troopsCell;
	public UI_Accompany_Recommend_Cell _moraleCell;
	
	public void Init(WSGeneralFriendsInfo friendsInfo,GeneralPosition pos)
	{
		_forceCell.Init(friendsInfo,ixteTro.RetainerType.FORCE,pos);
		_intellectCell.Init(friendsInfo,ixteTro.RetainerType.INTELLIGENCE,pos);
		_troopsCell.Init(friendsInfo,ixteTro.RetainerType.TROOPS,pos);
		_moraleCell.Init(friendsInfo,ixteTro.RetainerType.MORALE,pos);
	}
}
