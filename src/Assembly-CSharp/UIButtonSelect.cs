/*
 * Gives a button a selected or normal look. Setting Select swaps the background sprite and depth,
 * copies that sprite to the UIButton's normal sprite, and recolours the label.
 */
using UnityEngine;

/// <summary>
/// 按钮选择
/// </summary>
 public class UIButtonSelect : MonoBehaviour
{
	/// <summary>
	/// 选中与未选中的图片
	/// </summary>
	public string normalSpriteName;
	public string selectedSpriteName;
	/// <summary>
	/// 选中与未选中
	/// </summary>
	public int _normalDepth = 20;
	public int _selectDepth = 98;
	/// <summary>
	/// 背景
	/// </summary>
	public UISprite background;

	public UILabel _label;
	public Color _defaultColor;
	public Color _selectColor;
	void Start()
	{
		button = gameObject.GetComponent<UIButton>();
	}

	private bool selected = false;
	/// <summary>
	/// 是否被选中
	/// </summary>
	public bool Select
	{
		get { return selected; }
		set
		{
			selected = value;

			if (background == null)
			{
				// Without a background nothing changes on screen, not even the label colour,
				// though the flag is still stored.
				return;
			}

			if (selected)
			{
				if (selectedSpriteName != null)
				{
					background.spriteName = selectedSpriteName;
					background.depth = _selectDepth;
					if (button != null)
					{
						button.normalSprite = selectedSpriteName;
					}
				}
				if (_label != null)
				{
					// Alpha is forced to 1 on the stored colour field itself, so a colour left
					// transparent in the inspector still shows.
					_selectColor.a = 1;
					_label.color = _selectColor;
				}
			}
			else
			{
				if (normalSpriteName != null)
				{
					background.spriteName = normalSpriteName;
					background.depth = _normalDepth;
					if (button != null)
					{
						button.normalSprite = normalSpriteName;
					}
				}
				if (_label != null)
				{
					_defaultColor.a = 1;
					_label.color = _defaultColor;
				}
			}
		}
	}

	UIButton button = null;
}
