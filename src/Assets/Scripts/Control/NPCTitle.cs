/*
 * Icon holder that hides itself on Start; SetIcon changes the shown sprite by name.
 */
using UnityEngine;

public class NPCTitle : MonoBehaviour {
    public UISprite _icon;
    public RPGNPCManage _npcDelegate;

	void Start () 
    {
        gameObject.SetActive(false);
	}

    public void SetIcon(string spriteName)
    {
        _icon.spriteName = spriteName;
    }
}
