using UnityEngine;

public class SkyManage : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.eulerAngles = new Vector3(transform.eulerAngles.x , (transform.eulerAngles.y + 0.05f) % 360, transform.eulerAngles.z);
	}
	
}
