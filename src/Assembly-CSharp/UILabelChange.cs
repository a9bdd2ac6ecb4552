/*
 * Animates a numeric label toward a new value. SetLabelValue shows the signed difference in a side
 * label (green for a gain, red for a loss). LateUpdate then steps the number each frame while the
 * target label scales up to _maxScale and back down. When the scale returns to _startScale, the
 * final value is written and the side label is cleared. A value set mid-animation only replaces
 * the number shown at the end.
 */
using UnityEngine;

public class UILabelChange : MonoBehaviour
{
	private void Awake()
	{
		this._label.text = string.Empty;
		if (this._targetLabel == null)
		{
			// Falls back to a UILabel on this object or a parent when none is assigned.
			this._targetLabel = base.transform.GetComponentInParent<UILabel>();
		}
		if (this._targetLabel == null)
		{
			Debuger.LogError("label is NULL");
		}
		this._targetLabel.text = "0";
	}

	public void SetLabelValue(int value, bool animated = true, string suffix = "", bool formatNumber = true)
	{
		if (!NGUITools.GetActive(base.gameObject))
		{
			return;
		}
		if (this._targetLabel == null)
		{
			this._targetLabel = base.transform.GetComponentInParent<UILabel>();
		}
		if (this._targetLabel == null || this._label == null)
		{
			Debuger.LogError("label is NULL");
			return;
		}
		this._formatNumber = formatNumber;
		this._suffix = suffix;
		int num = this._endValue;
		int num2 = value;
		int num3 = num2 - num;
		// While running, the step rate stays as computed and only the value written at the end
		// changes.
		if (this._running)
		{
			this._finalValue = num2;
		}
		else
		{
			this._finalValue = num2;
			this._currentValue = this._endValue;
			this._endValue = num2;
			this._targetLabel.transform.localScale = Vector3.one;
			if (num3 > 0)
			{
				this._running = true;
				// Frames over _duration: at a targetFrameRate of 30 and 0.8 s that is 24 frames.
				// Going from 100 to 340 gives 240 / 24 = 10 per frame and a scale step of (2 - 1)
				// × 2 / 24 ≈ 0.083, up then down.
				int num4 = (int)((float)Application.targetFrameRate * this._duration);
				this._valueRate = (float)((this._endValue - this._currentValue) * 1) / (float)num4;
				this._scaleRate = (this._maxScale - this._startScale) * 2f / (float)num4;
				this._label.text = Global.Green("+" + num3);
			}
			else if (num3 < 0)
			{
				this._running = true;
				int num5 = (int)((float)Application.targetFrameRate * this._duration);
				this._valueRate = (float)((this._endValue - this._currentValue) * 1) / (float)num5;
				this._scaleRate = (this._maxScale - this._startScale) * 2f / (float)num5;
				this._label.text = Global.Red(num3);
			}
			else
			{
				int num6 = 0;
				// With no change, the label is rewritten only if its text does not parse to the
				// target value.
				int.TryParse(this._targetLabel.text, out num6);
				if (num6 != this._finalValue)
				{
					this.SetValue(this._targetLabel, this._finalValue);
				}
			}
		}
	}

	private void LateUpdate()
	{
		if (!this._running)
		{
			return;
		}
		// The rate is truncated to an int each frame, so a rate below 1 leaves the number
		// unchanged until the exact final value is written at the end of the scale cycle.
		this._currentValue += (int)this._valueRate;
		this.SetValue(this._targetLabel, this._currentValue);
		Vector3 localScale = this._targetLabel.transform.localScale;
		localScale.x += this._scaleRate;
		localScale.y += this._scaleRate;
		localScale.z += this._scaleRate;
		if (localScale.x >= this._maxScale)
		{
			localScale.x = this._maxScale;
			localScale.y = this._maxScale;
			localScale.z = this._maxScale;
			this._scaleRate = -this._scaleRate;
		}
		else if (localScale.x <= this._startScale)
		{
			localScale.x = this._startScale;
			localScale.y = this._startScale;
			localScale.z = this._startScale;
			this._label.text = string.Empty;
			this._currentValue = this._finalValue;
			this._endValue = this._finalValue;
			this.SetValue(this._targetLabel, this._finalValue);
			this._running = false;
		}
		this._targetLabel.transform.localScale = localScale;
	}

	private void SetValue(UILabel label, int value)
	{
		int num = value;
		if (this._formatNumber)
		{
			label.text = Global.GetFormatNum(num) + this._suffix;
		}
		else if (num > 1000000)
		{
			// Without formatting, only values above one million use the formatted form.
			label.text = Global.GetFormatNum(num) + this._suffix;
		}
		else
		{
			label.text = num + this._suffix;
		}
	}

	public UILabel _targetLabel;

	public UILabel _label;

	public float _duration = 0.8f;

	public float _startScale = 1f;

	public float _maxScale = 2f;

	private string _suffix = string.Empty;

	private float _scaleRate;

	private int _currentValue;

	private int _endValue;

	private int _finalValue;

	private float _valueRate;

	private bool _formatNumber = true;

	private bool _running = false;
}
