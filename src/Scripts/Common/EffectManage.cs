/*
 * Plays all EffectItem children of this GameObject as one effect and reports when it ends. Play
 * starts each child and takes the longest child _time as the effect length. With _autoHide on,
 * LateUpdate counts that length down to Hide; otherwise End must be called. Hide clears the
 * running flag and calls the callback with the stored handle.
 */
using UnityEngine;

public class EffectManage : MonoBehaviour
{
	public delegate void Delegate(int handle);

	public bool _play;

	public bool _autoHide = true;

	private EffectItem[] _list;

	private float _time;

	private float _curTime;

	private bool _running;

	private Delegate _delegate;

	private int _handle;

	/// <summary>
	/// With children timed 1.5 and 2.0, _time becomes 2.0; with no children it stays 0, so an
	/// auto-hiding effect hides on the next LateUpdate.
	/// </summary>
	private void Init(Delegate delegaet, int handle)
	{
		this._list = base.gameObject.GetComponentsInChildren<EffectItem>();
		this._delegate = delegaet;
		this._handle = handle;
		this._time = 0f;
		EffectItem[] list = this._list;
		foreach (EffectItem effectItem in list)
		{
			if (effectItem._time > this._time)
			{
				this._time = effectItem._time;
			}
		}
	}

	public void Play(Delegate delegaet, int handle)
	{
		if (this._running)
		{
			return;
		}
		this.Init(delegaet, handle);
		this._running = true;
		EffectItem[] list = this._list;
		for (int i = 0; i < list.Length; i++)
		{
			list[i].Play(this._autoHide);
		}
		this.Init(delegaet, handle);
		this._curTime = this._time;
	}

	/// <summary>
	/// Returns the effect length, or 0 if the effect is already running, in which case nothing
	/// restarts.
	/// </summary>
	public float Play()
	{
		if (this._running)
		{
			return 0f;
		}
		this.Init(null, -1);
		this._running = true;
		this._curTime = this._time;
		EffectItem[] list = this._list;
		for (int i = 0; i < list.Length; i++)
		{
			list[i].Play(this._autoHide);
		}
		return this._time;
	}

	public void End()
	{
		if (!this._autoHide)
		{
			EffectItem[] list = this._list;
			foreach (EffectItem effectItem in list)
			{
				effectItem.End();
			}
			this.Hide();
		}
	}

	private void LateUpdate()
	{
		if (this._play)
		{
			this.Play(null, -1);
			this._play = false;
		}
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
		if (this._delegate != null)
		{
			this._delegate(this._handle);
		}
	}
}
