/*
 * Plays a one-shot sound through SoundManage on Awake or on Play, waiting _delayTime seconds first
 * when that value is positive.
 */
using System;
using System.Collections;
using UnityEngine;

public class SoundPlay : MonoBehaviour
{
	public AudioClip audioClip;

	public float _delayTime;

	public bool playOnAwake = true;

	[Range(0f, 1f)]
	public float volume = 1f;

	[Range(0f, 2f)]
	public float pitch = 1f;

	private void Awake()
	{
		if (playOnAwake)
		{
			Play();
		}
	}

	public void Play()
	{
		// A zero or negative delay plays the sound at once without starting a coroutine.
		if (_delayTime > 0f)
		{
			StartCoroutine(PlayDelay());
		}
		else
		{
			SoundManage.PlaySound(audioClip, volume, pitch);
		}
	}

	private IEnumerator PlayDelay()
	{
		yield return new WaitForSeconds(_delayTime);
		SoundManage.PlaySound(audioClip, volume, pitch);
	}
}
