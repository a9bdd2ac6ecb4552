/*
 * Holds one row pairing an open type with its level.
 */
using System.Security.Cryptography;
using UnityEngine;
using ixteTro;

public class WSOpenLevelInfo {
	public int _id;
	public WSOpenType _type;
	public int _openLevel;
}
