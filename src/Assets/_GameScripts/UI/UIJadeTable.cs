/*
 * Fills one table cell of a jade lobby page from a table info and passes a click to the owner's
 * delegate with the table's id. A null info hides the cell, so a page with fewer tables than cells
 * leaves the extra cells hidden. The state label shows a countdown while the table is composing, a
 * waiting text while either seat is empty, and a ready text when both seats are filled.
 */
using UnityEngine;

/// <summary>
/// One table of a jade lobby page: its name, the jade it composes, who sits on the Yu and Xi
/// seats and whether it is composing. Clicking it opens the table. Part of
/// /package_UI/Jade/UI_Jade_Lobby_Cell (UIJadeLobbyCell._tableList).
/// </summary>
public class UIJadeTable : MonoBehaviour
{
    public UISprite _bg;
    public UILabel _labelName;
    public UILabel _labelJade;
    public UILabel _labelState;
    public UISprite _iconYu;
    public UILabel _nameYu;
    public UISprite _iconXi;
    public UILabel _nameXi;

    private int _tableId;
    /// <summary>
    /// The delegate is stored before the null check, so even a hidden cell holds the latest
    /// delegate.
    /// </summary>
    private OnDelegateWithInt _clickDel;

    public void Init(PGJadeTableInfo info, OnDelegateWithInt clickDel)
    {
        _clickDel = clickDel;
        if (info == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        _tableId = info._tableId;
        // The click handler is added to the cell's own object, and Click passes back the _tableId
        // saved just above.
        WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "Click");

        _labelName.text = info._tableName;
        if (info._baseInfo != null)
        {
            if (_bg != null)
            {
                _bg.spriteName = info._baseInfo._tableBg;
            }
            if (_labelJade != null)
            {
                _labelJade.text = info._baseInfo._name;
            }
        }
        SetSeat(_iconYu, _nameYu, info._playerYu);
        SetSeat(_iconXi, _nameXi, info._playerXi);

        if (_labelState != null)
        {
            if (info.IsInCompose())
            {
                int left = info.GetLeftTimeCompose();
                // The seconds left are shown as minutes:seconds, so 125 becomes 02:05.
                _labelState.text = Language.Get("合成中") + " " + string.Format("{0:00}:{1:00}", left / 60, left % 60);
            }
            else if (info._playerYu == null || info._playerXi == null)
            {
                _labelState.text = Language.Get("等待中");
            }
            else
            {
                _labelState.text = Language.Get("准备中");
            }
        }
    }

    /// <summary>
    /// An empty seat clears both the icon and the name, so a reused cell never shows the previous
    /// player.
    /// </summary>
    private void SetSeat(UISprite icon, UILabel label, ixteTro.JadeTablePlayerInfo player)
    {
        if (icon != null)
        {
            icon.spriteName = player != null ? Game.getGame().GetIconNameWithIconId(player.icon) : string.Empty;
        }
        if (label != null)
        {
            label.text = player != null ? player.name : string.Empty;
        }
    }

    public void Click()
    {
        if (_clickDel != null)
        {
            _clickDel(_tableId);
        }
    }
}
