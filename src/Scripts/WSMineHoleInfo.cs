/*
 * Holds one mine hole's id, name and float position array, read from XML.
 */
using System.Security.Cryptography;
using UnityEngine;

public class WSMineHoleInfo {
	public int _id;
	public string _name;
	public float[] _pos;
}
