/*
 * Holds one name string, which the container sorts into lists by sex.
 */
using System.Security.Cryptography;
using UnityEngine;

public class WSNameInfo {
	public string _name;
}
