// Replacement for NGUI: UISlider, a progress bar the player can drag.
using UnityEngine;

public class UISlider : UIProgressBar
{
    /// <summary>Start-up of the slider; derived sliders call it from their own Start.</summary>
    protected void OnStart()
    {
        if (mFG == null)
        {
            mFG = GetComponentInChildren<UIWidget>();
        }
    }
}
