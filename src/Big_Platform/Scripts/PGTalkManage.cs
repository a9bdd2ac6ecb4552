/*
 * Shows a dialog talk panel, keeping the panel it creates in a static field.
 */
using UnityEngine;

public class PGTalkManage : MonoBehaviour
{
    private static GameObject _instance = null;

    public static void ShowTalkUI(int talkId, OnDelegateWithNoArgs del, bool displayModel = true,bool lockSpeaking = false, bool showSkip = true, bool showGuide = false, float autoDestroyTime = -1.0f)
    {
        // Removes any earlier panel first, so only one talk panel is shown at a time.
        DestroyTalkUI();

        GameObject go = PGResouceManage.Instance.InstantiateRes("/package_UI/public/UITalkPanel", ".prefab", typeof(GameObject), false) as GameObject;
        _instance = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, go, null, UIRootManage.UIType.UI_TYPE_DIALOG, UIPageName.None);
        UITalkPanelManage talkPan = _instance.GetComponent<UITalkPanelManage>();
        // Looks up the talk by id in Game's talk container and passes it, with the finish callback
        // and display options, to the panel.
        talkPan.ShowTalk(Game.getGame()._wsTalkInfoContainer.GetTalkInfo(talkId),del, displayModel, lockSpeaking, showSkip, showGuide, autoDestroyTime);
    }

    public static void DestroyTalkUI()
    {
        if (_instance != null)
            PGResouceManage.Instance.DestroyRes(_instance, 0.0f);
    }
}
