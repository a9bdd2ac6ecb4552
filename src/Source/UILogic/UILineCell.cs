using UnityEngine;

/// <summary>
/// Table cell with no behaviour beyond OWTableViewCell; both Unity callbacks are empty.
/// </summary>
public class UILineCell : OWTableViewCell {

	// Use this for initialization
	void Start () {
	} 
	
	// Update is called once per frame
	void Update () {
	}
}
