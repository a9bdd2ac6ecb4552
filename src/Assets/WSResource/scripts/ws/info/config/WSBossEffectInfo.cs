/*
 * Holds a boss stage's battle effects: a blood background, a flag and an optional four-part halo
 * colour.
 */
using UnityEngine;

/*  ================================================
 *  @date               2013-08-05
 *  @des                boss关卡战斗中特殊效果
 *  @id                 id == mapId
 *  ================================================
 */

public class WSBossEffectInfo
{
    public int _id;
    public string _bloodBg;
    public int[] _halo;
	public bool _withArmy;
	
	public bool HasHalo
	{
		get
		{
			return _halo.Length == 4? true : false;
		}
	}
	
	public Color HaloColor
	{
		get
		{
			// Divides each byte by 255: 255,128,0,255 gives about (1, 0.5, 0, 1).
			return new Color(_halo[0] / 255f, _halo[1] / 255f, _halo[2] / 255f, _halo[3] / 255f);
		}
	}
}
