/*
 * Shows a capped list of jade records in one multi-line label, switching between the player's own
 * list and the server-wide list kept in the shared jade info. Init wires the two buttons and
 * starts on the world list, and each button sets the mode flag and redraws. While the object is
 * enabled, it listens on the game's receive delegate and redraws when a record push or jade init
 * command arrives. GetRecordText is static, so other views can format a record the same way.
 */
using UnityEngine;
using System.Collections.Generic;
using ixteTro;

/// <summary>
/// The jade records beside the lobby: the player's own records or the whole server's, newest first,
/// refreshed when a record is pushed. Prefab: /package_UI/JADE/UI_Jade_Record
/// </summary>
public class UIJadeRecord : MonoBehaviour
{
    public GameObject _btnSelf;
    public GameObject _btnWorld;
    public UILabel _labelRecords;
    /// <summary>
    /// Caps the number of lines drawn: with the default 20 and a list of 35 records, only indices 0
    /// to 19 are shown.
    /// </summary>
    public int _maxLines = 20;

    /// <summary>
    /// False shows the world list and true shows the player's own list; Init resets it to false, so
    /// every Init starts on the world list.
    /// </summary>
    private bool _showSelf = false;

    public void Init()
    {
        WSUITools.GetOrAddUIButtonMessage(_btnSelf, gameObject, "ClickSelf");
        WSUITools.GetOrAddUIButtonMessage(_btnWorld, gameObject, "ClickWorld");
        _showSelf = false;
        RefreshUI();
    }

    public void ClickSelf()
    {
        _showSelf = true;
        RefreshUI();
    }

    public void ClickWorld()
    {
        _showSelf = false;
        RefreshUI();
    }

    public void RefreshUI()
    {
        // The lists are read fresh on every redraw, so nothing cached here has to be kept in step
        // with the jade info.
        PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
        List<JadeRecordInfo> list = _showSelf ? jadeInfo._selfRecordList : jadeInfo._worldRecordList;
        List<string> lines = new List<string>();
        // A null list leaves the lines empty, so the label is cleared instead of throwing.
        if (list != null)
        {
            for (int i = 0; i < list.Count && i < _maxLines; i++)
            {
                lines.Add(GetRecordText(list[i]));
            }
        }
        _labelRecords.text = string.Join(System.Environment.NewLine, lines.ToArray());
    }

    /// <summary>
    /// A record as text: the record type's line from p_jade_record with {0} attacker, {1} Yu player,
    /// {2} Xi player, {3} jade name, {4} item name, after the time.
    /// </summary>
    public static string GetRecordText(JadeRecordInfo record)
    {
        // record.time counts milliseconds since 1970, and only the hour and minute are kept.
        string time = WSTools.DateTimeSince1970AddMilliseconds(record.time).ToString("HH:mm");
        string jadeName = string.Empty;
        WSJadeInfo jade = Game.getGame()._wsJadeContainer != null ? Game.getGame()._wsJadeContainer.GetPrototype(record.dataId) : null;
        if (jade != null)
        {
            jadeName = jade._name;
        }
        string itemName = string.Empty;
        // An item id of 0 or below means no item, so the {4} slot of the template gets an empty
        // name.
        DropItem item = record.itemId > 0 ? Game.getGame().GetItemDisplayInfo(record.itemId) : null;
        if (item != null)
        {
            itemName = item._baseItem != null ? item._baseItem._name : string.Empty;
        }
        string content = null;
        WSJadeRecordContainer container = Game.getGame()._wsJadeRecordContainer;
        if (container != null)
        {
            WSJadeRecordInfo recordInfo = container.GetPrototype((WSJadeRecordType)record.type);
            if (recordInfo != null)
            {
                content = recordInfo._content;
            }
        }
        // If the record type has no template, the text falls back to the time, the three player
        // fields and the jade name joined by spaces, and the item name is left out.
        if (string.IsNullOrEmpty(content))
        {
            return time + " " + record.attacker + " " + record.playerYu + " " + record.playerXi + " " + jadeName;
        }
        return time + " " + string.Format(content, record.attacker, record.playerYu, record.playerXi, jadeName, itemName);
    }

    public void OnEnable()
    {
        // This is paired with the removal in OnDisable, so a hidden panel stops redrawing and the
        // delegate does not outlive the object.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        // Other commands are ignored, and the data bytes are not read here because RefreshUI
        // rereads the jade info itself.
        if ((CMD)cmd == CMD.JADE_PUSH_RECORD || (CMD)cmd == CMD.JADE_INIT)
        {
            RefreshUI();
        }
    }

    public void Close()
    {
        UIRootManage.DelChild(gameObject);
    }
}
