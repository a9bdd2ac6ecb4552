/*
 * Shows a 0–1 progress on the slider and as a two-decimal percent, e.g. 0.456 gives "45.60%".
 */
using UnityEngine;

public class UIFamousPanelItem : MonoBehaviour 
{
    public UISlider _progressbar;
    public UILabel _label;

    public void Init(float progress)
    {
        _progressbar.value = progress;
        _label.text = string.Format("{0:F}", progress * 100) + "%";
    }
}
