/*
 * Destroys its GameObject once duration seconds of enabled Update time have passed.
 */
using UnityEngine;

public class DestoryAfterSeconds : MonoBehaviour
{
	public float duration = 2f;

	private bool running;

	private void OnEnable()
	{
		this.running = true;
	}

	private void Update()
	{
		if (!this.running)
		{
			return;
		}
		// The field itself counts down, so re-enabling resumes rather than restarts.
		this.duration -= Time.deltaTime;
		if (this.duration <= 0f)
		{
			// Clearing running makes Destroy run only once.
			this.running = false;
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
