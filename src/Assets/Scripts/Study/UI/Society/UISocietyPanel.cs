/*
 * Hub panel for a society, opening its lobby, shop, tech, mine and world-mine views. Awake wires
 * every button by method name. Start asks the server for the society state. Init must be called
 * with the RPG manager and the optional check panel before the mine buttons are used. While
 * enabled, the panel listens for server replies. After a successful quit or disband it has the
 * check panel re-check the society and then removes itself. A world-mine state reply updates the
 * badge on the world-mine button.
 */
using UnityEngine;


public class UISocietyPanel : MonoBehaviour {
    public GameObject _btnLobby;
    public GameObject _btnShop;
    public GameObject _btnMine;
    public GameObject _btnWorldMine;
    public GameObject _btnTech;
    public GameObject _btnBoss;
    public GameObject _btnKing;
    public GameObject _btnClose;

    /// <summary>
    /// Set only by Init; ClickMine and ClickWorldMine call through it without a null check.
    /// </summary>
    private RPGManage _rpgManage;
    /// <summary>
    /// Optional; every use is guarded, so the panel also works without a check panel.
    /// </summary>
    private UISocietyCheckPanel _checkUI;


	/// <summary>
	/// The trigger bindings use method-name strings, so the Click methods and CloseAll must keep
	/// their names.
	/// </summary>
	void Awake() {
        WSUITools.GetOrAddUIEventTrigger(_btnLobby, this, "ClickLobby");
        WSUITools.GetOrAddUIEventTrigger(_btnShop, this, "ClickShop");
        WSUITools.GetOrAddUIEventTrigger(_btnMine, this, "ClickMine");
        WSUITools.GetOrAddUIEventTrigger(_btnWorldMine, this, "ClickWorldMine");
        WSUITools.GetOrAddUIEventTrigger(_btnTech, this, "ClickTech");
        WSUITools.GetOrAddUIEventTrigger(_btnBoss, this, "ClickBoss");
        WSUITools.GetOrAddUIEventTrigger(_btnKing, this, "ClickKing");
        WSUITools.GetOrAddUIEventTrigger(_btnClose, this, "CloseAll");

        PlayerInfo pInfo = Game.getGame()._playerInfo;
        // Sets the world-mine badge from cached player data so it is right before any server
        // reply; OnEnable repeats this whenever the panel is shown again.
        Global.SetObjectUpdateState(_btnWorldMine, pInfo._worldMine._isNewsInWorldMine);
	}

    void Start() {
        Game.getGame().SendRequestSocietyCheck();
    }

    public void Init(RPGManage rpg, UISocietyCheckPanel checkUI) {
        _rpgManage = rpg;
        _checkUI = checkUI;
    }

	public void ClickLobby() {
        // Lobby is added as a Child page while shop and tech use None; each new page is given its
        // Init call right after it is attached.
        GameObject pageObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Lobby_Panel", ".prefab", typeof(GameObject));
        GameObject page = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, pageObj, null,
            UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Child);
        UISocietyLobby lobby = page.GetComponent<UISocietyLobby>();
        lobby.Init();
    }

    public void ClickShop() {
        GameObject pageObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Shop", ".prefab", typeof(GameObject));
        GameObject page = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, pageObj, null,
            UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        UISocietyShop shop = page.GetComponent<UISocietyShop>();
        shop.Init();
    }

    public void ClickMine() {
        _rpgManage.OpenSocietyMine();
    }

    public void ClickWorldMine() {
        PlayerInfo pInfo = Game.getGame()._playerInfo;
        // Opens the world mine at the hole id stored for the player.
        _rpgManage.OpenWorldMine(pInfo._worldMine._playerHoleId);
    }

    public void ClickTech() {
        GameObject pageObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Tech", ".prefab", typeof(GameObject));
        GameObject page = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, pageObj, null,
            UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        UISocietyTech cont = page.GetComponent<UISocietyTech>();
        cont.Init();
    }

    public void ClickBoss() {
		// Boss and King open no page and only show a modal message.
		WSMessageDlg.DoModal(Language.Get("工程师玩命开发中..."), true);
    }

    public void ClickKing() {
		WSMessageDlg.DoModal(Language.Get("工程师玩命开发中..."), true);
    }

    /// <summary>
    /// Closes the check panel first, if there is one, so both layers go away together.
    /// </summary>
    public void CloseAll() {
        if (_checkUI != null) {
            _checkUI.Close();
        }
        Close();
    }

    public void Close() {
        UIRootManage.DelChild(this.gameObject);
    }

    /// <summary>
    /// Subscription is paired with OnDisable so replies are handled only while the panel is active
    /// and the delegate does not stay registered after it hides.
    /// </summary>
    public void OnEnable() {
        PlayerInfo pInfo = Game.getGame()._playerInfo;
        Global.SetObjectUpdateState(_btnWorldMine, pInfo._worldMine._isNewsInWorldMine);
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable() {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    /// <summary>
    /// Each reply is deserialized with protobuf into the type that matches its command id. A
    /// messageResponse.state of 0 is treated as success; other commands fall through untouched.
    /// </summary>
    public void OnReceiveEvent(int cmd, byte[] data) {
        switch (cmd) {
            case (int)CMD.SOCIETY_CHECK: {
					ixteTro.SociatyInitResponse res = ProtoBuf.Serializer.Deserialize<ixteTro.SociatyInitResponse>(Game.BytesToStream(data));
                    if (res.messageResponse.state == 0) {
                    }
                    break;
                }
            case (int)CMD.SOCIETY_QUIT: {
                    // On a successful quit the check panel re-queries the society before this
                    // panel is removed, so the player sees the no-society state.
                    ixteTro.SociatyExistResponse res = ProtoBuf.Serializer.Deserialize<ixteTro.SociatyExistResponse>(Game.BytesToStream(data));
                    if (res.messageResponse.state == 0) {
                        if (_checkUI != null) {
                            _checkUI.CheckSociety();
                        }
                        Close();
                    }
                    break;
                }
            case (int)CMD.SOCIETY_DISBAND: {
                    ixteTro.SociatyCancelResponse res = ProtoBuf.Serializer.Deserialize<ixteTro.SociatyCancelResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.SOCIETY_DISBAND, res);
                    if (res.messageResponse.state == 0) {
                        if (_checkUI != null) {
                            _checkUI.CheckSociety();
                        }
                        Close();
                    }
                    else {
                        // Only disband shows the server's error text; a failed quit is ignored
                        // silently.
                        WSMessageDlg.DoModal(res.messageResponse.msg, true);
                    }
                    break;
                }
            case (int)CMD.GLOBAL_INSTANCE_STATE: {
					ixteTro.GlobalInstanceStateResponse res = ProtoBuf.Serializer.Deserialize<ixteTro.GlobalInstanceStateResponse>(Game.BytesToStream(data));
                    if (res.messageResponse.state == 0) {
                        // The badge follows the RobMine flag from the global instance state.
                        Global.SetObjectUpdateState(_btnWorldMine, res.RobMine);
                    }
                    break;
                }
                
        }
    }
}
