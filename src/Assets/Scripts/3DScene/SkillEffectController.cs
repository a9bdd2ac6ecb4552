/*
 * Plays a skill effect. Play turns on the effect camera, shakes it and starts EffectManage with
 * Stop as the finish callback. Stop turns the camera off, frees the pooled object and calls the
 * stored delegate.
 */
using UnityEngine;

public class SkillEffectController : MonoBehaviour
{
	public Camera _camera;

	private OnDelegateWithNoArgs _delegate;

	public Camera _MCamera;

	public void Play(PreLoadResources.ResObjectItem resObject, OnDelegateWithNoArgs del)
	{
		_camera.enabled = true;
		_camera.transform.localPosition = Vector3.zero;
		_delegate = del;
		if (resObject == null)
		{
			EffectManage component = base.gameObject.GetComponent<EffectManage>();
			if (component != null)
			{
				// Handle -1 marks an effect that lives on this object itself, which Stop then does
				// not remove from PreLoadResources.
				component.Play(Stop, -1);
			}
		}
		else
		{
			EffectManage component2 = resObject._object.GetComponent<EffectManage>();
			if (component2 != null)
			{
				component2.Play(Stop, resObject._handle);
			}
		}
		iTween.ShakePosition(_camera.gameObject, iTween.Hash("amount", new Vector3(0.5f, 0.5f, 0.5f), "time", 0.3f, "delay", 0.3f));
	}

	private void Stop(int handle)
	{
		_camera.enabled = false;
		if (handle >= 0)
		{
			PreLoadResources.Instance.RemoveObject(handle);
		}
		if (_delegate != null)
		{
			_delegate();
		}
	}
}
