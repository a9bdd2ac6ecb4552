/*
 * Holds one mine hole type row, found either by id or by its mineral type and quality pair. Each
 * Vector2 field holds a two-number value read from XML.
 */
using System.Security.Cryptography;
using UnityEngine;

public class WSMineHoleType {
	public int _id;
	public string _icon;
	public string _name;
	public MineralType _mineralType;
	public MineQuality _mineQuality;
	public int _last;	//最大采集时长
	public int _point;	//抢矿所需贡献
	public Vector2 _extraPoint;	//额外贡献产出
	public Vector2 _output;		//产出速度
	public Vector2 guardOutput;			//守矿产出
	public int _forceAdd;
	public int _intellectAdd;
	public int _troopsAdd;
	public int _moraleAdd;
}
