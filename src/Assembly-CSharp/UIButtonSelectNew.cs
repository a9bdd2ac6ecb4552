/*
 * Shows selection by turning a cover sprite on or off when Select is set; with no cover sprite
 * only the flag is stored.
 */
using UnityEngine;

public class UIButtonSelectNew : MonoBehaviour
{
	public UISprite _coverSprite;

	public UILabel _label;

	private bool selected = false;

	public bool Select
	{
		get
		{
			return this.selected;
		}
		set
		{
			this.selected = value;
			if (this._coverSprite == null)
			{
				return;
			}
			if (this.selected)
			{
				this._coverSprite.gameObject.SetActive(true);
			}
			else
			{
				this._coverSprite.gameObject.SetActive(false);
			}
		}
	}
}
