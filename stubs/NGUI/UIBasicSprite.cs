// Replacement for NGUI: UIBasicSprite, the base of sprites and textures (keeps the fill amount).
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    [SerializeField] protected float mFillAmount = 1f;

    /// <summary>Filled part of the sprite, 0..1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}
