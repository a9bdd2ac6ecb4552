/*
 * One slot of the compose panel, reused as target, ingredient equipment, chip, material or empty
 * slot depending on which Init method ran last. _type records that choice and OnCellClick
 * dispatches on it. Each mode fills the visible sprites and, for every mode except the target, the
 * copy under _aniObj. For chips and materials the owned count is compared with the needed count
 * and shown green or red; when short, the background is greyed and _cross shown. PlayComposeAni
 * precomputes a straight path and shrinking scale, which Update plays back one entry per frame,
 * and Stop puts the copy back.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEquipComposeCell : MonoBehaviour 
{
    public UISprite _background;
    public UISprite _icon;
    public UISprite _frame;
    //装备才会有的字段
    public UILabel _name;
    //碎片或者材料才会有的字段
    public UILabel _count;

    /// <summary>
    /// Holds the copy that flies to the target; PlayComposeAni moves it under another parent and
    /// Stop returns it.
    /// </summary>
    public GameObject _aniObj;
    public UISprite _aniBg;
    public UISprite _aniIcon;
    public UISprite _aniFrame;

    public GameObject _cross;

    public enum UIEquipComposeCellType
    {
        TARGET = 1, //目标装备
        EQUIP = 2,  //某个装备
        CHIP = 3,   //装备碎片
        MATERIAL = 4,
        NULL = 5    //碎片表和装备表都没有
    };
    /// <summary>
    /// Set by the last Init call and read by OnCellClick, and by UIEquipCompose to choose which
    /// cells animate.
    /// </summary>
    public UIEquipComposeCellType _type;

    //碎片点击回调
    private OnDelegateWithInt _chipClickDel;
    private int _chipItemId;
    //装备点击事件
    private OnDelegateWithInt _clickEquipDel;
    private int _equipId;
    //基础材料的点击事件
    private OnDelegateWithInt _materialClickDel;
    private int _materialItemId;



    /// <summary>
    /// Target mode fills only the visible sprites and name, not the animated copy, and stores no
    /// callback, so clicks on it do nothing.
    /// </summary>
    public void InitWithTarget(WSEquipInfo equipInfo)
    {
        _type = UIEquipComposeCellType.TARGET;
        _background.spriteName = Global.GetIconBackground(equipInfo._equipQuality);
        _icon.spriteName = equipInfo._icon;
        _frame.spriteName = Global.GetIconFrame(equipInfo._equipQuality);
        _name.text = equipInfo._name;
        _count.text = string.Empty;
    }

    /// <summary>
    /// The callback later receives this equipment id, which UIEquipCompose uses to select that
    /// equipment.
    /// </summary>
    public void InitWithEquip(WSEquipInfo equipInfo, bool active, OnDelegateWithInt del)
    {
        _type = UIEquipComposeCellType.EQUIP;
        _equipId = equipInfo._id;
        _clickEquipDel = del;

        _background.spriteName = Global.GetIconBackground(equipInfo._equipQuality);
        _icon.spriteName = equipInfo._icon;
        _frame.spriteName = Global.GetIconFrame(equipInfo._equipQuality);
        _name.text = string.Empty;
        _count.text = string.Empty;

        _aniBg.spriteName = Global.GetIconBackground(equipInfo._equipQuality);
        _aniIcon.spriteName = equipInfo._icon;
        _aniFrame.spriteName = Global.GetIconFrame(equipInfo._equipQuality);
        
        if (active)
        {
            NGUITools.SetGrey(_background.gameObject, false, true);
            _cross.SetActive(false);
        }
        else
        {
            NGUITools.SetGrey(_background.gameObject, true, false);
            _cross.SetActive(true);
        }
    }

    /// <summary>
    /// 初始化碎片
    /// </summary>
    /// <param name="chipItemId"></param>
    /// <param name="needCount"></param>
    /// <param name="chipClickDel"></param>
    public void InitWithChip(int chipItemId, int needCount, OnDelegateWithInt chipClickDel)
    {
        _type = UIEquipComposeCellType.CHIP;
        _chipClickDel = chipClickDel;
        _chipItemId = chipItemId;

        // The chip table maps the item to an equipment whose icon and quality are shown. If that
        // equipment is missing, the method returns after recording the type and callback, keeping
        // the old sprites and count.
        WSEquipChipInfo chipInfo = Game.getGame()._wsEquipChipInfoContainer.GetPrototypeByItmeId(chipItemId);
        WSEquipInfo equipInfo = Game.getGame()._wsEquipInfoContainer.GetPrototype(chipInfo._equipId);
        if (equipInfo == null)
        {
            return;
        }
        _background.spriteName = Global.GetPieceBackground(equipInfo._equipQuality);
        _icon.spriteName = equipInfo._icon;
        _frame.spriteName = chipInfo._frame;
        _name.text = string.Empty;

        _aniBg.spriteName = Global.GetPieceBackground(equipInfo._equipQuality);
        _aniIcon.spriteName = equipInfo._icon;
        _aniFrame.spriteName = chipInfo._frame;

        int currentCount = 0;
        CItem cItemInfo = Game.getGame()._playerInfo.GetCItemInfoByItemId(chipItemId);
        if (cItemInfo != null)
        {
            currentCount = cItemInfo._count;
        }

        // The count uses NGUI color tags: green when there is enough, red when short. Example: 3
        // owned of 5 needed shows a red 3/5 and the cross.
        if (currentCount >= needCount)
        {
            _count.text = "[00FF00]" + currentCount + "/" + needCount + "[-]";
            NGUITools.SetGrey(_background.gameObject, false, true);
            _cross.SetActive(false);
        }
        else
        {
            _count.text = "[FF0000]" + currentCount + "/" + needCount + "[-]";
            NGUITools.SetGrey(_background.gameObject, true, false);
            _cross.SetActive(true);
        }
    }

    /// <summary>
    /// Materials come from the shared item table and always use NORMAL-quality background and
    /// frame.
    /// </summary>
    public void InitWithMaterial(int materialItemId, int needCount, OnDelegateWithInt materialDel)
    {
        _type = UIEquipComposeCellType.MATERIAL;
        _materialClickDel = materialDel;
        _materialItemId = materialItemId;

        //物品共通表
        WSItemShared itemShare = Game.getGame()._wsItemSharedContainer.GetPrototype(materialItemId);
        // An unknown item returns after the type and callback are set, keeping the previous
        // sprites and count.
        if (itemShare == null)
        {
            return;
        }

        _background.spriteName = Global.GetIconBackground(ixteTro.OfficerQualityLevel.NORMAL);
        _icon.spriteName = itemShare._icon;
        _frame.spriteName = Global.GetIconFrame(ixteTro.OfficerQualityLevel.NORMAL);
        _name.text = string.Empty;
        _aniBg.spriteName = Global.GetIconBackground(ixteTro.OfficerQualityLevel.NORMAL);
        _aniIcon.spriteName = itemShare._icon;
        _aniFrame.spriteName = Global.GetIconFrame(ixteTro.OfficerQualityLevel.NORMAL);

        int currentCount = 0;
        CItem cItemInfo = Game.getGame()._playerInfo.GetCItemInfoByItemId(materialItemId);
        if (cItemInfo != null)
        {
            currentCount = cItemInfo._count;
        }

        if (currentCount >= needCount)
        {
            _count.text = "[00FF00]" + currentCount + "/" + needCount + "[-]";
            NGUITools.SetGrey(_background.gameObject, false, true);
            _cross.SetActive(false);
        }
        else
        {
            _count.text = "[FF0000]" + currentCount + "/" + needCount + "[-]";
            NGUITools.SetGrey(_background.gameObject, true, false);
            _cross.SetActive(true);
        }
    }

    /// <summary>
    /// An empty slot shows a placeholder frame with no icon and no count; clicks do nothing because
    /// no branch of OnCellClick handles NULL.
    /// </summary>
    public void InitWithNull()
    {
        _type = UIEquipComposeCellType.NULL;

        _name.text = string.Empty;
        _count.text = string.Empty;

        _frame.spriteName = "sp_qianghuabg";
        _icon.spriteName = string.Empty;
        _background.spriteName = string.Empty;

        _aniBg.spriteName = string.Empty;
        _aniIcon.spriteName = string.Empty;
        _aniFrame.spriteName = string.Empty;

        _cross.SetActive(false);
    }

    public void OnCellClick()
    {
        if (_type == UIEquipComposeCellType.EQUIP)
        {
            _clickEquipDel(_equipId);
        }
        else if (_type == UIEquipComposeCellType.CHIP)
        {
            if (_chipClickDel != null)
            {
                _chipClickDel(_chipItemId);
            }
        }
        else if (_type == UIEquipComposeCellType.MATERIAL)
        {
            if (_materialClickDel != null)
            {

                _materialClickDel(_materialItemId);
            }
        }

    }

    /// <param name="parentNode"></param>
    /// <param name="time">动画执行完成所需要的时间</param>
    public void PlayComposeAni(Transform parentNode, float time)
    {
        // The step count is time / 0.033333335, truncated, so 0.4 gives about 12. The path holds
        // those steps plus the exact end point, so the copy moves in a straight line to the new
        // parent's origin while scaling from 1 to 0.5.
        int frame = (int)(time / 0.033333335f);
        // Assigning transform.parent keeps the world position, so the next line reads the start as
        // an offset from the target.
        _aniObj.transform.parent = parentNode;

        Vector3 startPos = _aniObj.transform.localPosition;
        Vector3 endPos = Vector3.zero;
        Vector3 diffPosStep = (endPos - startPos) / frame;

        Vector3 startScale = Vector3.one;
        Vector3 endScale = Vector3.one * 0.5f;
        Vector3 diffScastStep = (endScale - startScale) / frame;

        orbits.Clear();
        for (int i = 0; i < frame; i++)
        {
            orbits.Add(startPos + (diffPosStep * i));
            scaleOrbits.Add(startScale + (diffScastStep * i));
        }
        orbits.Add(endPos);
        scaleOrbits.Add(endScale);

        // index starts at -1 because Update increments before reading, so the first frame shows
        // entry 0.
        index = -1;
        running = true;
    }

    public void Stop()
    {
        running = false;

        // Reparenting back and resetting position and scale places the copy exactly over its own
        // cell again.
        _aniObj.transform.parent = this.gameObject.transform;
        _aniObj.transform.localPosition = Vector3.zero;
        _aniObj.transform.localScale = Vector3.one;

    }

    #region test
    private bool running = false;
    private List<Vector3> orbits = new List<Vector3>();
    private List<Vector3> scaleOrbits = new List<Vector3>();
    private int index = 0;

    /// <summary>
    /// Advances one path entry per rendered frame, so the real duration follows the frame rate
    /// rather than the time argument; the run ends once index passes the last entry.
    /// </summary>
    private void Update()
    {
        if (running)
        {
            index++;

            if (index >= orbits.Count)
            {
                running = false;
                return;
            }

            _aniObj.transform.localPosition = orbits[index];
            _aniObj.transform.localScale = scaleOrbits[index];
        }
    }
    #endregion

}
