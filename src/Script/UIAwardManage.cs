/*
 * UIAwardManage keeps one award panel in a static field. ShowAwardUI destroys any earlier panel,
 * instantiates the prefab under the center anchor as a game dialog and initializes it.
 * DestroyAwardUI leaves the field set, so IsShowing stays true until SetInstanceNull clears it.
 * UILanguage adjusts its UILabel on Awake: in English it drops letter spacing and shrinks the
 * font, and outside Chinese it replaces the text with a translation when _isNeed is set.
 */
using System;
using UnityEngine;
using ixteTro;

public class UIAwardManage : MonoBehaviour
{
    static GameObject _instance = null;

    public UIAwardManage()
    {
    }

    public static void ShowAwardUI(string title, DropResult dropResult, OnDelegateWithNoArgs del = null)
    {
        // Destroying any earlier panel first keeps at most one award panel on screen.
        DestroyAwardUI();

        GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Mission/UIAwardPanel", ".prefab", typeof(GameObject), false);
        _instance = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_GAME_DIALOG, UIPageName.None);

        UIAwardPanel panel = _instance.GetComponent<UIAwardPanel>();
        panel.init(title, dropResult,del);
    }

    public static void DestroyAwardUI()
    {
        if (_instance != null)
        {
            // _instance is not cleared here, so IsShowing stays true until SetInstanceNull runs.
            PGResouceManage.Instance.DestroyRes(_instance, 0f);
        }
    }

    public static bool IsShowing()
    {
        if (_instance != null)
        {
            return true;
        }
        return false;
    }

    public static void SetInstanceNull()
    {
        _instance = null;
    }
}

public class UILanguage : MonoBehaviour
{
    public bool _isNeed = true;

    public UILanguage()
    {

    }

    void Awake()
    {
        if (Global.Lang == LangType.Lang_en)
        {
            UILabel label = GetComponent<UILabel>();
            if (label != null)
            {
                label.spacingX = 0;
                int size = label.fontSize;
                // The cast truncates, so size 30 becomes 24, while size 26 gives 20.8 and becomes
                // 20.
                size = (int)(size * 0.8f);
                label.fontSize = size;
            }
        }
        
        if (Global.Lang!= LangType.Lang_cn && _isNeed)
        {
            OnLocalization();
        }
    }

    void OnLocalization()
    {
        UILabel label = GetComponent<UILabel>();

        if (label != null)
        {
            String text = label.text;
            if (!String.IsNullOrEmpty(text))
            {
                // The label's current text is the lookup key, and empty or null text is left as
                // is.
                label.text = Language.Get(text);
            }
        }
        
    }
}
