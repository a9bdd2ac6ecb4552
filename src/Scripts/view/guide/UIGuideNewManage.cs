/*
 * Shows a guide panel and moves a target object under it so the target sits inside the guide. Show
 * stores the target's previous parent in the static _oldParent. ResetParent moves the target back
 * to that parent and then destroys the panel, so it should receive the same target that Show was
 * given.
 */
using UnityEngine;

public class UIGuideNewManage
{
    public static GameObject _instance = null;
    public static Transform _oldParent;

    public static void Show(string talk, GameObject targetObj, 
        GameObject posObj = null, bool isLeft = true)
    {
        DestroyInstance();
        // With a null target no panel is left, because the previous one was already destroyed
        // above.
        if (targetObj == null)
        {
            return;
        }
        GameObject tempObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Guide/UI_Guide_New_Panel");
        _instance = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, tempObj,
                                            null, UIRootManage.UIType.UI_TYPE_MASK);
        UIGuideNew guideNew = _instance.GetComponent<UIGuideNew>();
        // The bubble is placed at posObj when one is given, otherwise at the target itself.
        if (posObj == null)
        {
            guideNew.Init(talk, targetObj.transform.position, isLeft);
        }
        else
        {
            guideNew.Init(talk, posObj.transform.position, isLeft);
        }
        
        targetObj.SetActive(false);
        _oldParent = targetObj.transform.parent;
        targetObj.transform.parent = guideNew.gameObject.transform;
        targetObj.SetActive(true);
    }

    public static void DestroyInstance()
    {
        if (_instance != null)
        {
            PGResouceManage.Instance.DestroyRes(_instance);
            _instance = null;
        }
    }

    public static void ResetParent(GameObject targetObj)
    {
        if (targetObj == null)
        {
            return;
        }
        // If Show never stored a parent, the target stays where it is, but the panel is still
        // destroyed.
        if (_oldParent != null)
        {
            targetObj.transform.parent = _oldParent;
        }
        DestroyInstance();
    }
}
