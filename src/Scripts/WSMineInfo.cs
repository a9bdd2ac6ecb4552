/*
 * Holds one mine's id, name and the ids of the holes it contains.
 */
using System.Security.Cryptography;
using UnityEngine;

public class WSMineInfo {
	public int _id;
	public string _name;
	public int[] _holeIds;
}
