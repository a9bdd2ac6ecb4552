/*
 * PlayAnim makes target active and plays the named clip on its legacy Animation component.
 */
using UnityEngine;

public class PlayAnimEvent : MonoBehaviour
{
	public GameObject target;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void PlayAnim(string name)
	{
		target.active = true;
		target.animation.Play(name);
	}
}
