/*
 * Shows one stage where an item can be obtained, and opens that stage when it is clicked. Init
 * records the stage type, stage id and open callback. It looks the stage and its chapter up in the
 * common or elite tables and lets SetIcon choose the plain icon or the boss layout. It then greys
 * or ungreys that chosen object depending on whether the player has opened the stage. Clicks on
 * _bg are routed by method name to OnItemClick, which checks openness again and either calls the
 * callback or shows a modal message.
 */
using UnityEngine;

public class UIEquipAchieveWayCell : MonoBehaviour
{
    //组件
    public UISprite _icon; //关卡头像
    public UILabel _intro; //关卡简介
    public GameObject _bg; //跳转背景
    public GameObject _bossUI;
    public UISprite _bossWing;
    public UISprite _bossBg;
    public UISprite _bossIcon;
    public UISprite _bossFrame;



    //关卡1类型 关卡2类型 关卡id
    private WSAchieveWayStageType _stageType;
    private int _stageId;
    private OnDelegateWithInt2 _openStageDel;
    /// <summary>
    /// Set by SetIcon to whichever object is visible, the plain icon or the boss group; it is the
    /// object greyed for stages that are not yet open.
    /// </summary>
    private GameObject _btnObj;

    public void Init(WSAchieveWayStageType stageType, int stageId, OnDelegateWithInt2 openStageDel)
    {
        _stageType = stageType;
        _stageId = stageId;
        _openStageDel = openStageDel;
        PlayerInfo player = Game.getGame()._playerInfo;

        // Types other than Common and Elite leave every widget untouched here and do nothing on
        // click.
        switch (stageType)
        {
            case WSAchieveWayStageType.Common:
                {
                    WSStageInfo stageInfo = Game.getGame()._wsCommonStageContainer.GetPrototype(stageId);
                    WSInstanceInfo instanceInfo = Game.getGame()._wsCommonInstanceContainer.GetPrototype(stageInfo._instanceID);

                    // SetIcon has to run before the SetGrey calls below, because it is what
                    // assigns _btnObj for this stage.
                    SetIcon(stageInfo);
                    // The intro has two lines: a localized stage-kind label, then the chapter name
                    // and the stage name joined by a dash.
                    _intro.text = Language.Get("普通关卡") + System.Environment.NewLine + instanceInfo.GetChapterName() + "－" + stageInfo._name;
                    // The click is bound by a method-name string, so renaming OnItemClick silently
                    // disconnects it.
                    WSUITools.GetOrAddUIButtonMessage(_bg, base.gameObject, "OnItemClick");
                    if (player.IsCommonStageOpen(stageId))
                    {
                        NGUITools.SetGrey(_btnObj, false, true);
                    }
                    else
                    {
                        NGUITools.SetGrey(_btnObj, true, true);
                    }
                }
                break;
            case WSAchieveWayStageType.Elite:
                {
                    WSStageInfo stageInfo = Game.getGame()._wsEliteStageContainer.GetPrototype(stageId);
                    WSInstanceInfo instanceInfo = Game.getGame()._wsEliteInstanceContainer.GetPrototype(stageInfo._instanceID);

                    SetIcon(stageInfo);
                    _intro.text = Language.Get("精英关卡") + System.Environment.NewLine + instanceInfo.GetChapterName() + "－" + stageInfo._name;
                    WSUITools.GetOrAddUIButtonMessage(_bg, base.gameObject, "OnItemClick");
                    if (player.IsEliteStageOpen(stageId))
                    {
                        NGUITools.SetGrey(_btnObj, false, true);
                    }
                    else
                    {
                        NGUITools.SetGrey(_btnObj, true, true);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Normal stages show the single _icon; any other stage type hides it and shows the boss group
    /// with the boss NPC icon. Only Boss_Small and Boss_Big choose the wing, background and frame
    /// sprites; another non-normal type keeps whatever sprites the cell had before. A null
    /// stageInfo changes nothing, including _btnObj.
    /// </summary>
    private void SetIcon(WSStageInfo stageInfo)
    {
        if (stageInfo != null)
        {
            if (stageInfo._stageType == WSStageType.Normal)
            {
                _icon.gameObject.SetActive(true);
                _bossUI.SetActive(false);
                _btnObj = _icon.gameObject;
            }
            else
            {
                _icon.gameObject.SetActive(false);
                _bossUI.SetActive(true);
                WSGeneralNpcInfo npc = stageInfo.GetBossInfo();
                if (npc != null)
                {
                    _bossIcon.spriteName = npc._icon;
                }

                if (stageInfo._stageType == WSStageType.Boss_Small)
                {
                    _bossWing.spriteName = "sp_boss2";
                    _bossBg.spriteName = "sp_frame_gray";
                    _bossFrame.spriteName = "sp_border_gray";
                }
                else if (stageInfo._stageType == WSStageType.Boss_Big)
                {
                    _bossWing.spriteName = "sp_boss";
                    _bossBg.spriteName = "sp_frame_orange";
                    _bossFrame.spriteName = "sp_border_orange";
                }
                
                _btnObj = _bossUI;
            }
        }
    }

    /// <summary>
    /// Openness is checked again here instead of reusing the Init result, so a stage that was
    /// locked when the cell was built can be entered once it opens. The callback receives the stage
    /// type as an int and the stage id. A locked stage and a missing callback both show the same
    /// localized message box.
    /// </summary>
    private void OnItemClick()
    {
        PlayerInfo player = Game.getGame()._playerInfo;

        switch (_stageType)
        {
            case WSAchieveWayStageType.Common:
                {
                    if (player.IsCommonStageOpen(_stageId) && _openStageDel != null)
                    {
                        _openStageDel((int)_stageType, _stageId);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(Language.Get("尚未开放"), true);
                    }
                }
                break;
            case WSAchieveWayStageType.Elite:
                {
                    if (player.IsEliteStageOpen(_stageId) && _openStageDel != null)
                    {
                        _openStageDel((int)_stageType, _stageId);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(Language.Get("尚未开放"), true);
                    }
                }
                break;
        }
    }
}
