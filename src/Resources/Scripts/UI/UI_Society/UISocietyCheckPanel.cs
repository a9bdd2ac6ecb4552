/*
 * Entry point for the society UI. When the player's level reaches the society unlock level, Init
 * asks the server for the player's society state. If the reply has a society id above zero, the
 * main society panel opens; otherwise the search panel opens. The panel keeps the main panel so
 * UpdateView can re-initialise it with a new RPGManage. Replies are handled only while this
 * component is enabled.
 */
using UnityEngine;
using ProtoBuf;
using ixteTro;

public class UISocietyCheckPanel : UIBase
{
    public GameObject _btnClose;

    private RPGManage _rpgDelegate;
    private UISocietyPanel _societyPanel;

    public void Init(int tag, OnDelegateWithInt del, RPGManage rpg)
    {
        InitBase(tag, del);
        _rpgDelegate = rpg;
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
        CheckSociety();
    }

    public void UpdateView(int tag, OnDelegateWithInt del, RPGManage rpg)
    {
        InitBase(tag, del);
        _rpgDelegate = rpg;
        if (_societyPanel != null)
        {
            _societyPanel.Init(_rpgDelegate, this);
        }
    }

    public void Close()
    {
        base.Close();
        UIRootManage.DelChild(gameObject);
    }

    #region 工会状态检查 SOCIETY_STATE_CHECK
    public void CheckSociety()
    {
        PlayerInfo selfInfo = Game.getGame()._playerInfo;
        int limitLevel = Game.getGame()._wsOpenLevelContainer.GetLimitLevelByType(WSOpenType.SOCIETY);
        // Below the unlock level no request is sent, so nothing opens.
        if (selfInfo._level >= limitLevel)
        {
            Game.getGame().SendRequestSocietyStateCheck();
        }
    }

    public void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }
    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.SOCIETY_STATE_CHECK:
                {
                    AskSociatyIdResponse res = Serializer.Deserialize<AskSociatyIdResponse>(Game.BytesToStream(data));
                    // A failed state is ignored without any message.
                    if (res.messageResponse.state == 0)
                    {
                        OpenSociety(res.sociatyId);
                    }
                    break;
                }
            default:
                break;
        }
    }

    private void OpenSociety(long societyId)
    {
        GameObject obj = null;
        GameObject panel = null;
        // A positive id means the player already belongs to a society.
        if (societyId > 0)
        {
            obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Panel", ".prefab", typeof(GameObject), false);
            // The main panel is registered as UIPageName.Child, while the search panel uses None.
            panel = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Child);
            _societyPanel = panel.GetComponent<UISocietyPanel>();
            _societyPanel.Init(_rpgDelegate, this);
        }
        else
        {
            obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UISocietySearchPanel", ".prefab", typeof(GameObject), false);
            panel = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UISocietySearchPanel searchPanel = panel.GetComponent<UISocietySearchPanel>();
            searchPanel.Init(this, _rpgDelegate);
        }
    }

    /// <summary>
    /// Any button of the message box closes this panel.
    /// </summary>
    public void MessageBoxCallback(int userData, int btIndex)
    {
        Close();
    }
    #endregion
}
