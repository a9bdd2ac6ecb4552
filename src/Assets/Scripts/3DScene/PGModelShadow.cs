/*
 * Shows or hides its own GameObject when other code asks.
 */
using UnityEngine;

public class PGModelShadow : MonoBehaviour
{
	public void Hide()
	{
		base.gameObject.SetActive(false);
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
	}
}
