/*
 * Frame animation that loops a sprite through _animSpriteNames, one name per frame, in array
 * order.
 */
using UnityEngine;

public class UIChangeSpriteAnim : FrameAnimationBase
{
    public UISprite _animSprite;                   
    public string[] _animSpriteNames;              

	void Start () 
    {
        Init(_animSpriteNames.Length);
	}

    public override void UpdateFrame(int ainmIndex)
    {
        _animSprite.spriteName = _animSpriteNames[ainmIndex];
    }
}
