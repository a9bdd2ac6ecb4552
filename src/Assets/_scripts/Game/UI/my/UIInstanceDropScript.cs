/*
 * Shows a stage detail popup for three kinds of stage (hero, proving and tactics): title,
 * description, power, a drop list with no repeated items, enemy icons, a double flag, and a wipe
 * button shown only for stages already won or attacked. Each public init overload first runs the
 * private init, which stores the challenge and wipe callbacks, shows the strength cost and the
 * wipe item count, and binds the close, start and wipe buttons to methods by name. The overloads
 * then fill _dropItems and _generalList, and the press handlers later read these lists by the
 * pressed slot's position in _getList or _enemyList. Pressing start ends any matching guide step,
 * runs the challenge callback and destroys the popup, while wiping runs its callback and leaves
 * the popup open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
 
using UnityEngine;

public class UIInstanceDropScript : MonoBehaviour
{
    public GameObject _btnClose;
	public GameObject _btnStart;
    
    public GameObject _btnWipe;               //扫荡按钮
    public UILabel _labelWipeItemCount;       //扫荡卷数量
    
    public UILabel _title;
	public UILabel _description;
    public UILabel _spend;
    public UILabel _labelCombat;              //战斗力
    /// <summary>
    /// Toggled by the Game double-stage check that matches the stage kind.
    /// </summary>
    public GameObject _doubleFlag;
	
	/// <summary>
	/// Fixed enemy icon slots: slot i shows _generalList[i], and slots past the enemy count are
	/// hidden.
	/// </summary>
	public List<GameObject> _enemyList = new List<GameObject>();
	/// <summary>
	/// Enemy data in slot order, replaced as a whole by UpdateEnemyList and read by
	/// OnIconPressedBegin.
	/// </summary>
	private List<WSGeneralNpcInfo> _generalList = new List<WSGeneralNpcInfo>();
	
	/// <summary>
	/// Fixed drop icon slots; slot 0 also carries the sign toggled by SetFirstItemSign.
	/// </summary>
	public List<GameObject> _getList = new List<GameObject>();
	/// <summary>
	/// Drop items in display order, one per item id; OnDropPressedBegin reads it by slot index.
	/// </summary>
	private List<DropItem> _dropItems = new List<DropItem>();


    /// <summary>
    /// 挑战回调
    /// </summary>
    private OnDelegateWithNoArgs _delegate = null;

    /// <summary>
    /// 扫荡回调
    /// </summary>
    private OnDelegateWithNoArgs _wipeDelegate = null;

	
	/// <summary>
	/// Destroys the whole popup through the resource manager; bound to the close button and also
	/// called by EnterFight.
	/// </summary>
	private void Close()
	{
        PGResouceManage.Instance.DestroyRes(gameObject);
	}
	
    /// <summary>
    /// Shared setup that each public overload runs first. The method names given to the buttons
    /// must match the private methods here, since the button message calls them by name.
    /// </summary>
    private void init(int strength, OnDelegateWithNoArgs del = null, OnDelegateWithNoArgs wipeDel = null)
    {
        _delegate = del;
        _wipeDelegate = wipeDel;
        _spend.text = strength.ToString();

        UpdateWipeItemCount();
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
        WSUITools.GetOrAddUIButtonMessage(_btnStart, gameObject, "EnterFight");
        WSUITools.GetOrAddUIButtonMessage(_btnWipe, gameObject, "Wipe");

    }
	
	/// <summary>
	/// Hero stage version: the wipe button and its count group show only if the hero instance
	/// records a win for this stage.
	/// </summary>
	public void init(WSHeroStageInfo stageInfo, int strength, OnDelegateWithNoArgs del = null,OnDelegateWithNoArgs wipeDel = null)
	{
        init(strength, del, wipeDel);
        NGUITools.SetActive(_doubleFlag, Game.getGame().IsDoubleHeroStageStage());
        _title.text = stageInfo._name;
        _description.text = stageInfo._describe;
        _labelCombat.text = string.Empty + stageInfo._power;

        // 掉落的物品
        List<int> dropIDs = new List<int>();
        // Repeated drop ids are dropped in first-seen order, e.g. [5, 3, 5] becomes [5, 3].
        foreach (int did in stageInfo._dropIds)
        {
            if (!dropIDs.Contains(did))
                dropIDs.Add(did);
        }
        UpdateDropList(dropIDs);

        // 第一个掉落物不显示标志
        SetFirstItemSign(false);

        // 通关过才显示扫荡按钮
        PGHeroInstance hi = Game.getGame()._playerInfo._heroInstance;
        bool bWip = hi.CheckHeroStageWin(stageInfo._id);
        NGUITools.SetActive(_btnWipe, bWip);
        // The count label's parent is toggled so the whole count group hides together with the
        // button.
        NGUITools.SetActive(_labelWipeItemCount.transform.parent.gameObject, bWip);

        // 显示敌人icon
        WSGeneralNpcInfoContainer container = Game.getGame()._wsGeneralNpcContainer;
        List<WSGeneralNpcInfo> glist = new List<WSGeneralNpcInfo>();
        foreach (WSStageUnitInfo sui in stageInfo._stageUnitList)
        {
            // One prototype per stage unit, so a general listed twice yields two icons.
            WSGeneralNpcInfo gtemp = container.GetPrototype(sui._generalID);
            glist.Add(gtemp);
        }
        UpdateEnemyList(glist);

        // 引导目标：关卡-普通-挑战按钮
        PGGuideManage guideMgr = Game.getGame()._playerInfo._guideManage;
        // Both guide types point the non-forced guide at the start button; EnterFight later
        // completes whichever one is current.
        if (guideMgr.CheckCurGuide(WSGuideType.STAGE_ACTIVITY))
        {
            UIGuideNoForceManage.ShowPanel(string.Empty, _btnStart.transform.position, gameObject);
        }
        else if (guideMgr.CheckCurGuide(WSGuideType.STAGE_EQUIP))
        {
            UIGuideNoForceManage.ShowPanel(string.Empty, _btnStart.transform.position, gameObject);
        }
	}
    
    /// <summary>
    /// Proving stage version; same steps as the hero version, except that the wipe condition comes
    /// from the proving instance's attacked check.
    /// </summary>
    public void init(WSProvingStageInfo stageInfo, int strength, OnDelegateWithNoArgs del = null, OnDelegateWithNoArgs wipeDel = null)
    {
        init(strength, del, wipeDel);
        NGUITools.SetActive(_doubleFlag, Game.getGame().IsDoubleProvingStage());
        _title.text = stageInfo._name;
        _description.text = stageInfo._describe;
        _labelCombat.text = string.Empty + stageInfo._power;

        // 掉落的物品
        List<int> dropIDs = new List<int>();
        foreach (int did in stageInfo._dropIds)
        {
            if (!dropIDs.Contains(did))
                dropIDs.Add(did);
        }
        UpdateDropList(dropIDs);

        // 第一个掉落物不显示标志
        SetFirstItemSign(false);

        // 如果攻破过显示扫荡按钮，否则不显示
        PGProvingInstance hi = Game.getGame()._playerInfo._provingInstance;
        bool bWip = hi.IsStageAttacked(stageInfo._id);
        NGUITools.SetActive(_btnWipe, bWip);
        NGUITools.SetActive(_labelWipeItemCount.transform.parent.gameObject, bWip);

        // 显示敌人icon
        WSGeneralNpcInfoContainer container = Game.getGame()._wsGeneralNpcContainer;
        List<WSGeneralNpcInfo> glist = new List<WSGeneralNpcInfo>();
        foreach (WSStageUnitInfo sui in stageInfo._stageUnitList)
        {
            WSGeneralNpcInfo gtemp = container.GetPrototype(sui._generalID);
            glist.Add(gtemp);
        }
        UpdateEnemyList(glist);

        // 引导目标：关卡-普通-挑战按钮
        PGGuideManage guideMgr = Game.getGame()._playerInfo._guideManage;
        if (guideMgr.CheckCurGuide(WSGuideType.STAGE_ACTIVITY))
        {
            UIGuideNoForceManage.ShowPanel(string.Empty, _btnStart.transform.position, gameObject);
        }
        else if (guideMgr.CheckCurGuide(WSGuideType.STAGE_EQUIP))
        {
            UIGuideNoForceManage.ShowPanel(string.Empty, _btnStart.transform.position, gameObject);
        }
    }

    /// <summary>
    /// Tactics stage version: no description, and the guide is not shown. While the stage has not
    /// been attacked, the first-blood drop id goes to the front so its items fill the first slots.
    /// </summary>
    public void init(WSTacticsStage stageInfo, int strength, OnDelegateWithNoArgs del = null, OnDelegateWithNoArgs wipeDel = null)
    {
        init(strength, del, wipeDel);
        NGUITools.SetActive(_doubleFlag, Game.getGame().IsDoubleTacticsInstance());
        _title.text = stageInfo._name;
        _description.text = string.Empty;// 作战室没描述
        _labelCombat.text = stageInfo._power.ToString();

        // 物品掉落
        List<int> dropIDs = new List<int>();
        foreach (int did in stageInfo._dropIds)
        {
            if (!dropIDs.Contains(did))
                dropIDs.Add(did);
        }
        PlayerInfo info = Game.getGame()._playerInfo;
        PGTacticsInstance ti = info._tacticsInstance;
        // True once the stage has been attacked; then no first-blood drop is added and wiping is
        // allowed.
        bool bFirst = ti.IsStageAttacked(stageInfo._id);
        if (!bFirst)
            dropIDs.Insert(0, stageInfo._firstbloodDropId);
        // The sign shows on slot 0 only while the first-blood drop is there. This call toggles
        // only the slot's sign object, so it need not wait for UpdateDropList.
        SetFirstItemSign(!bFirst);

        // 攻破过才显示扫荡按钮
        NGUITools.SetActive(_btnWipe, bFirst);
        NGUITools.SetActive(_labelWipeItemCount.transform.parent.gameObject, bFirst); 
        UpdateDropList(dropIDs);

        // 怪物头像
        WSGeneralNpcInfoContainer container = Game.getGame()._wsGeneralNpcContainer;
        List<WSGeneralNpcInfo> glist = new List<WSGeneralNpcInfo>();
        foreach (WSStageUnitInfo sui in stageInfo._stageUnitList)
        {
            WSGeneralNpcInfo gtemp = container.GetPrototype(sui._generalID);
            glist.Add(gtemp);
        }
        UpdateEnemyList(glist);
    }
    
    /// <summary>
    /// 首杀的那个要标记一下
    /// </summary>
    /// <param name="b"></param>
    private void SetFirstItemSign(bool b)
    {
        // Does nothing when there are no slots or when the first slot has no sign; slot 0 is
        // expected to carry a UISquareItem.
        if (_getList.Count > 0)
        {
            GameObject item = _getList[0];
            UISquareItem sItem = item.GetComponent<UISquareItem>();
            if (sItem._sign != null)
                NGUITools.SetActive(sItem._sign.gameObject, b);
        }
    }

    /// <summary>
    /// Expands each drop id into its base items and keeps only the first item for each id across
    /// all drops, then fills the slots in order. Example: drop A gives items 1 and 2 and drop B
    /// gives 2 and 3, so _dropItems becomes 1, 2, 3. Items past the slot count stay in _dropItems
    /// but are not shown, and slots past the item count are hidden.
    /// </summary>
    private void UpdateDropList(List<int> dropIds)
    {
        // Cleared first, so each init rebuilds the list instead of adding to the previous stage's
        // items.
        _dropItems.Clear();
        WSDropInfoContainer container = Game.getGame()._wsDropInfoContainer;
        foreach (int did in dropIds)
        {
            WSDropInfo di = container.GetPrototype(did);
            foreach (DropItem item in di._baseItemList)
            {
                bool has = false;
                foreach (DropItem _item in _dropItems)
                {
                    if (item.id == _item.id)
                    {
                        has = true;
                        break;
                    }
                }
                if (!has)
                    _dropItems.Add(item);
            }
        }

        for (int i = 0; i < _getList.Count; ++i)
        {
            GameObject item = _getList[i];
            if (i < _dropItems.Count)
            {
                item.SetActive(true);
                DropItem info = _dropItems[i];
                UISquareItem sItem = item.GetComponent<UISquareItem>();
                // Icon and frame switch to the item's own atlas; the background keeps the slot's
                // atlas and changes only its sprite name.
                sItem._icon.atlas = info._atlas;
                sItem._frame.atlas = info._atlas;
                sItem._background.spriteName = info.background;
                sItem._icon.spriteName = info.icon;
                sItem._frame.spriteName = info.frame;
            }
            else
            {
                item.SetActive(false);
            }
        }
    }

	
	/// <summary>
	/// Stores the given list itself as _generalList, so long-press lookups follow the same order as
	/// the slots.
	/// </summary>
	private void UpdateEnemyList(List<WSGeneralNpcInfo> glist)
	{
		_generalList = glist;
		
		for (int i = 0; i < _enemyList.Count; ++i)
		{
			GameObject item = _enemyList[i];
			if (i < glist.Count)
			{
				item.SetActive(true);
				WSGeneralNpcInfo info = glist[i];
				UISquareItem sItem = item.GetComponent<UISquareItem>();
				// Background and frame sprites come from the NPC quality level, and the icon comes
				// from the NPC data.
				sItem._background.spriteName = Global.GetIconBackground(info._npcQualityLevel);
                sItem._icon.spriteName = info._icon;
                sItem._frame.spriteName = Global.GetIconFrame(info._npcQualityLevel);
			}
			else
			{
				item.SetActive(false);
			}
		}
    }
	
	/// <summary>
	/// Clears whichever guide step init showed, then runs the challenge callback before Close is
	/// called.
	/// </summary>
	private void EnterFight()
	{
        PGGuideManage guideMgr = Game.getGame()._playerInfo._guideManage;
        if (guideMgr.CheckCurGuide(WSGuideType.STAGE_ACTIVITY))
        {
            guideMgr.FinishCurGuide();
            UIGuideNoForceManage.DestroyInstance();
        }
        else if (guideMgr.CheckCurGuide(WSGuideType.STAGE_EQUIP))
        {
            guideMgr.FinishCurGuide();
            UIGuideNoForceManage.DestroyInstance();
        }

		if(_delegate != null)
		{
			_delegate.Invoke();
		}
		Close();
	}

    /// <summary>
    /// 执行扫荡
    /// </summary>
    private void Wipe()
    {
        // Only forwards to the wipe callback and leaves the popup open; the public
        // UpdateWipeItemCount can refresh the count label afterwards.
        if (_wipeDelegate != null)
        {
            _wipeDelegate.Invoke();
        }
    }

    /// <summary>
    /// 更新扫荡卷数量
    /// </summary>
    public void UpdateWipeItemCount()
    {
        PlayerInfo info = Game.getGame()._playerInfo;
        CItem ci = info.GetCItemInfoByItemId(Game.getGame()._config.WipeItemId);
        // Shows 0 when the player holds no item with the configured wipe item id; the label reads
        // like "x3".
        int temp = 0;
        if (ci != null)
            temp = ci._count;
        _labelWipeItemCount.text = string.Format("x{0}", temp);
    }

	/// <summary>
	/// Long press on an enemy slot: the slot's position in _enemyList picks the general, so only
	/// slots with an entry in _generalList can be looked up.
	/// </summary>
	private void OnIconPressedBegin(GameObject sender)
	{
		int index = _enemyList.IndexOf(sender);
		WSGeneralBaseInfo info = _generalList[index];
		UILongPressTip.Show(info, sender);
	}
	
	/// <summary>
	/// Closes the tip opened by OnIconPressedBegin.
	/// </summary>
	private void OnIconPressedEnd()
	{
		UILongPressTip.DestroyInstance();
	}
	
	/// <summary>
	/// Long press on a drop slot: an item of general type shows the general prototype found by the
	/// item's unique id, and any other item shows the item itself.
	/// </summary>
	private void OnDropPressedBegin(GameObject sender)
	{
		int index = _getList.IndexOf(sender);
		DropItem info = _dropItems[index];
		if (info._baseItem._iType == ixteTro.ItemType.general)
		{
			WSGeneralBaseInfo baseInfo = Game.getGame().GetGeneralProtypeByItemId(info._baseItem._uniqueId);
			UILongPressTip.Show(baseInfo, sender);
		}
		else
		{
            UILongPressTip.Show(info._baseItem, sender,true);
		}
	}
	
	/// <summary>
	/// Closes the tip opened by OnDropPressedBegin.
	/// </summary>
	private void OnDropPressedEnd()
	{
		UILongPressTip.DestroyInstance();
	}
    
}
