/*
 * Holds per-scene settings and watches the Animator on this object. Once that Animator passes the
 * end of its current state, Update disables it and calls _delegate. SkipAnim fades the camera,
 * speeds this and the listed animators up a hundredfold, hides the skip objects and fades back.
 * PauseScene and ResumeScene toggle the pause list together with this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneConfig : MonoBehaviour
{
	public Vector2 _center;

	public Vector2 _cameraRect;

	public float _height;

	public Rect _mapRect;

	public Vector3 _formationCenter1;

	public Vector3 _formationCenter2;

	public MusicPlay _musicPlay;

	public OnDelegateWithNoArgs _delegate;

	private Animator _animator;

	public List<Animator> _skipAnimatorList = new List<Animator>();

	public List<Animation> _skipAnimationList = new List<Animation>();

	public List<GameObject> _skipObjList = new List<GameObject>();

	public List<GameObject> _pauseObjList = new List<GameObject>();

	/// <summary>
	/// Green shows a rectangle of half-extents _cameraRect around _center at _height, using the
	/// Vector2's y as world z; a center of (0,0) with extents (10,5) gives corners at (±10,
	/// _height, ±5). Yellow shows _mapRect on the y=0 plane.
	/// </summary>
	private void OnDrawGizmos()
	{
		Vector2 vector = _center + new Vector2(0f - _cameraRect.x, _cameraRect.y);
		Vector2 vector2 = _center + new Vector2(_cameraRect.x, _cameraRect.y);
		Vector2 vector3 = _center + new Vector2(0f - _cameraRect.x, 0f - _cameraRect.y);
		Vector2 vector4 = _center + new Vector2(_cameraRect.x, 0f - _cameraRect.y);
		Gizmos.color = Color.green;
		Gizmos.DrawLine(new Vector3(vector.x, _height, vector.y), new Vector3(vector2.x, _height, vector2.y));
		Gizmos.DrawLine(new Vector3(vector.x, _height, vector.y), new Vector3(vector3.x, _height, vector3.y));
		Gizmos.DrawLine(new Vector3(vector3.x, _height, vector3.y), new Vector3(vector4.x, _height, vector4.y));
		Gizmos.DrawLine(new Vector3(vector2.x, _height, vector2.y), new Vector3(vector4.x, _height, vector4.y));
		Gizmos.color = Color.yellow;
		Vector3 vector5 = new Vector3(_mapRect.xMin, 0f, _mapRect.yMin);
		Vector3 vector6 = new Vector3(_mapRect.xMax, 0f, _mapRect.yMin);
		Vector3 vector7 = new Vector3(_mapRect.xMin, 0f, _mapRect.yMax);
		Vector3 vector8 = new Vector3(_mapRect.xMax, 0f, _mapRect.yMax);
		Gizmos.DrawLine(vector7, vector8);
		Gizmos.DrawLine(vector7, vector5);
		Gizmos.DrawLine(vector8, vector6);
		Gizmos.DrawLine(vector5, vector6);
	}

	private void Start()
	{
		_animator = base.gameObject.GetComponent<Animator>();
	}

	private void Update()
	{
		// normalizedTime above 1.0 means the current state on layer 0 has played past one full
		// pass. Disabling the Animator first keeps the callback from firing again on later frames.
		if ((bool)_animator && _animator.enabled && (double)_animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0)
		{
			_animator.enabled = false;
			if (_delegate != null)
			{
				_delegate();
			}
		}
	}

	public void SkipAnim()
	{
		StartCoroutine(SkipAnimCoroutine());
	}

	private IEnumerator SkipAnimCoroutine()
	{
		// There is nothing to skip once the Animator has finished or was not found.
		if (_animator == null || !_animator.enabled)
		{
			yield break;
		}
		float time = 0.5f;
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(0.5f, time);
		yield return new WaitForSeconds(time);
		// Checked again because the Animator may have finished and been disabled during the
		// half-second fade.
		if (_animator != null && _animator.enabled)
		{
			// A speed of 100 plays a 10-second state in about 0.1 seconds, so Update soon sees the
			// end and fires _delegate as usual.
			_animator.speed = 100f;
		}
		foreach (Animator skipAnimator in _skipAnimatorList)
		{
			if (skipAnimator != null && skipAnimator.enabled)
			{
				skipAnimator.speed = 100f;
			}
		}
		foreach (Animation skipAnimation in _skipAnimationList)
		{
			if (skipAnimation == null || !skipAnimation.enabled)
			{
				continue;
			}
			foreach (AnimationState item in skipAnimation)
			{
				item.speed = 100f;
			}
		}
		foreach (GameObject skipObj in _skipObjList)
		{
			skipObj.SetActive(false);
		}
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(0f, time);
		yield return new WaitForSeconds(time);
	}

	public void PauseScene()
	{
		foreach (GameObject pauseObj in _pauseObjList)
		{
			pauseObj.SetActive(false);
		}
		base.gameObject.SetActive(false);
	}

	public void ResumeScene()
	{
		foreach (GameObject pauseObj in _pauseObjList)
		{
			pauseObj.SetActive(true);
		}
		base.gameObject.SetActive(true);
	}

	public void StartMusic()
	{
		if (_musicPlay != null)
		{
			_musicPlay.Play();
		}
	}

	public void PauseAnim()
	{
		if (_animator != null && _animator.enabled)
		{
			_animator.enabled = false;
		}
		foreach (Animator skipAnimator in _skipAnimatorList)
		{
			if (skipAnimator != null && skipAnimator.enabled)
			{
				skipAnimator.enabled = false;
			}
		}
		foreach (Animation skipAnimation in _skipAnimationList)
		{
			if (skipAnimation != null && skipAnimation.enabled)
			{
				skipAnimation.enabled = false;
			}
		}
	}
}
