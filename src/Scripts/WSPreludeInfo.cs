/*
 * Holds one prelude stage's name, illustration, text and music strings.
 */
using System.Security.Cryptography;
using UnityEngine;

public class WSPreludeInfo {
	public int _stage;
	public string _name;
	public string _illustration;
	public string _content;
	public string _music;
}
