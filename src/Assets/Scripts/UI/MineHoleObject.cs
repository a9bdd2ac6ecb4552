/*
 * Shows or hides the effect object through NGUITools.SetActive.
 */
using UnityEngine;

public class MineHoleObject : MonoBehaviour
{
	public GameObject _effect;

	public void SetEffect (bool b)
	{
		NGUITools.SetActive (_effect, b);
	}
}
