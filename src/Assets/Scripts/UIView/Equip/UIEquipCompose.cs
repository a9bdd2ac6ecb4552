/*
 * Drives the equipment composition panel. Init finds the equipment for an item id, and ShowRightUI
 * walks its ingredient chain through _composeEquipId into the toolbar. InitRightUI then fills the
 * right side for the selected piece: either its recipe (target, ingredient equipment, chips,
 * material, cost) or, at the bottom of the chain, the stages that drop it. The compose button
 * checks the player's level and money (_cardSoul), picks an owned ingredient instance and sends
 * the request. The server reply arrives through OnReceiveEvent, registered only while the
 * component is enabled, and plays the merge animation on success.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIEquipCompose : MonoBehaviour
{
    /// <summary>
    /// _mapUI holds the recipe view and _achieveObj the obtain-from-stages view; InitRightUI shows
    /// exactly one of them.
    /// </summary>
    public GameObject _mapUI;
    public GameObject _achieveObj;

    public SPLoopAni _effect;

    //目标装备
    public UIEquipComposeCell _targetEquipUI;
    //用来合成的装备
    public UIEquipComposeCell _needEquipUI;
    //合成碎片的集合
    public List<UIEquipComposeCell> _chipList = new List<UIEquipComposeCell>();
    //合成按钮
    public GameObject _btnCompose;

    public UILabel _labelComposeCost;

    //工具栏
    public List<UIEquipComposeToolbarCell> _toolbarList = new List<UIEquipComposeToolbarCell>();

    public UICenterOnChild _toolbarCenter;

    /// <summary>
    /// Cells for drop stages; only as many as the achieve-way record lists are shown.
    /// </summary>
    public List<UIEquipAchieveWayCell> _achieveWayList = new List<UIEquipAchieveWayCell>(); 

    //期待合成的装备信息
    private WSEquipInfo _curWantComposeEquip;
    //推荐关卡界面
    private UIEquipRecommendDetailGet _achieveUI;
    //选中的装备
    private WSEquipInfo _curRightEquip;
    //当前站位
    private GeneralPosition _gPos;
    //打开关卡处理Del
    //1:关卡类型  2:关卡id
    private OnDelegateWithInt2 _openStageDel;

    /// <summary>
    /// The equipment is looked up by item id, not by equipment id, and an unknown item leaves the
    /// panel unchanged. With pos IDLE, this class never shows, hides, greys or fills the compose
    /// button or its cost label.
    /// </summary>
    public void Init(int itemId, OnDelegateWithInt2 openStageDel, GeneralPosition pos = GeneralPosition.IDLE)
    {
        _openStageDel = openStageDel;
        _gPos = pos;

        WSEquipInfo baseEquip = Game.getGame()._wsEquipInfoContainer.GetPrototypeByItmeId(itemId);
        if (baseEquip != null)
        {
            ShowRightUI(baseEquip); 
        }
    }

    /// <summary>
    /// 显示右边的界面
    /// </summary>
    /// <param name="baseEquip"></param>
    private void ShowRightUI(WSEquipInfo baseEquip)
    {
        // GetComposeLine pushes the given equipment first and its ingredients after it, so popping
        // yields the chain from the last ingredient up to the given equipment. Example: if A needs
        // B and B needs C, the toolbar reads C, B, A.
        Stack<WSEquipInfo> titleStack = new Stack<WSEquipInfo>();
        GetComposeLine(baseEquip, titleStack);
        int count = titleStack.Count;

        int i;
        for (i = 0; i < count; i++)
        {
            _toolbarList[i].Init(titleStack.Pop(), this.ClickNeedEquip);
        }

        // Toolbar cells beyond the chain length are hidden.
        for (; i < _toolbarList.Count; i++)
        {
            _toolbarList[i].gameObject.SetActive(false);
        }

        //如果是不是进入装备合成，刷新当前选择的装备
        if (_curRightEquip != null)
        {
            // A selection made earlier on this component survives a later Init, so the panel stays
            // on the piece the player was viewing.
            InitRightUI(_curRightEquip); 
        }
        else
        {
            InitRightUI(baseEquip);
        }
    }

    /// <summary>
    /// 初始化右边界面(选中的装备)
    /// </summary>
    /// <param name="baseEquip"></param>
    private void InitRightUI(WSEquipInfo baseEquip)
    {
        // Toolbar and ingredient clicks also reach here through ClickNeedEquip, so every selection
        // change rebuilds the right side and the toolbar highlight.
        _curRightEquip = baseEquip;

        //如果合成装备是0，说明这是满级的，需要显示成就界面
        WSEquipInfo composeEquip = Game.getGame()._wsEquipInfoContainer.GetPrototype(baseEquip._composeEquipId);
        // No ingredient equipment marks the bottom of the chain, so the view shows where the item
        // drops instead of a recipe.
        if (composeEquip == null)
        {
            _mapUI.SetActive(false);
            if (_gPos != GeneralPosition.IDLE)
            {
                _btnCompose.SetActive(false);
            }
            _achieveObj.SetActive(true);

            InitAchieveUI(baseEquip._itemId);
        }
        else//不是的话要对显示合成界面
        {
            _mapUI.SetActive(true);
            if (_gPos != GeneralPosition.IDLE)
            {
                _btnCompose.SetActive(true);
            }
            _achieveObj.SetActive(false);

            InitComposeUI(baseEquip, composeEquip);
        }

        //刷新
        foreach (UIEquipComposeToolbarCell tempCell in _toolbarList)
        {
            // Only visible toolbar cells are compared; the matching cell is enlarged and centered
            // in the scroll view.
            if (tempCell.gameObject.activeSelf)
            {
                if (baseEquip._id == tempCell._info._id)
                {
                    tempCell.SetSelect();
                    _toolbarCenter.CenterOn(tempCell.gameObject.transform, true);
                }
                else
                {
                    tempCell.SetUnSelect();
                }
            }
        }
    }

    /// <summary>
    /// 递归序列化合成线的装备
    /// </summary>
    /// <param name="baseEquip"></param>
    /// <param name="titleStack"></param>
    private void GetComposeLine(WSEquipInfo baseEquip, Stack<WSEquipInfo> titleStack)
    {
        // Each step adds one level to the stack, and the recursion ends when _composeEquipId finds
        // no equipment.
        titleStack.Push(baseEquip);
        WSEquipInfo upEquip = Game.getGame()._wsEquipInfoContainer.GetPrototype(baseEquip._composeEquipId);
        if (upEquip != null)
        {
            GetComposeLine(upEquip, titleStack);
        }
    }

    /// <summary>
    /// 初始化右边合成装备界面
    /// </summary>
    /// <param name="baseEquip">合成装备信息</param>
    /// <param name="needEquipInfo">所需合成材料装备信息</param>
    private void InitComposeUI(WSEquipInfo baseEquip, WSEquipInfo needEquipInfo)
    {
        _targetEquipUI.InitWithTarget(baseEquip);

        if (_gPos != GeneralPosition.IDLE)
        {
            _labelComposeCost.text = baseEquip._costMoney.ToString();
        }

        bool haveBaseEquip = false;
        // The ingredient counts as owned if the player has one at the current position or any idle
        // copy; this only changes how the ingredient cell is drawn.
        CEquipInfo tempEquip = Game.getGame()._playerInfo.GetEquip(needEquipInfo._itemId, _gPos);
        if (tempEquip != null)
        {
            haveBaseEquip = true;
        }
        else
        {
            List<CEquipInfo> idleEquips = Game.getGame()._playerInfo.GetIdleEquipsByItemId(needEquipInfo._itemId);
            if (idleEquips.Count > 0)
            {
                haveBaseEquip = true;
            }
        }
        _needEquipUI.InitWithEquip(needEquipInfo, haveBaseEquip, this.ClickNeedEquip);

        int index = 0;
        // Chip ids and counts are paired by index, and the loop stops at the shorter array.
        // Example: 2 chips, a material id above 0 and 4 slots give chip, chip, material, empty.
        for (; index < baseEquip._composeItemIds.Length && index < baseEquip._composeItemNums.Length; index++)
        {
            _chipList[index].InitWithChip(baseEquip._composeItemIds[index], baseEquip._composeItemNums[index], this.OnChipClick);
        }

        //初始化基础材料
        if (baseEquip._composeMaterialItemId > 0 && index < _chipList.Count)
        {
            // The material takes the first slot after the chips, and it is left out when no slot
            // remains.
            _chipList[index].InitWithMaterial(baseEquip._composeMaterialItemId, baseEquip._composeMaterialCount, this.OnChipClick);
            ++index;
        }

        // The remaining slots are cleared, so chips from a previously shown recipe do not stay on
        // screen.
        for (; index < _chipList.Count; index++)
        {
            _chipList[index].InitWithNull();
        }

        // This is the recipe that OnClickCompose and StartCompose act on: the one last shown by
        // this method.
        _curWantComposeEquip = baseEquip;
        // The guide check only decides whether the target and, outside IDLE, the compose button
        // look active or greyed; it does not block the click.
        if (Game.getGame()._playerInfo.CheckEquipComposeGuide(_gPos, baseEquip._id))
        {
            if (_gPos != GeneralPosition.IDLE)
            {
                NGUITools.SetGrey(_btnCompose, false, true);
            }
            NGUITools.SetGrey(_targetEquipUI.gameObject, false, true);
        }
        else
        {
            if (_gPos != GeneralPosition.IDLE)
            {
                NGUITools.SetGrey(_btnCompose, true, true);
            }
            NGUITools.SetGrey(_targetEquipUI.gameObject, true, true);
        }
    }

    private void OnChipClick(int chipItemId)
    {
        if (_achieveUI == null)
        {
            // The recommend popup is created on the first chip or material click, then reused and
            // re-initialised with each clicked item id.
            GameObject childRes = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Equip_Recommend_Detail_Get", ".prefab", typeof(GameObject), false);
            _achieveUI = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, childRes).GetComponent<UIEquipRecommendDetailGet>();
        }

        _achieveUI.Init(chipItemId, _openStageDel);
    }

    public void OnClickCompose()
    {
        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;

        // UIGuideNewManage.ResetParent runs on the button first, so it runs even when the compose
        // stops below.
        if (_gPos != GeneralPosition.IDLE && guideManage.CheckCurGuide(WSGuideType.EQUIP_COMPOSE))
        {
            UIGuideNewManage.ResetParent(_btnCompose);
        }

        // A target above the player's level is not refused; the player must confirm in a message
        // box whose answer comes back through ClickComposeBack.
        if (_curWantComposeEquip._limitLevel > Game.getGame()._playerInfo._level)
        {
            WSMessageBox.DoModal(ClickComposeBack, 0, Language.Get("提示"), Language.Get("此装备的可穿戴等级高于您当前的君主等级,确定要合成吗?"), Language.Get("确定"), Language.Get("取消"), false);
            return;
        }

        this.StartCompose();
    }

    private void ClickComposeBack(int userData, int btnIndex)
    { 
        // Only button index 1 continues to the compose; any other index ends here.
        if(btnIndex!=1)return;
        this.StartCompose();
    }

    private void StartCompose()
    {
        // The request is not sent when the cost exceeds _cardSoul.
        if (_curWantComposeEquip._costMoney > Game.getGame()._playerInfo._cardSoul)
        {
            WSMessageDlg.DoModal(Language.Get("金币不足"), true);
            return;
        }

        // The ingredient instance sent is the first one at the current position, otherwise the
        // first idle one, otherwise 0. Example: with copies both idle and at this position, the
        // positioned copy is sent.
        long curPosEquipId = 0;
        List<CEquipInfo> tempEquipList = Game.getGame()._playerInfo.GetEquipListByEquipId(_curWantComposeEquip._composeEquipId);
        foreach (CEquipInfo tempInfo in tempEquipList)
        {
            if (tempInfo._equipPosition == (int)_gPos)
            {
                curPosEquipId = tempInfo._id;
                break;
            }
        }

        if (curPosEquipId == 0)
        {
            foreach (CEquipInfo tempInfo in tempEquipList)
            {
                if (tempInfo._equipPosition == (int)GeneralPosition.IDLE)
                {
                    curPosEquipId = tempInfo._id;
                    break;
                }
            }
        }
        Game.getGame().SendRequestComposeEquip(_curWantComposeEquip._id, curPosEquipId);
    }

    /// <summary>
    /// Ids that match no equipment are ignored, and the current selection is kept.
    /// </summary>
    private void ClickNeedEquip(int equipId)
    {
        WSEquipInfo equipInfo = Game.getGame()._wsEquipInfoContainer.GetPrototype(equipId);
        if (equipInfo == null)
        {
            return;
        }
        InitRightUI(equipInfo);
    }

    private void InitAchieveUI(int itemId)
    {
        WSItemShared itemShared = Game.getGame()._wsItemSharedContainer.GetPrototype(itemId);
        WSAchieveWayInfo wayInfo = Game.getGame()._wsAchieveWayInfoContainer.GetPrototype(itemShared._achieveWay);

        // Only stage-type obtain ways list cells; any other type hides all of them. _value1 is the
        // stage type shared by all listed stages and _value2 holds their ids. Example: 3 ids and 5
        // cells show 3 cells and hide 2.
        if (wayInfo._type != (int)WSAchieveWayType.ACHIEVEWAY_STAGE)
        {
            foreach (UIEquipAchieveWayCell tempCell in _achieveWayList)
            {
                tempCell.gameObject.SetActive(false);
            }
            return;
        }

        int index = 0;
        for (; index < _achieveWayList.Count && index < wayInfo._value2.Length; index++)
        {
            _achieveWayList[index].gameObject.SetActive(true);
            _achieveWayList[index].Init((WSAchieveWayStageType)wayInfo._value1, wayInfo._value2[index], _openStageDel);
        }

        for (; index < _achieveWayList.Count; index++)
        {
            _achieveWayList[index].gameObject.SetActive(false);
        }
    }

    private void PlayComposeAni()
    {
        foreach (UIEquipComposeCell tempCell in _chipList)
        {
            // Only chip cells fly to the target; material and empty slots stay put, while the
            // ingredient equipment cell flies as well.
            if (tempCell._type == UIEquipComposeCell.UIEquipComposeCellType.CHIP)
            {
                tempCell.PlayComposeAni(_targetEquipUI.gameObject.transform, 0.4f);
            }
        }
        _needEquipUI.PlayComposeAni(_targetEquipUI.gameObject.transform, 0.4f);
    }

    private void StopCompseAni()
    {
        // Puts every cell's animated copy back under its own cell before a new animation starts.
        _needEquipUI.Stop();
        foreach (UIEquipComposeCell tempCell in _chipList)
        {
            tempCell.Stop();
        }
    }

    public void OnEnable()
    {
        // Registering here and removing in OnDisable means only an enabled panel reacts to compose
        // replies.
        Game.getGame().AddReceiveDelegate(this.OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(this.OnReceiveEvent);
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        CMD command = (CMD)cmd;
        switch (command)
        {
            case CMD.CMD_COMPOSE_EQUIP:
                {
                    ixteTro.EquipComposeResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.EquipComposeResponse>(Game.BytesToStream(data));
                    // State 0 is treated as success, and other states play nothing here. The
                    // animation is stopped first so that a repeated compose restarts from each
                    // cell's own position.
                    if (response.messageResponse.state == 0)
                    {
                        StopCompseAni();
                        PlayComposeAni();

                        _effect.Play(null);
                        // A local flag is set once, after the first successful compose.
                        if (!PGPlayerData.GetBool(PGPlayerData.KEY_EQUIP_COMPOSE))
                        {
                            PGPlayerData.SetBool(PGPlayerData.KEY_EQUIP_COMPOSE, true);
                        }
                    }
                }
                break;
        }
    }
}
