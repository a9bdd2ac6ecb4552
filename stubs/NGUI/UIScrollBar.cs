// Replacement for NGUI: UIScrollBar, the bar showing a scroll view's position.
using UnityEngine;

public class UIScrollBar : UISlider
{
}
