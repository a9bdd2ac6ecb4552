/*
 * Plays music through SoundManage, either on Awake when playOnAwake is set or on a later Play
 * call.
 */
using System;
using UnityEngine;

public class MusicPlay : MonoBehaviour
{
	public AudioClip audioClip;

	public bool playOnAwake = true;

	public bool loop = true;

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
		// A local AudioSource, if present, is handed to SoundManage; otherwise the overload
		// without a source is used.
		AudioSource component = base.gameObject.GetComponent<AudioSource>();
		if (component != null)
		{
			SoundManage.PlayMusic(component, audioClip, volume, pitch, loop);
		}
		else
		{
			SoundManage.PlayMusic(audioClip, volume, pitch, loop);
		}
	}
}
