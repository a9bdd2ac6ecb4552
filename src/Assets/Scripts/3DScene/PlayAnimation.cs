/*
 * Keeps a character and an enemy idling and, on number keys 1 to 9, plays the matching attack clip
 * on the character. Keys 1 to 4 also spawn effect prefabs, then play the enemy's beattack clip and
 * this object's camera_test clip after a delay.
 */
using System;
using System.Collections;
using UnityEngine;

public class PlayAnimation : MonoBehaviour
{
	public GameObject character;

	public GameObject enmy;

	public AnimationClip Anim1;

	public AnimationClip Anim2;

	public AnimationClip Anim3;

	public AnimationClip Anim4;

	public AnimationClip Anim5;

	public AnimationClip Anim6;

	public AnimationClip Anim7;

	public AnimationClip Anim8;

	public AnimationClip Anim9;

	public GameObject effect1;

	public GameObject effect2;

	public GameObject effect3;

	public GameObject effect4;

	public GameObject effect5;

	public GameObject effect6;

	public GameObject effect7;

	public GameObject effect8;

	public GameObject effect9;

	public float time1;

	public float time2;

	public float time3;

	public float time4;

	public float time5;

	public float time6;

	public float time7;

	public float time8;

	public float time9;

	private void Start()
	{
	}

	private void Update()
	{
		// A new coroutine starts every frame. GetKeyDown is true only in the frame a key goes
		// down, so most runs end at once, while a run started in a key's frame continues through
		// its waits.
		StartCoroutine(Anim());
	}

	private IEnumerator Anim()
	{
		// Either model falls back to its idle clip whenever its legacy Animation has stopped.
		if (!character.animation.isPlaying)
		{
			character.animation.Play("idle");
		}
		if (!enmy.animation.isPlaying)
		{
			enmy.animation.Play("idle");
		}
		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			character.animation.Play(Anim1.name);
			// The hit reaction, camera_test clip and effects come time1 seconds after the attack
			// clip starts.
			yield return new WaitForSeconds(time1);
			UnityEngine.Object.Instantiate(effect1);
			enmy.animation.Play("beattack");
			base.animation.Play("camera_test");
			UnityEngine.Object.Instantiate(effect2);
		}
		if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			character.animation.Play(Anim2.name);
			yield return new WaitForSeconds(time1);
			UnityEngine.Object.Instantiate(effect3);
			enmy.animation.Play("beattack");
			base.animation.Play("camera_test");
			UnityEngine.Object.Instantiate(effect2);
		}
		if (Input.GetKeyDown(KeyCode.Alpha3))
		{
			character.animation.Play(Anim3.name);
			UnityEngine.Object.Instantiate(effect5);
			// Key 3 doubles beattack speed, then replays it with camera_test and effect2 four
			// times, at 0.3, 0.5, 0.7 and 0.9 seconds, restoring normal speed before the last
			// replay.
			enmy.animation["beattack"].speed = 2f;
			yield return new WaitForSeconds(0.3f);
			// Calling Stop before Play restarts beattack from its beginning, even while the
			// previous hit is still playing.
			enmy.animation.Stop();
			enmy.animation.Play("beattack");
			base.animation.Stop();
			base.animation.Play("camera_test");
			UnityEngine.Object.Instantiate(effect2);
			yield return new WaitForSeconds(0.2f);
			enmy.animation.Stop();
			enmy.animation.Play("beattack");
			base.animation.Stop();
			base.animation.Play("camera_test");
			UnityEngine.Object.Instantiate(effect2);
			yield return new WaitForSeconds(0.2f);
			enmy.animation.Stop();
			enmy.animation.Play("beattack");
			base.animation.Stop();
			base.animation.Play("camera_test");
			UnityEngine.Object.Instantiate(effect2);
			yield return new WaitForSeconds(0.2f);
			enmy.animation["beattack"].speed = 1f;
			enmy.animation.Stop();
			enmy.animation.Play("beattack");
			base.animation.Stop();
			base.animation.Play("camera_test");
			UnityEngine.Object.Instantiate(effect2);
		}
		if (Input.GetKeyDown(KeyCode.Alpha4))
		{
			// Key 4 spawns effect4 together with the attack clip and delays only the hit by time4.
			character.animation.Stop();
			character.animation.Play(Anim4.name);
			UnityEngine.Object.Instantiate(effect4);
			yield return new WaitForSeconds(time4);
			enmy.animation.Play("beattack");
			base.animation.Play("camera_test");
			UnityEngine.Object.Instantiate(effect2);
		}
		if (Input.GetKeyDown(KeyCode.Alpha5))
		{
			character.animation.Play(Anim5.name);
		}
		if (Input.GetKeyDown(KeyCode.Alpha6))
		{
			character.animation.Play(Anim6.name);
		}
		if (Input.GetKeyDown(KeyCode.Alpha7))
		{
			character.animation.Play(Anim7.name);
		}
		if (Input.GetKeyDown(KeyCode.Alpha8))
		{
			character.animation.Play(Anim8.name);
		}
		if (Input.GetKeyDown(KeyCode.Alpha9))
		{
			character.animation.Play(Anim9.name);
		}
	}
}
