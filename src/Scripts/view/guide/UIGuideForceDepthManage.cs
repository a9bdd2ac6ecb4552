/*
 * Shows a single guide panel as a child of the given parent in the default layer, initialized with
 * talk text and a position. Show replaces any previous panel, and DestroyInstance removes it and
 * clears the static reference.
 */
using UnityEngine;

public class UIGuideForceDepthManage : MonoBehaviour
{
    public static GameObject _instance = null;

    public static void Show(string talk, Vector3 pos, GameObject parent)
    {
        DestroyInstance();
        GameObject tempObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Guide/UI_Guide_Panel");
        _instance = UIRootManage.AddChild(parent, tempObj,
                                            null, UIRootManage.UIType.UI_TYPE_DEFAULT);
        UI_Guide_Panel panel = _instance.GetComponent<UI_Guide_Panel>();
        panel.Init(talk, pos);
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
