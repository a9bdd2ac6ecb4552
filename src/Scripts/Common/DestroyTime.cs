/*
 * Schedules this GameObject's destruction time seconds after Awake.
 */
using UnityEngine;

public class DestroyTime : MonoBehaviour
{
	public float time = 5f;

	private void Awake()
	{
		UnityEngine.Object.Destroy(base.gameObject, this.time);
	}
}
