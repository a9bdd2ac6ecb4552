/*
 * Shows one special guide panel at a time under the center anchor in the mask layer. The talk
 * text, pointer position, target rectangle and display options are passed to
 * UI_Guide_Special_Panel.Init. The static _instance tracks the live panel, so Show replaces it and
 * DestroyInstance removes it.
 */
using UnityEngine;

public class UIGuideForceClipManage : MonoBehaviour
{
    public static GameObject _instance = null;

    public static void Show(string talk, Vector3 pos,
        Vector3 objPos, Vector2 objSize, bool isTransparent = false, bool isLeft = true)
    {
        DestroyInstance();

        DestroyInstance();
        GameObject tempObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Guide/UI_Guide_Special_Panel");
        _instance = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, tempObj,
                                            null, UIRootManage.UIType.UI_TYPE_MASK);
        UI_Guide_Special_Panel panel = _instance.GetComponent<UI_Guide_Special_Panel>();
        panel.Init(talk, pos, objPos, objSize, isTransparent, isLeft);
    }

    /// <summary>
    /// Does nothing when no panel is shown.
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
