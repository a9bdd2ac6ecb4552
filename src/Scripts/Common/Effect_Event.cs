/*
 * Spawns up to three effect prefabs, each under its own anchor transform, through AddEffect1 to
 * AddEffect3. Each method skips a null prefab.
 */
using UnityEngine;

public class Effect_Event : MonoBehaviour
{
	public GameObject effect1;

	public Transform position1;

	public GameObject effect2;

	public Transform position2;

	public GameObject effect3;

	public Transform position3;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void AddEffect1()
	{
		if (this.effect1 != null)
		{
			// The three AddEffect methods differ only in which prefab and anchor they use.
			// Parenting keeps the world position, so local position and scale are reset after
			// parenting. The copy takes the anchor's rotation and, through SetLayer, its layer on
			// every descendant.
			GameObject gameObject = UnityEngine.Object.Instantiate(this.effect1) as GameObject;
			gameObject.transform.parent = this.position1;
			gameObject.transform.rotation = this.position1.rotation;
			this.SetLayer(gameObject, this.position1.gameObject.layer);
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.localScale = Vector3.one;
		}
	}

	private void AddEffect2()
	{
		if (this.effect2 != null)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(this.effect2) as GameObject;
			gameObject.transform.parent = this.position2;
			gameObject.transform.rotation = this.position2.rotation;
			this.SetLayer(gameObject, this.position2.gameObject.layer);
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.localScale = Vector3.one;
		}
	}

	private void AddEffect3()
	{
		if (this.effect3 != null)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(this.effect3) as GameObject;
			gameObject.transform.parent = this.position3;
			gameObject.transform.rotation = this.position3.rotation;
			this.SetLayer(gameObject, this.position3.gameObject.layer);
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Works depth-first, so the whole child hierarchy gets the layer, not just the root.
	/// </summary>
	private void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		Transform transform = go.transform;
		int childCount = transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			Transform child = transform.GetChild(i);
			this.SetLayer(child.gameObject, layer);
		}
	}
}
