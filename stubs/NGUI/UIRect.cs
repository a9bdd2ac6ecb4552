// Replacement for NGUI: UIRect, the common base of widgets and panels (keeps an alpha value).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    /// <summary>Local alpha of this rectangle (0..1).</summary>
    public abstract float alpha { get; set; }

    public Transform cachedTransform
    {
        get { return transform; }
    }
}
