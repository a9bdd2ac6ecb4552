/*
 * Plays and stops one effect on its GameObject, chosen by _type, and may hide it again after a
 * timer. Play starts it, LateUpdate counts _curTime down when autoHide is set, and Hide stops it.
 * End only does anything when autoHide is off, so the caller ends the effect in that case.
 */
using UnityEngine;

public class EffectItem : MonoBehaviour
{
	public enum EffectItemType
	{
		EFFECT_ITEM_TYPE_NULL,
		EFFECT_ITEM_TYPE_PARTICLE,
		EFFECT_ITEM_TYPE_MESH,
		EFFECT_ITEM_TYPE_TRAILRENDERER,
		EFFECT_ITEM_TYPE_UITWEENER,
		EFFECT_ITEM_TYPE_PARTICLE_NEW,
		EFFECT_ITEM_TYPE_AUDIOSOURCE
	}

	public float _time;

	public EffectItemType _type;

	private float _curTime;

	private bool _running;

	private bool _autoHide;

	public void Play(bool autoHide = true)
	{
		// A second Play while running is ignored, even with a different autoHide. Hide clears the
		// flag so Play works again.
		if (this._running)
		{
			return;
		}
		this._running = true;
		this._autoHide = autoHide;
		Animation component = base.gameObject.GetComponent<Animation>();
		// A play-once legacy Animation overrides _time with its clip length.
		if (component != null && component.clip.wrapMode == WrapMode.Once)
		{
			this._time = component.clip.length;
		}
		this._curTime = this._time;
		this.Active(true);
	}

	public void End()
	{
		if (!this._autoHide)
		{
			this.Hide();
		}
	}

	private void Active(bool atcive)
	{
		// Any Animator is toggled whatever _type is; on activation it restarts from layer 0.
		Animator animator = base.gameObject.GetComponent<Animator>();
		if (animator != null)
		{
			animator.enabled = atcive;
			if (animator.enabled)
			{
				animator.Play(0);
			}
			else
			{
				animator.StopRecording();
			}
		}
		if (this._type == EffectItemType.EFFECT_ITEM_TYPE_MESH)
		{
			MeshRenderer component = base.gameObject.GetComponent<MeshRenderer>();
			if (component != null)
			{
				component.enabled = atcive;
			}
			SkinnedMeshRenderer component2 = base.gameObject.GetComponent<SkinnedMeshRenderer>();
			if (component2 != null)
			{
				component2.enabled = atcive;
			}
		}
		else if (this._type == EffectItemType.EFFECT_ITEM_TYPE_PARTICLE)
		{
			ParticleSystem component3 = base.gameObject.GetComponent<ParticleSystem>();
			if (component3 != null)
			{
				if (atcive)
				{
					component3.Play(true);
				}
				else
				{
					component3.Stop(true);
				}
			}
		}
		else if (this._type == EffectItemType.EFFECT_ITEM_TYPE_TRAILRENDERER)
		{
			TrailRenderer component4 = base.gameObject.GetComponent<TrailRenderer>();
			if (component4 != null)
			{
				component4.enabled = atcive;
			}
		}
		else if (this._type == EffectItemType.EFFECT_ITEM_TYPE_UITWEENER)
		{
			UITweener component5 = base.gameObject.GetComponent<UITweener>();
			// The UI tween and the sound below react only to activation; deactivating leaves them
			// alone.
			if (component5 != null && atcive)
			{
				component5.ResetToBeginning();
				component5.Play();
			}
		}
		else if (this._type == EffectItemType.EFFECT_ITEM_TYPE_PARTICLE_NEW)
		{
			ParticleEmitter component6 = base.gameObject.GetComponent<ParticleEmitter>();
			if (component6 != null)
			{
				component6.emit = atcive;
			}
			ParticleRenderer component7 = base.gameObject.GetComponent<ParticleRenderer>();
			if (component7 != null)
			{
				component7.enabled = atcive;
			}
		}
		else if (this._type == EffectItemType.EFFECT_ITEM_TYPE_AUDIOSOURCE && atcive)
		{
			SoundPlay component8 = base.gameObject.GetComponent<SoundPlay>();
			if (component8 != null)
			{
				component8.Play();
			}
		}
	}

	private void LateUpdate()
	{
		if (this._running && this._autoHide)
		{
			this._curTime -= Time.deltaTime;
			if (this._curTime <= 0f)
			{
				this.Hide();
			}
		}
	}

	private void Hide()
	{
		this._running = false;
		this.Active(false);
	}
}
