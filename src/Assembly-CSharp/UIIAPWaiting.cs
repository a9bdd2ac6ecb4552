/*
 * A waiting view whose only behaviour is replacing its label text with the given tips.
 */
using UnityEngine;

public class UIIAPWaiting : MonoBehaviour
{
	public UILabel _label;

	public UIIAPWaiting()
	{
	}

	private void Start()
	{
	}

	public void UpdateTips(string tips)
	{
		this._label.text = tips;
	}
}
