/*
 * Plays a sprite sheet by moving the material's texture offset, one cell per frame index from
 * SpriteFrameAnimationBase.
 */
using UnityEngine;

public class ChangeSpriteUVAnim : SpriteFrameAnimationBase
{
	public int countX = 4;

	public int countY = 2;

	private Vector2[] offsetArray;

	private void Start()
	{
		// One cell fills the whole surface.
		base.renderer.material.mainTextureScale = new Vector2(1f / (float)this.countX, 1f / (float)this.countY);
		this.offsetArray = new Vector2[this.countX * this.countY];
		for (int i = 0; i < this.offsetArray.Length; i++)
		{
			// Example with a 4×2 grid, frame 5: x = 5/4 = 1.25, num = 4, y = -4/8 = -0.5.
			float x = (float)i / (float)this.countX;
			int num = i - i % this.countX;
			float y = (float)(-(float)num) / (float)(this.countY * this.countX);
			this.offsetArray[i] = new Vector2(x, y);
		}
		base.Init(this.offsetArray.Length);
	}

	public override void UpdateFrame(int ainmIndex)
	{
		base.renderer.material.SetTextureOffset("_MainTex", this.offsetArray[ainmIndex]);
	}
}
