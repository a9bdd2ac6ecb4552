/*
 * Hides the lock object once when the level unit starts.
 */
using UnityEngine;

public class UIHeroInstanceLevelUnit:MonoBehaviour
{
	public UISprite _icon;
	public UILabel _label;
	public GameObject _lock;
	
	void Start()
	{
		NGUITools.SetActive(_lock,false);
	}
}
