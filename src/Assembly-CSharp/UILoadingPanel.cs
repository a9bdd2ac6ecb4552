/*
 * Loading screen. UpdateLoadProgress sets the slider and moves an effect to the bar's leading
 * edge. LateUpdate prints the percentage and adds 0.01 to it on each of the next 11 frames after
 * an update, capped at 100.
 */
using UnityEngine;

public class UILoadingPanel : MonoBehaviour
{
	private void Start()
	{
		if (!string.IsNullOrEmpty(this._texturePath))
		{
			Texture mainTexture = (Texture)Resources.Load(this._texturePath);
			this._texture.mainTexture = mainTexture;
		}
		this._effect.Play();
		this._labelRemider.text = VTCSDK._gameTimeStr;
	}

	/// <summary>
	/// A null or empty path keeps the previous path. The texture is read only in Start, so a later
	/// call doesn't change what is shown.
	/// </summary>
	public void SetTexturePath(string path = null)
	{
		if (!string.IsNullOrEmpty(path))
		{
			this._texturePath = path;
		}
	}

	private void LateUpdate()
	{
		this._sliderLabel.text = string.Empty + string.Format("{0:F2}", this._curProgress) + "%";
		if (this._count < 11)
		{
			this._curProgress += this._rate;
			if (this._curProgress > 100f)
			{
				this._curProgress = 100f;
			}
		}
		this._count++;
	}

	public void UpdateLoadProgress(float progress)
	{
		if (progress > 1f)
		{
			Debug.LogError("effffffffffffff");
		}
		this._slider.value = progress;
		// X is measured from the bar's centre: a width of 400 at progress 0.25 gives 100 - 200 =
		// -100.
		Vector3 localPosition = new Vector3(this._slider.foregroundWidget.width * progress - (float)(this._slider.foregroundWidget.width / 2), 0f, 0f);
		this._effect.transform.localPosition = localPosition;
		this._curProgress = progress * 100f;
		this._count = 0;
	}

	public UISlider _slider;

	public UILabel _sliderLabel;

	public GameObject _btnStart;

	public UITexture _texture;

	public UILabel _tips;

	private string _texturePath = "UGUI/bg_orange_fade";

	public SPSequenceAni _effect;

	public UILabel _labelRemider;

	private float _curProgress;

	private int _count;

	private float _rate = 0.01f;
}
