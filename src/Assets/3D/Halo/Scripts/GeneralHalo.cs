/*
 * Shows a flat, tinted disc under a unit. Awake caches the child MeshRenderer, which Init, Enabled
 * and IsVisible all rely on. Init turns the disc on, centres it, loads a boss texture or stops a
 * child Animator, then scales and tints it.
 */
using System;
using UnityEngine;

public class GeneralHalo : MonoBehaviour
{
	private MeshRenderer _mesh;

	private void Awake()
	{
		_mesh = base.gameObject.GetComponentInChildren<MeshRenderer>();
	}

	public void Init(float radius, Color color, bool isBoss = false)
	{
		Enabled(true);
		base.transform.localPosition = Vector3.zero;
		if (isBoss)
		{
			UnityEngine.Object obj = PGResouceManage.Instance.InstantiateRes("/package_Share_2/GeneralHalo/Texture/bosshalo", ".png", typeof(Texture), true);
			_mesh.material.mainTexture = (obj as Texture);
		}
		else
		{
			Animator componentInChildren = base.gameObject.GetComponentInChildren<Animator>();
			if (componentInChildren != null)
			{
				componentInChildren.enabled = false;
			}
		}
		if (base.transform != null)
		{
			// The diameter goes on x and z with y at zero, so the disc stays flat; a radius of 3
			// gives a scale of 6, and GetRadius halves x back to 3.
			base.transform.localScale = new Vector3(radius * 2f, 0f, radius * 2f);
		}
		if (_mesh != null)
		{
			_mesh.material.SetColor("_TintColor", color);
		}
	}

	public void Enabled(bool enabled)
	{
		if (_mesh != null)
		{
			_mesh.enabled = enabled;
		}
	}

	public bool IsVisible()
	{
		if (_mesh != null)
		{
			return _mesh.enabled;
		}
		return false;
	}

	public float GetRadius()
	{
		return base.transform.localScale.x / 2f;
	}
}
