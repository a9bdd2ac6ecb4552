/*
 * Plain record holding one item definition's values, filled from XML by the container's loader
 * below.
 */
using System.Security.Cryptography;
using UnityEngine;
using ixteTro;


public class WSItemShared
{
	public int _uniqueId;
	public string _name;
	public string _icon;
	public string _intro;
	public ItemType _iType;
	public int _achieveWay;
	public int _sellValue;
	public int _order;
}
