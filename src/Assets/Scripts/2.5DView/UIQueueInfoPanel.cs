/*
 * Shows one line of text, which each UpdateQueueInfo call replaces completely.
 */
using UnityEngine;

public class UIQueueInfoPanel : MonoBehaviour {

    public UILabel _label;
	void Start () {
	
	}
	
    public void UpdateQueueInfo(string str)
    {
        _label.text = str;
    }
}
