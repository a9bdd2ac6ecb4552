/*
 * Lazily creates one hidden prefab that holds a sample label for each style and hands those labels
 * out by style. The first use of Instance loads the prefab, attaches it under the bottom anchor,
 * and shrinks every label to zero scale so the samples never show.
 */
using UnityEngine;

public class UILabelStyleManage : MonoBehaviour
{
	private static UILabelStyleManage m_iInstance = null;

	public UILabel _gradientRed;

	public UILabel _gradientOrange;

	public UILabel _gradientYellow;

	public UILabel _blue;

	public UILabel _orange;

	public UILabel _green;

	public UILabel _gradientRed2;

	public UILabel _gradientOrange2;

	public UILabelStyleManage()
	{
	}

	public static UILabelStyleManage Instance
	{
		get
		{
			if (UILabelStyleManage.m_iInstance == null)
			{
				// The prefab is returned directly, so the first access waits until it is
				// instantiated.
				GameObject resObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UILabelStyleManage", ".prefab", typeof(GameObject), false);
				GameObject gameObject = UIRootManage.AddChild(UIRootManage.Instance._anchorBottom.gameObject, resObj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
				UILabelStyleManage.m_iInstance = gameObject.GetComponent<UILabelStyleManage>();
				UILabelStyleManage.m_iInstance.Init();
			}
			return UILabelStyleManage.m_iInstance;
		}
	}

	private void Init()
	{
		this._blue.transform.localScale = Vector3.zero;
		this._gradientOrange.transform.localScale = Vector3.zero;
		this._gradientRed.transform.localScale = Vector3.zero;
		this._gradientYellow.transform.localScale = Vector3.zero;
		this._green.transform.localScale = Vector3.zero;
		this._orange.transform.localScale = Vector3.zero;
		this._gradientOrange2.transform.localScale = Vector3.zero;
		this._gradientRed2.transform.localScale = Vector3.zero;
	}

	/// <summary>
	/// Returns the shared sample label, not a copy, so any change made through it affects every
	/// later caller.
	/// </summary>
	public UILabel GetUILabel(UILabelStyleManage.UILabelStyle style)
	{
		switch (style)
		{
		case UILabelStyleManage.UILabelStyle.STYLE_GRADIENT_RED:
			return this._gradientRed;
		case UILabelStyleManage.UILabelStyle.STYLE_GRADIENT_ORANGE:
			return this._gradientOrange;
		case UILabelStyleManage.UILabelStyle.STYLE_GRADIENT_YELLOW:
			return this._gradientYellow;
		case UILabelStyleManage.UILabelStyle.STYLE_BLUE:
			return this._blue;
		case UILabelStyleManage.UILabelStyle.STYLE_ORANGE:
			return this._orange;
		case UILabelStyleManage.UILabelStyle.STYLE_GREEN:
			return this._green;
		case UILabelStyleManage.UILabelStyle.STYLE_GRADIENT_RED2:
			return this._gradientRed2;
		case UILabelStyleManage.UILabelStyle.STYLE_GRADIENT_ORANGE2:
			return this._gradientOrange2;
		// Any value outside the enum falls back to the blue label.
		default:
			return this._blue;
		}
	}

	/// <summary>
	/// Values run from 0 to 7 in the same order as the switch.
	/// </summary>
	public enum UILabelStyle
	{
		STYLE_GRADIENT_RED,
		STYLE_GRADIENT_ORANGE,
		STYLE_GRADIENT_YELLOW,
		STYLE_BLUE,
		STYLE_ORANGE,
		STYLE_GREEN,
		STYLE_GRADIENT_RED2,
		STYLE_GRADIENT_ORANGE2
	}
}
