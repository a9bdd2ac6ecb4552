/*
 * Holds one rank band and its drop. _dropInfo is set only when InitData looks up _dropId in the
 * game's drop container.
 */
using System.Security.Cryptography;
using UnityEngine;

public class WSNormalPkDayRewardInfo {
	public int _id;
	public int _stage;
	public int _min;
	public int _max;
	public int _dropId;
	public WSDropInfo _dropInfo;
	
	public void InitData() {
		_dropInfo = Game.getGame()._wsDropInfoContainer.GetPrototype(_dropId);
	}
}
