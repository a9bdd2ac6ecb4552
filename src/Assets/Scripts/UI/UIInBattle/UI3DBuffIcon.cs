/*
 * Pairs a sprite with a buff ID and has no behaviour of its own.
 */
using UnityEngine;

public class UI3DBuffIcon : MonoBehaviour {
	public UISprite _sprite;
	public int _buffId;
}
