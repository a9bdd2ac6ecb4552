/*
 * Holds one family string, read from a list entry by WSFamilyInfoContainer.
 */
using System.Security.Cryptography;
using UnityEngine;

public class WSFamilyInfo {
	public string _family;
}
