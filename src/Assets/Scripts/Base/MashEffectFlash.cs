/*
 * Flashes a mesh by swapping its material tint between two colors every _strength+1 frames while
 * the renderer is enabled; with _strength 5, the swap happens on every sixth frame.
 */
using UnityEngine;

public class MashEffectFlash : MonoBehaviour 
{
	public int _strength=5;
	public Color _colorTo;
	public Color _colorForm;
	
	MeshRenderer _mesh = null;
	
	int _count = 0;

	private Color _curColor;
	
	void Start()
	{
		this._mesh = this.GetComponent<MeshRenderer>();
		this._curColor = _colorTo;
		// Reading material gives this renderer its own material instance, so other objects sharing
		// the material are not tinted.
		this._mesh.material.SetColor("_TintColor", _curColor);
	}
	
	void UpdateMeshColor()
	{
		if (this._curColor == this._colorTo)
		{
			this._curColor = this._colorForm;
		}
		else
		{
			this._curColor = this._colorTo;
		}
		this._mesh.material.SetColor("_TintColor", this._curColor);
	}

	void LateUpdate()
	{

		if (this._mesh == null)
		{
			return;
		}

		if (this._mesh.enabled == false)
		{
			return;
		}
		_count++;
		if (_count > _strength)
		{
			_count = 0;
			this.UpdateMeshColor();
		}
	}
}
