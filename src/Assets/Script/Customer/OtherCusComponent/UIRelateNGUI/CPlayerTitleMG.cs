/*
 * Keeps the player's title list. InitAllData builds one CUITitleData per title in the game's
 * WSTitleInfoContainer and marks the ones in the given id list as owned. NewTitle and DeleteTitle
 * change the ownership flags. The lookups search the list linearly by id, and GetTitleList filters
 * by type and sorts new titles first, then owned titles, then by id. GetCurTitleTalent turns the
 * current title's talent ids into CTalentInfo entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPlayerTitleMG
{
    /// <summary>
    /// Filled by InitAllData, which appends without clearing, so a second call adds duplicate
    /// entries.
    /// </summary>
    public List<CUITitleData> _titleList = new List<CUITitleData>();
    //当前称号
    public int _curTitleID = 0;
    /// <summary>
    /// Set by NewTitle, even for an unknown id; nothing in this class resets it.
    /// </summary>
    public bool _bIsNew;
    //初始化self的所有称号
    public  void InitAllData(List<int> myHaveList)
    {
        WSTitleInfoContainer info = Game.getGame()._wsTitleInfoContainer;
        foreach (WSTitleInfo tInfo in info._titlels)
        {
            CUITitleData uiData = new CUITitleData();
            uiData._id = tInfo._id;
            uiData._isHave = myHaveList.Contains(tInfo._id);
            uiData._wdTitleInfo = tInfo;
            _titleList.Add(uiData);
        }
    }

    /// <summary>
    /// Example: A is new with id 5, B is owned but not new with id 2, and C is neither with id 1;
    /// the order is A, B, C. The reversed bool CompareTo puts true before false, because false
    /// compares lower than true.
    /// </summary>
    int SortTitle(CUITitleData a, CUITitleData b)
    {
        //又有又是新
        if (a._isNew && b._isNew)
        {
            return a._id.CompareTo(b._id);
        }
        //一方是新
        if (a._isNew || b._isNew)
        {
            return b._isNew.CompareTo(a._isNew);
        }
        //又有
        if (a._isHave &&b._isHave)
        {
            return a._id.CompareTo(b._id);
        }
        //一方有
        if (a._isHave || b._isHave)
        {
            return b._isHave.CompareTo(a._isHave);
        }
        //都没有
        return a._id.CompareTo(b._id);
    }

    public CUITitleData GetCurTitletData()
    {
        return GetCUITitleData(_curTitleID);
    }

    /// <summary>
    /// Returns the first entry with a matching id, or null.
    /// </summary>
    public CUITitleData GetCUITitleData(int id)
    {
        foreach (CUITitleData tData in _titleList)
        {
            if (tData._id == id)
            {
                return tData;
            }
        }
        return null;
    }

    public  void NewTitle(int id)
    {
        _bIsNew = true;
        // Only the first entry with a matching id is updated.
        foreach( CUITitleData tData in _titleList)
        {
            if( id ==tData._id )
            {
                tData._isHave = true;
                tData._isNew = true;
                tData._wdTitleInfo._name = Game.getGame()._playerInfo._playerTitleMG.GetCUITitleData(tData._id)._wdTitleInfo._name;
                break;
            }
        }
    }

    //死亡删除称号
    public   void DeleteTitle(int titleID)
    {
        foreach (CUITitleData tData in _titleList)
        {
            if (tData._id == titleID)
            {
                tData._isHave = false;
                break;
            }
        }
    }

    public bool IsHave(int id)
    {
        foreach (CUITitleData data in _titleList)
        {
            // An id must exist and be owned; unknown ids give false.
            if (id == data._id && data._isHave)
                return true;
        }
        return false;
    }
    /// <summary>
    /// 添加当前称号的属性
    /// </summary>
    /// <returns></returns>
    public List<CTalentInfo> GetCurTitleTalent()
    {
        List<CTalentInfo> playerTalentList = new List<CTalentInfo>();
        CUITitleData tCUITitleData = GetCurTitletData();
        if (tCUITitleData == null)
            return playerTalentList;

        foreach (int talentId in tCUITitleData._wdTitleInfo._talentIds)
        {
            // Each talent id is paired with 0.
            playerTalentList.Add(new CTalentInfo(talentId, 0));
        }
        return playerTalentList;
    }

    public List<CUITitleData> GetTitleList(WSTitleType type)
    {
        List<CUITitleData> typeTitleList = new List<CUITitleData>();
        foreach(CUITitleData tCUITitleData in _titleList)
        {
            if (tCUITitleData._wdTitleInfo._type == type)
            {
                typeTitleList.Add(tCUITitleData);
            }
        }
        typeTitleList.Sort(SortTitle);
        return typeTitleList;
    }
}
