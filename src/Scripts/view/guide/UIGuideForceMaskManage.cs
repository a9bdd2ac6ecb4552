/*
 * Places a single guide mask panel on the center anchor in the mask layer with no further setup.
 * Calling Show again replaces the panel, and DestroyInstance removes it.
 */
using UnityEngine;

public class UIGuideForceMaskManage : MonoBehaviour 
{
    public static GameObject _instance = null;

    public static void Show()
    {
        DestroyInstance();
        GameObject tempObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Guide/UI_Guide_Mask_Panel");
        _instance = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, tempObj,
                                            null, UIRootManage.UIType.UI_TYPE_MASK);
    }

    public static void DestroyInstance()
    {
        if (_instance != null)
        {
            PGResouceManage.Instance.DestroyRes(_instance);
            _instance = null;
        }
    }
}
