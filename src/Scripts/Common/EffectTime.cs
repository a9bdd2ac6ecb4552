/*
 * Spawns each prefab in effect one after another, after its own delay, at the matching anchor,
 * with optional uniform scale.
 */
using System.Collections;
using UnityEngine;

public class EffectTime : MonoBehaviour
{
	public GameObject[] effect;

	public float[] effectTime;

	public Transform[] effectPosition;

	public float[] scale;

	private void Start()
	{
		this.StartCoroutine(this.InsEffect());
	}

	private void Update()
	{
	}

	private IEnumerator InsEffect()
	{
		int i = 0;
		while (i < this.effect.Length)
		{
			// Delays add up: times 0.5 and 1 spawn at 0.5 s and 1.5 s. effectTime and
			// effectPosition need an entry for every index of effect.
			yield return new WaitForSeconds(this.effectTime[i]);
			GameObject instance = UnityEngine.Object.Instantiate(this.effect[i], this.effectPosition[i].position, this.effectPosition[i].rotation) as GameObject;
			// An empty scale array skips scaling; a non-empty one must cover every index.
			if (this.scale.Length > 0 && instance != null)
			{
				instance.transform.localScale = new Vector3(1f * this.scale[i], 1f * this.scale[i], 1f * this.scale[i]);
			}
			i++;
		}
	}
}
