/*
 * Shows a single guide panel in the default layer, built from one of two prefabs: Show uses the
 * first and ShowPanel the second. Both initialize it through UI_Guide_No_Force_Panel with talk
 * text, position and side. Because they share the static _instance, either call replaces a panel
 * shown by the other. Both fall back to the center anchor when no parent is given.
 */
using UnityEngine;

public class UIGuideNoForceManage : MonoBehaviour 
{
    public static GameObject _instance = null;

    public static void Show(string talk, Vector3 pos, GameObject parent, bool isLeft = true)
    {
        DestroyInstance();
        GameObject tempObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Guide/UI_Guide_No_Force_Panel");
        if (parent == null)
        {
            _instance = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, tempObj,
                                            null, UIRootManage.UIType.UI_TYPE_DEFAULT);
        }
        else
        {
            _instance = UIRootManage.AddChild(parent, tempObj,
                                            null, UIRootManage.UIType.UI_TYPE_DEFAULT);
        }
        UI_Guide_No_Force_Panel panel = _instance.GetComponent<UI_Guide_No_Force_Panel>();
        panel.Init(talk, pos, isLeft);
    }

    /// <summary>
    /// Differs from Show only in the prefab loaded and in parent being optional; Init runs on the
    /// same component type.
    /// </summary>
    public static void ShowPanel(string talk, Vector3 pos, GameObject parent = null, bool isLeft = true)
    {
        DestroyInstance();
        GameObject tempObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Guide/UI_Guide_No_Force_Panel_2");
        if (parent == null)
        {
            _instance = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, tempObj,
                                            null, UIRootManage.UIType.UI_TYPE_DEFAULT);
        }
        else
        {
            _instance = UIRootManage.AddChild(parent, tempObj,
                                            null, UIRootManage.UIType.UI_TYPE_DEFAULT);
        }

        UI_Guide_No_Force_Panel panel = _instance.GetComponent<UI_Guide_No_Force_Panel>();
        panel.Init(talk, pos, isLeft);
    }

    /// <summary>
    /// Removes whichever of the two panel variants is shown, since only one reference is kept.
    /// </summary>
    public static void DestroyInstance()
    {
        if (_instance != null)
        {
            PGResouceManage.Instance.DestroyRes(_instance);
            _instance = null;
        }
    }
}
