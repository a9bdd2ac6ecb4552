/*
 * Destroys its own GameObject time seconds after Start.
 */
using System;
using UnityEngine;

public class SelfDestruction : MonoBehaviour
{
	public float time;

	private void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, time);
	}

	private void Update()
	{
	}
}
