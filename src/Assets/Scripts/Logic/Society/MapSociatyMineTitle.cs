/*
 * Holds a mine's countdown label and the 3D control that places it.
 */
using ixteTro;
using UnityEngine;

public class MapSociatyMineTitle : MonoBehaviour
{
    public UILabel _labelTime;
    public UI3DControl _3dControl;

    public void SetLabel(string text)
    {
        _labelTime.text = text;
    }
}
