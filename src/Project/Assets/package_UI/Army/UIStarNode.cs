/*
 * Pairs a star icon with the loop effect played when that star is reached.
 */
using UnityEngine;

public class UIStarNode : MonoBehaviour {


	public GameObject _star;
	public SPLoopAni _effect;
}
