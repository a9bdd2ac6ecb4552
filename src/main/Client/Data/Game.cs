/*
 * Part of the partial Game class: it turns item and general ids into icon display data, answers
 * level-gate and timed-event questions, and keeps a local record of shown prelude stages. It also
 * builds and sends protobuf requests and handles the connection to both servers. Socket callbacks
 * only queue events under a lock. UpdateEventQueue drains the queue, passes each message through
 * OnReceiveEvent to the mine and pyramid receivers and to subscribers, and then applies the main
 * socket's latest status change. Send and SendCenterServer can register a command in the shared
 * waiting list, and OnReceiveEvent removes that entry when a response with the same command
 * arrives.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using ixteTro;

public partial class Game : SocketClassListener
{
    /// <summary>
    /// Looks up the shared item prototype and fills a DropItem: atlas, background, icon, frame,
    /// base object and quality, chosen by item type. An unknown id falls back to the first
    /// prototype in the list. For equip, general and soulChip items whose detail record is missing,
    /// the result carries only id and type. For a generalChip with no chip record, the method
    /// returns null, so callers must handle null.
    /// </summary>
    public DropItem GetItemDisplayInfo(int itemId)
    {
        WSItemShared item = getGame()._wsItemSharedContainer.GetPrototype(itemId);

        //找不到的话，取第一个
        if (item == null)
        {
            Debug.LogWarning("item NULL " + itemId);
            item = _wsItemSharedContainer._prototypeList[0];
        }

        // A missing icon atlas is only logged; building the DropItem goes on regardless.
        if (getGame()._iconAtlas == null)
        {
            Debug.LogError("atlas == null");
        }

        DropItem dropItem = new DropItem();
        dropItem.id = item._uniqueId;
        dropItem._itemType = item._iType;

        switch (item._iType)
        {
            case ItemType.equip:
                {
                    // For equipment, the equip quality drives the background, the frame and
                    // _quality, so all three match.
                    WSEquipInfo equipInfo = getGame()._wsEquipInfoContainer.GetPrototypeByItmeId(item._uniqueId);

                    if (equipInfo != null)
                    {
                        dropItem._atlas = getGame()._equipAtlas;
                        dropItem.background = Global.GetIconBackground(equipInfo._equipQuality);
                        dropItem.icon = equipInfo._icon;
                        dropItem.frame = Global.GetIconFrame(equipInfo._equipQuality);
                        dropItem._baseItem = equipInfo;
                        dropItem._quality = equipInfo._equipQuality;
                    }
                }
                break;
            case ItemType.equipChip:
                {
                    // Chips take their icon and frame from the chip record, but their quality and
                    // piece-style background from the equipment that _equipId points to.
                    WSEquipChipInfo equipChipInfo = getGame()._wsEquipChipInfoContainer.GetPrototypeByItmeId(item._uniqueId);
                    WSEquipInfo equipInfo = getGame()._wsEquipInfoContainer.GetPrototype(equipChipInfo._equipId);

                    if (equipInfo != null)
                    {
                        dropItem._atlas = getGame()._equipAtlas;
                        dropItem.background = Global.GetPieceBackground(equipInfo._equipQuality);
                        dropItem.icon = equipChipInfo._icon;
                        dropItem.frame = equipChipInfo._frame;
                        dropItem._baseItem = equipChipInfo;
                        dropItem._quality = equipInfo._equipQuality;
                    }
                }
                break;
            case ItemType.generalChip:
                {
                    // This is the only case that aborts the whole method with null rather than
                    // returning a partly filled DropItem.
                    WSGeneralChipInfo generalchipInfo = getGame()._wsGeneralChipInfoContainer.GetPrototypeByItmeId(item._uniqueId);
                    if (generalchipInfo == null)
                        return null;
                    WSGeneralInfo generalInfo = getGame()._wsGeneralInfoContainer.GetPrototype(generalchipInfo._generalId);
                    if (generalInfo != null)
                    {
                        dropItem._atlas = getGame()._iconAtlas;
                        // The background and frame come from OfficerQualityLevel.NORMAL while
                        // _quality is fixed to green, so the displayed border does not follow
                        // _quality here.
                        dropItem.background = Global.GetPieceBackground(OfficerQualityLevel.NORMAL);
                        dropItem.icon = generalInfo._icon;
                        dropItem.frame = Global.GetPieceFrame(OfficerQualityLevel.NORMAL);
                        dropItem._baseItem = generalchipInfo;
                        dropItem._quality = global::QualityType.QUALITY_TYPE_GREEN;
                    }
                }
                break;
            case ItemType.general:
                {
                    // Unlike the chip cases, _baseItem is the shared item rather than the general
                    // record.
                    WSGeneralInfo generalInfo = getGame()._wsGeneralInfoContainer.GetPrototypeByItemId(item._uniqueId);
                    if (generalInfo != null)
                    {
                        dropItem._atlas = getGame()._iconAtlas;
                        dropItem.background = Global.GetIconBackground(OfficerQualityLevel.NORMAL);
                        dropItem.icon = generalInfo._icon;
                        dropItem.frame = Global.GetIconFrame(OfficerQualityLevel.NORMAL);
                        dropItem._baseItem = item;
                        dropItem._quality = global::QualityType.QUALITY_TYPE_GREEN;
                    }
                }
                break;
            case ItemType.soulChip:
                {
                    WSSoulChipInfo soulChipInfo = getGame()._wsSoulChipInfoContainer.GetPrototypeByItmeId(item._uniqueId);
                    if (soulChipInfo != null)
                    {
                        dropItem._atlas = getGame()._equipAtlas;
                        dropItem.background = Global.GetIconBackground(OfficerQualityLevel.NORMAL);
                        dropItem.icon = soulChipInfo._icon;
                        // The soul chip type value is cast directly to QualityType for both the
                        // frame and _quality; the background stays on the NORMAL officer level.
                        dropItem.frame = Global.GetIconFrame((QualityType)soulChipInfo._soulChipType);
                        dropItem._baseItem = soulChipInfo;
                        dropItem._quality = (QualityType)soulChipInfo._soulChipType;
                    }
                }
                break;
            case ItemType.coin:
                {
                    // Coins always show the purple background and frame, whatever the item record
                    // says.
                    dropItem._atlas = getGame()._equipAtlas;
                    dropItem.background = Global.GetIconBackground(global::QualityType.QUALITY_TYPE_PURPLE);
                    dropItem.icon = item._icon;
                    dropItem.frame = Global.GetIconFrame(global::QualityType.QUALITY_TYPE_PURPLE);
                    dropItem._baseItem = item;
                    dropItem._quality = QualityType.QUALITY_TYPE_PURPLE;
                }
                break;
            default:
                {
                    dropItem._atlas = getGame()._equipAtlas;
                    // For all other types, the item's _order value is reinterpreted as a
                    // QualityType, e.g. an _order of N gives the quality with enum value N.
                    dropItem.background = Global.GetIconBackground((QualityType)item._order);
                    dropItem.icon = item._icon;
                    dropItem.frame = Global.GetIconFrame((QualityType)item._order);
                    dropItem._baseItem = item;
                    dropItem._quality = (QualityType)item._order;
                }
                break;
        }

        return dropItem;
    }

    /// <summary>
    /// 取伙伴限制等级
    /// </summary>
    /// <returns></returns>
    public int GetAccompanyLimitLevel(RetainerType type)
    {
        // Fixed table from retainer type to required level, e.g. TROOPS gives 45; any type not
        // listed returns 0.
        int limitLevel = 0;

        switch (type)
        {
            case RetainerType.FORCE:
                limitLevel = 20;
                break;
            case RetainerType.INTELLIGENCE:
                limitLevel = 35;
                break;
            case RetainerType.TROOPS:
                limitLevel = 45;
                break;
            case RetainerType.MORALE:
                limitLevel = 55;
                break;
        }

        return limitLevel;
    }

    /// <summary>
    /// 装备要求等级
    /// </summary>
    /// <returns></returns>
    public int GetEquipLimitLevel(WSEquipType type)
    {
        // Fixed table from equip slot to required level, e.g. Cloak gives 25; slots not listed
        // return 0.
        int limitLevel = 0;

        switch (type)
        {
            case WSEquipType.Weapon:
                limitLevel = 5;
                break;
            case WSEquipType.Armor:
                limitLevel = 15;
                break;
            case WSEquipType.Cloak:
                limitLevel = 25;
                break;
            case WSEquipType.Token:
                limitLevel = 35;
                break;
        }

        return limitLevel;
    }

    /// <summary>
    /// 取得随机场景ID
    /// </summary>
    public int GetRandomBattleSceneId()
    {
        // The int overload of Random.Range excludes the upper bound, so the index lies in [0,
        // Count). With an empty list it returns 0 and the indexer throws.
        int index = UnityEngine.Random.Range(0, _wsSceneInfoContainer._prototypeList.Count);
        WSSceneInfo sceneInfo = _wsSceneInfoContainer._prototypeList[index];

        return sceneInfo._id;
    }

    /// <summary>
    /// 根据武将ID获取武将信息
    /// </summary>
    public WSGeneralBaseInfo GetGeneralProtype(int id)
    {
        // Player generals are searched before NPC generals and the first id match wins, so an id
        // present in both lists resolves to the player general.
        foreach (WSGeneralInfo general in _wsGeneralInfoContainer._prototypeList)
        {
            if (general._id == id)
            {
                return general;
            }
        }
        foreach (WSGeneralNpcInfo general in _wsGeneralNpcContainer._prototypeList)
        {
            if (general._id == id)
            {
                return general;
            }
        }

        return null;
    }

    /// <summary>
    /// 根据武将物品ID武将信息
    /// </summary>
    public WSGeneralBaseInfo GetGeneralProtypeByItemId(int id)
    {
        // Same search order as GetGeneralProtype, matching on _itemId instead of _id.
        foreach (WSGeneralInfo general in _wsGeneralInfoContainer._prototypeList)
        {
            if (general._itemId == id)
            {
                return general;
            }
        }
        foreach (WSGeneralNpcInfo general in _wsGeneralNpcContainer._prototypeList)
        {
            if (general._itemId == id)
            {
                return general;
            }
        }
        return null;
    }

    public WSEquipInfo GetRecommendEquip(GeneralType gType, WSEquipType eType)
    {
        // The recommendation is chosen by the player's current level and the general type. Each
        // slot then reads one id field of it (Armor reads _helmetId, Cloak reads _clothingId), and
        // that id is resolved as an item id. A slot with no case, or no recommendation, yields
        // null.
        WSEquipRecommendInfo recommen = _wsEquipRecommendContainer.GetRecommend(_playerInfo._level, gType);

        if (recommen != null)
        {
            WSEquipInfo m_retInfo = null;
            switch (eType)
            {
                case WSEquipType.Weapon:
                    m_retInfo = _wsEquipInfoContainer.GetPrototypeByItmeId(recommen._weaponId);
                    break;
                case WSEquipType.Armor:
                    m_retInfo = _wsEquipInfoContainer.GetPrototypeByItmeId(recommen._helmetId);
                    break;
                case WSEquipType.Cloak:
                    m_retInfo = _wsEquipInfoContainer.GetPrototypeByItmeId(recommen._clothingId);
                    break;
                case WSEquipType.Token:
                    m_retInfo = _wsEquipInfoContainer.GetPrototypeByItmeId(recommen._tokenId);
                    break;
            }
            return m_retInfo;
        }
        return null;
    }
    #region prelude

    /// <summary>
    /// Returns a prelude only the first time a stage is checked. The stage is recorded and written
    /// to disk before the prelude is returned, so a crash afterwards still counts it as shown.
    /// Stages without a prelude are never recorded and are looked up again on each call.
    /// </summary>
    public WSPreludeInfo CheckPrelude(int stage)
    {
        List<int> record = GetPreludeRecord();

        if (record.Contains(stage))
        {
            return null;
        }

        WSPreludeInfo prelude = _wsPreludeInfoContainer.GetPrototype(stage);

        if (prelude != null)
        {
            // The stage goes into the cached field, which SavePreludeRecord writes out in full.
            _preludeRecord.Add(stage);
            SavePreludeRecord();

            return prelude;
        }

        return null;
    }
    /// <summary>
    /// Returns the cached list when it has entries; otherwise it loads the XML file. When the file
    /// is absent it returns a new empty list and leaves the field untouched. Because the test is
    /// Count &gt; 0, an empty cache rechecks the file on every call.
    /// </summary>
    private List<int> GetPreludeRecord()
    {
        if (_preludeRecord.Count > 0)
            return _preludeRecord;

        FileInfo fileInfo = new FileInfo(Global.FILE_USER_PRELUDE);
        Debuger.Log("序幕记录文件: " + Global.FILE_USER_PRELUDE);
        if (!fileInfo.Exists)
        {
            return new List<int>();
        }

        GenericSerializer<int> serializer = new GenericSerializer<int>(GenericSerializer<int>.Format.XML);
        // The loaded list replaces the cached field, so later additions are saved together with
        // the stages already on disk.
        _preludeRecord = serializer.DeSerializeList(Global.FILE_USER_PRELUDE);

        return _preludeRecord;
    }
    private void SavePreludeRecord()
    {
        GenericSerializer<int> serializer = new GenericSerializer<int>(GenericSerializer<int>.Format.XML);
        // The whole list is rewritten each time, not appended.
        serializer.SerializeList(Global.FILE_USER_PRELUDE, _preludeRecord);
    }
    #endregion

    /// <summary>
    /// 检查功能开启情况
    /// </summary>
    /// <param name="openType"></param>
    /// <param name="showMsg">是否显示未达级别提示</param>
    /// <returns></returns>
    public bool CheckOpen(WSOpenType openType, bool showMsg = false)
    {
        // Without player info every feature counts as closed. The check is strictly "level below
        // threshold", so reaching exactly the open level unlocks the feature. The optional dialog
        // substitutes the threshold into {0}.
        if (_playerInfo == null)
        {
            return false;
        }

        int openLevel = _wsOpenLevelContainer.GetLimitLevelByType(openType);
        if (_playerInfo._level < openLevel)
        {
            if (showMsg)
            {
                WSMessageDlg.DoModal(Language.Get("君主等级达到{0}级开启", openLevel.ToString()), true);
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// 取得头像上放置的2d形象图片名称
    /// </summary>
    public string GetPlayerIconByString(string str)
    {
        // The string is parsed as a general prototype id. Non-numeric text or an id with no
        // prototype falls back to a fixed default name, which differs from the fallback in
        // GetIconNameWithIconId.
        int genId = 0;
        if (int.TryParse(str, out genId))
        {
            WSGeneralInfo generalInfo = getGame()._wsGeneralInfoContainer.GetPrototype(genId);

            if (generalInfo != null)
            {
                return generalInfo._icon;
            }
        }
        return "guan_feng";
    }

    /// <summary>
    /// 取得头像上放置的2d形象图片名称
    /// </summary>
    public string GetIconNameWithIconId(int n)
    {
        // Same lookup as GetPlayerIconByString but with an int id, and with a different default
        // name when the id is unknown.
        WSGeneralInfoContainer wsgeneralInfos = getGame()._wsGeneralInfoContainer;
        WSGeneralInfo generalInfo = wsgeneralInfos.GetPrototype(n);
        if (generalInfo != null)
        {
            return generalInfo._icon;
        }
        return "xiong_mao_ren";
    }

    public void RegisterLoginLocalNotification()
    {
        WSLocalNotificationContainer wsNoitification = getGame()._wsLocalNotificationContainer;

        if (wsNoitification == null)
        {
            return;
        }

        // Removing by the shared name first keeps repeated calls from stacking duplicate login
        // reminders.
        SDK.RemoveLocalNotification("LocalNotificationName_Login");

        foreach (WSLocalNotification info in wsNoitification._prototypeList)
        {
            // Only prototypes with _type 2 are scheduled, and every one of them uses the same
            // notification name.
            if (info._type == 2)
            {
                DateTime time;
                DateTime tmp = DateTime.Now.AddDays(info._dayAfter);
                // The date is local today plus _dayAfter, at _hour:_minute:00. For example,
                // _dayAfter 1, _hour 20 and _minute 30 schedules tomorrow at 20:30:00. Hour or
                // minute values out of range make the DateTime constructor throw.
                time = new DateTime(tmp.Year, tmp.Month, tmp.Day, info._hour, info._minute, 0);
                SDK.AddLocalNotification("LocalNotificationName_Login", info._message, time);
            }
        }
    }

    /// <summary>
    /// 全局的天空之梯开启时间
    /// </summary>
    /// <returns>是否在天空之梯开启时间内</returns>
    public bool IsSkyLadderOpenTime()
    {
        // Closed whenever the feature's level gate is not met. Otherwise the current time comes
        // from getTimeTag as milliseconds since 1970, and each config string is appended to
        // today's date and parsed with Convert.ToDateTime.
        if (!CheckOpen(WSOpenType.SKY_LADDER, false))
            return false;

        DateTime timeNow = WSTools.DateTimeSince1970AddMilliseconds(getGame().getTimeTag());
        DateTime timeStartNoon = Convert.ToDateTime(timeNow.Year + "-" + timeNow.Month + "-" + timeNow.Day + " " + 
            _config._skyLadderOpenTimeNoon);
        DateTime timeFinishNoon = Convert.ToDateTime(timeNow.Year + "-" + timeNow.Month + "-" + timeNow.Day + " " +
            _config._skyLadderCloseTimeNoon);

        DateTime timeStartNight = Convert.ToDateTime(timeNow.Year + "-" + timeNow.Month + "-" + timeNow.Day + " " +
            _config._skyLadderOpenTimeNight);
        DateTime timeFinishNight = Convert.ToDateTime(timeNow.Year + "-" + timeNow.Month + "-" + timeNow.Day + " " +
            _config._skyLadderCloseTimeNight);

        // Both bounds are exclusive. If the noon strings were 12:00 and 14:00, then 13:00 is open,
        // while exactly 12:00 or 14:00 is not.
        if (timeNow > timeStartNoon && timeNow < timeFinishNoon)
            return true;

        if (timeNow > timeStartNight && timeNow < timeFinishNight)
            return true;

        return false;
    }

    /// <summary>
    /// 切换场景
    /// </summary>
    public static void LoadLevel(string levelName)
    {
        // The resource manager's AutoDestroy runs before the scene change starts.
        PGResouceManage.Instance.AutoDestroy();
        Application.LoadLevel(levelName);
    }

    /// <summary>
    /// 切换场景
    /// </summary>
    public static AsyncOperation LoadLevelAsync(string levelName)
    {
        // Same order as LoadLevel; the caller gets the AsyncOperation to track loading progress.
        PGResouceManage.Instance.AutoDestroy();
        return Application.LoadLevelAsync(levelName);
    }

    /// <summary>
    /// A double-reward window is active while its end time (milliseconds, compared with getTimeTag)
    /// is positive and not yet passed. The &gt;= makes the exact end millisecond still count. Zero
    /// or negative means no event is set.
    /// </summary>
    public bool IsDoubleCommonStage()
    {
        if (_playerInfo == null)
            return false;

        if (_playerInfo._globalSetting == null)
            return false;

        if (_playerInfo._globalSetting._commDoubleEndTime <= 0)
            return false;

        if (_playerInfo._globalSetting._commDoubleEndTime >= getTimeTag())
            return true;

        return false;
    }

    /// <summary>
    /// Same rule as IsDoubleCommonStage, applied to _eliteDoubleEndTime.
    /// </summary>
    public bool IsDoubleEliteStage()
    {
        if (_playerInfo == null)
            return false;

        if (_playerInfo._globalSetting == null)
            return false;

        if (_playerInfo._globalSetting._eliteDoubleEndTime <= 0)
            return false;

        if (_playerInfo._globalSetting._eliteDoubleEndTime >= getTimeTag())
            return true;

        return false;
    }

    /// <summary>
    /// Same rule as IsDoubleCommonStage, applied to _provingDoubleEndTime.
    /// </summary>
    public bool IsDoubleProvingStage()
    {
        if (_playerInfo == null)
            return false;

        if (_playerInfo._globalSetting == null)
            return false;

        if (_playerInfo._globalSetting._provingDoubleEndTime <= 0)
            return false;

        if (_playerInfo._globalSetting._provingDoubleEndTime >= getTimeTag())
            return true;

        return false;
    }
    /// <summary>
    /// Same rule as IsDoubleCommonStage, applied to _heroDoubleEndTime.
    /// </summary>
    public bool IsDoubleHeroStageStage()
    {
        if (_playerInfo == null)
            return false;

        if (_playerInfo._globalSetting == null)
            return false;

        if (_playerInfo._globalSetting._heroDoubleEndTime <= 0)
            return false;

        if (_playerInfo._globalSetting._heroDoubleEndTime >= getTimeTag())
            return true;

        return false;
    }
    /// <summary>
    /// Same rule as IsDoubleCommonStage, applied to _exploreDoubleEndTime.
    /// </summary>
    public bool IsDoubleExploreStage()
    {
        if (_playerInfo == null)
            return false;

        if (_playerInfo._globalSetting == null)
            return false;

        if (_playerInfo._globalSetting._exploreDoubleEndTime <= 0)
            return false;

        if (_playerInfo._globalSetting._exploreDoubleEndTime >= getTimeTag())
            return true;

        return false;
    }
    /// <summary>
    /// Same rule as IsDoubleCommonStage, applied to _tacticsDoubleEndTime.
    /// </summary>
    public bool IsDoubleTacticsInstance()
    {
        if (_playerInfo == null)
            return false;

        if (_playerInfo._globalSetting == null)
            return false;

        if (_playerInfo._globalSetting._tacticsDoubleEndTime <= 0)
            return false;

        if (_playerInfo._globalSetting._tacticsDoubleEndTime >= getTimeTag())
            return true;

        return false;
    }

    /// <summary>
    /// Returns true when the drop result gives nothing, and a null result counts as empty. Any
    /// positive currency field or any non-empty equip, item or officer list returns false at the
    /// first such field. Only the fields tested here are considered.
    /// </summary>
    public bool CheckDropResult(DropResult dropResult)
    {
        if (dropResult == null)
            return true;

        if (dropResult.armyProvision > 0)
            return false;

        if (dropResult.cardSoul > 0)
            return false;

        if (dropResult.contribute > 0)
            return false;

        if (dropResult.dailyStrength > 0)
            return false;

        if (dropResult.diamond > 0)
            return false;

        if (dropResult.equipInfos.Count > 0)
            return false;

        if (dropResult.hammer > 0)
            return false;

        if (dropResult.honor > 0)
            return false;

        if (dropResult.itemInfos.Count > 0)
            return false;

        if (dropResult.ladderStone > 0)
            return false;

        if (dropResult.officerInfos.Count > 0)
            return false;

        if (dropResult.prestige > 0)
            return false;

        if (dropResult.roleExp > 0)
            return false;

        if (dropResult.wraithStone > 0)
            return false;

        return true;
    }

    /// <summary>
    /// Both times are milliseconds since 1970, the same scale as getTimeTag. For example, a
    /// deadline 90,000 ms ahead gives 1 min 30 s. Once the deadline has passed, the TimeSpan is
    /// negative.
    /// </summary>
    public TimeSpan GetLeftTime(long deadline)
    {
        //系统时间的毫秒数
        DateTime dateTimeStrPri = WSTools.DateTimeSince1970AddMilliseconds(getTimeTag());
        DateTime dateTimeStrSuf = WSTools.DateTimeSince1970AddMilliseconds(deadline);

        TimeSpan leftTime = dateTimeStrSuf - dateTimeStrPri;

        return leftTime;
    }

    public static void PlayUpgradeSound(string soundPath)
    {
        // The clip is loaded with the .mp3 extension and played. Its destruction is scheduled
        // after clip.length seconds, so it outlives playback.
        UnityEngine.Object o = PGResouceManage.Instance.InstantiateRes(soundPath, ".mp3", typeof(AudioClip), true);
        AudioClip clip = (AudioClip)o;
        SoundManage.PlaySound(clip);

        PGResouceManage.Instance.DestroyRes(o, clip.length);
    }

    public bool IsSendCenterServer()
    {
        // Only a current battle of type PVP_REAL_TIME routes traffic to the center server; having
        // no battle info means false.
        if (getGame()._battleInfo != null && getGame()._battleInfo._type == BattleType.PVP_REAL_TIME)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 找出配错的掉落
    /// </summary>
    public void CheckDrop()
    {
        // A diagnostic that only logs. For each item whose achieve-way record has _type 2 and
        // _value1 1 (common stages) or 2 (elite stages), every stage id in _value2 must have some
        // drop whose item list contains the item.
        List<WSItemShared> itemList = _wsItemSharedContainer._prototypeList;
        foreach (WSItemShared item in itemList)
        {
            WSAchieveWayInfo info = _wsAchieveWayInfoContainer.GetPrototype(item._achieveWay);
            if (info == null)
            {
                continue;
            }
            if (info._type == 2)
            {
                if (info._value1 == 1 || info._value1 == 2)
                {
                    for (int i = 0; i < info._value2.Length; i++)
                    {
                        WSStageInfo stage = null;
                        if (info._value1 == 1)
                        {
                            stage = _wsCommonStageContainer.GetPrototype(info._value2[i]);
                        }
                        else if (info._value1 == 2)
                        {
                            stage = _wsEliteStageContainer.GetPrototype(info._value2[i]);
                        }
                        if (stage == null)
                        {
                            Debug.LogError("找不到关卡:" + info._id + " " + info._value2[i]);
                            continue;
                        }
                        // find is reset for each stage, so every listed stage is judged on its own
                        // drops.
                        bool find = false;
                        for (int j = 0; j < stage._dropID.Length; j++)
                        {
                            WSDropInfo dropInfo = _wsDropInfoContainer.GetPrototype(stage._dropID[j]);
                            if (dropInfo == null)
                            {
                                Debug.LogError("找不到掉落:" + info._id + " " + stage._dropID[j]);
                                continue;
                            }
                            
                            for (int k = 0; k < dropInfo._dropItemIds.Length; k++)
                            {
                                if (item._uniqueId == dropInfo._dropItemIds[k])
                                {
                                    find = true;
                                    // The break leaves only the inner k loop; the stage's
                                    // remaining drops are still scanned, but find stays true.
                                    break;
                                }
                            }
                        }
                        if (!find)
                        {
                            Debug.LogError("掉落配错了:  途经表id是" + info._id + " " + item._name + " 关卡id是" + stage._id);
                        }
                    }
                }
            }
        }
    }

    #region 玉矿相关操作
    public void SendRequestCheckMineHole(int holeId)
    {
        MineHoleInfoRequest data = new MineHoleInfoRequest();
        data.id = holeId;
        Stream stream = new MemoryStream();
        // The request is serialized with protobuf into a memory stream and rewound. It is then
        // sent as command 27010 with the waiting indicator on, so the indicator closes once a
        // 27010 response arrives.
        Serializer.Serialize<MineHoleInfoRequest>(stream, data);
        stream.Seek(0, SeekOrigin.Begin);
        getGame().Send(27010, stream, true);
    }

    /// <summary>
    /// Called for every received command; only MINE_PLAYER_STATE is handled, and other commands
    /// pass through untouched.
    /// </summary>
    private void DeliverToMineReceiver(int cmd, byte[] data)
    {
        CMD cmd_ = (CMD)cmd;

        switch (cmd_)
        {
            case CMD.MINE_PLAYER_STATE:
                {
                    MinePlayerStateResponse minePlayerSateResponse = Serializer.Deserialize<MinePlayerStateResponse>(BytesToStream(data));
                    DebugPort(CMD.MINE_PLAYER_STATE, minePlayerSateResponse, 1);
                    // The player's mine state and hole id are overwritten directly from the
                    // response.
                    _playerInfo._worldMine._playerState = minePlayerSateResponse.state;
                    _playerInfo._worldMine._playerHoleId = minePlayerSateResponse.holdeId;
                }
                break;
        }
    }
    #endregion

    #region 金字塔相关操作
    public void SendRequestPyramidGetReward(int id)
    {
        PyramidGetRewardRequest data = new PyramidGetRewardRequest();
        data.id = id;
        Stream stream = new MemoryStream();
        Serializer.Serialize<PyramidGetRewardRequest>(stream, data);
        stream.Seek(0, SeekOrigin.Begin);
        // Sent as 31007 with the waiting indicator; the matching response is handled under
        // PYRAMID_GET_REWARD in DeliverToPyramidReceiver.
        getGame().Send(31007, stream, true);
    }

    public void SendPyramidBindStateRequest()
    {
        PyramidBindStateRequest data = new PyramidBindStateRequest();
        Stream stream = new MemoryStream();
        Serializer.Serialize<PyramidBindStateRequest>(stream, data);
        stream.Seek(0, SeekOrigin.Begin);
        // An empty request body; sent as command 31004 with the waiting indicator.
        getGame().Send(31004, stream, true);
    }
    public void SendRequestPyramidParentRewardList()
    {
        PyramidParentRewardListRequest data = new PyramidParentRewardListRequest();
        Stream stream = new MemoryStream();
        Serializer.Serialize<PyramidParentRewardListRequest>(stream, data);
        stream.Seek(0, SeekOrigin.Begin);
        // An empty request body; sent as command 31006 with the waiting indicator.
        getGame().Send(31006, stream, true);
    }
    public void SendRequestPyramidChildList()
    {
        PyramidChildListRequest data = new PyramidChildListRequest();
        Stream stream = new MemoryStream();
        Serializer.Serialize<PyramidChildListRequest>(stream, data);
        stream.Seek(0, SeekOrigin.Begin);
        // An empty request body; sent as command 31005 with the waiting indicator.
        getGame().Send(31005, stream, true);
    }

    /// <summary>
    /// A messageResponse.state of 0 is treated as success. The list responses replace the cached
    /// nodes and rewards wholesale instead of merging them, then sort the rewards with
    /// SortByRewardInfo. A non-zero state leaves the old lists as they were without any message.
    /// </summary>
    private void DeliverToPyramidReceiver(int cmd, byte[] data)
    {
        CMD cmd_ = (CMD)cmd;

        switch (cmd_)
        {
            case CMD.PYRAMID_PARENT_REWARD_LIST:
                {
                    PyramidParentRewardListResponse response = Serializer.Deserialize<PyramidParentRewardListResponse>(BytesToStream(data));
                    DebugPort(CMD.PYRAMID_PARENT_REWARD_LIST, response, 1);

                    if (response.messageResponse.state == 0)
                    {
                        _playerInfo._pyramid._rewards.Clear();
                        // GetRange(0, Count) copies the whole response list, so the cached list
                        // does not share its instance with the response.
                        _playerInfo._pyramid._rewards.AddRange(response.rewards.GetRange(0, response.rewards.Count));
                        _playerInfo._pyramid._rewards.Sort(SortByRewardInfo);
                    }
                }
                break;
            case CMD.PYRAMID_CHILD_LIST:
                {
                    PyramidChildListResponse response = Serializer.Deserialize<PyramidChildListResponse>(BytesToStream(data));
                    DebugPort(CMD.PYRAMID_CHILD_LIST, response, 1);

                    if (response.messageResponse.state == 0)
                    {
                        _playerInfo._pyramid._nodes.Clear();
                        _playerInfo._pyramid._nodes.AddRange(response.childs.GetRange(0, response.childs.Count));

                        _playerInfo._pyramid._rewards.Clear();
                        _playerInfo._pyramid._rewards.AddRange(response.rewards.GetRange(0, response.rewards.Count));
                        _playerInfo._pyramid._rewards.Sort(SortByRewardInfo);
                    }
                }
                break;
            case CMD.PYRAMID_GET_REWARD:
                {
                    PyramidGetRewardResponse response = Serializer.Deserialize<PyramidGetRewardResponse>(BytesToStream(data));
                    DebugPort(CMD.PYRAMID_GET_REWARD, response, 1);

                    if (response.messageResponse.state == 0)
                    {
                        // The drop is applied to the player's inventory before the reward counter
                        // is touched.
                        _playerInfo.UpdateItemsByDropresult(response.dropResult, true);

                        // Bumps useCount locally on the first reward with the matching id, so the
                        // cached list reflects the claim without another list request.
                        foreach (RewardInfo r in _playerInfo._pyramid._rewards)
                        {
                            if (r.id == response.id)
                            {
                                r.useCount++;
                                break;
                            }
                        }

                        ShowAwardUI(Language.Get("推荐奖励"), response.dropResult, null);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
        }
    }
    #endregion

    #region socket

    public SocketConnectStatus SocketConnect { get { return _socketConnect; } }

    /// <summary>
    /// A socket is created only when none exists. If one is already present, the status is simply
    /// set to success and the given address is ignored. Tag 0 marks this as the main socket, which
    /// is how OnSocketStatus tells it apart from the center server socket (tag 1).
    /// </summary>
    public void CreateSocket(string ipAddress, int port)
    {
        
        if (_socket == null)
        {
            _socketConnect = SocketConnectStatus.SOCKET_CONNECT_ING;
            // a new connection: its first status is reported even when it equals the last one (fail after fail on reconnect)
            _socketStatus = _nextSocketStatus = SocketStatus.SOCKET_STATUS_NULL;
            _socket = new SocketClass(this,0);
            _socket.SocketConnection(ipAddress, port);
            _curIpAddress = ipAddress;
            _curPort = port;
        }
        else
        {
            _socketConnect = SocketConnectStatus.SOCKET_CONNECT_SUCCESS;
        }
    }

    /// <summary>
    /// Clearing the field lets the next CreateSocket build a fresh socket. _socketConnect is left
    /// unchanged here.
    /// </summary>
    public void DisconnectSocket()
    {
        PGLogReport.Instance.Log("Game_Port disconnect socket");
        if (_socket != null)
        {
            _socket.SocketDisconnection();
            _socket = null;
        }
    }

    /// <summary>
    /// Multicast add: subscribing the same handler twice makes it run twice per event, and each
    /// remove takes off one subscription.
    /// </summary>
    public void AddReceiveDelegate(OnReceiveDelegate OnReceiveEvent)
    {
        _OnReceiveEvent += OnReceiveEvent;
    }

    public void RemoveReceiveDelegate(OnReceiveDelegate OnReceiveEvent)
    {
        _OnReceiveEvent -= OnReceiveEvent;
    }

    public static Stream BytesToStream(byte[] bytes)
    {
        // The stream wraps the given array instead of copying it.
        Stream stream = new MemoryStream(bytes);
        return stream;
    }

    /// <summary>
    /// Reads Length bytes from the current position, so the stream must already be at its start;
    /// Send and SendCenterServer seek to 0 first. The stream is rewound afterwards so it can be
    /// read again.
    /// </summary>
    public static byte[] StreamToBytes(Stream stream)
    {
        byte[] bytes = new byte[stream.Length];
        stream.Read(bytes, 0, bytes.Length);

        // 设置当前流的位置为流的开始 
        stream.Seek(0, SeekOrigin.Begin);
        return bytes;
    }

    public static string ObjectToXml(object obj)
    {
        XmlSerializer serializer = new XmlSerializer(obj.GetType());
        MemoryStream ms = new MemoryStream();
        serializer.Serialize(ms, obj);
        byte[] bytes = ms.ToArray();

        // The serialized bytes are decoded as UTF-8 into one string.
        string xml = new StreamReader(new MemoryStream(bytes), System.Text.Encoding.UTF8).ReadToEnd();

        return xml;
    }

    public void Send(CMD cmd, Stream stream, bool doWaiting = false)
    {
        Send((int)cmd, stream, doWaiting);
    }

    public void Send(int cmd, Stream stream, bool doWaiting=false)
    {
        // With no socket, the message is dropped silently and no waiting entry is added.
        if (_socket != null)
        {
            stream.Seek(0, SeekOrigin.Begin);
            _socket.Send(cmd, StreamToBytes(stream));

            // The waiting entry uses the request's command number, so it is cleared only by a
            // response that carries the same number (see OnReceiveEvent).
            if (doWaiting)
            {
                getGame()._cmdWaitingList.Add(cmd);
                WSWaiting.Instance.Init(string.Empty);
            }
        }
    }

    public void UpdateEventQueue()
    {
        Queue events = null;

        // The queue is copied and cleared under the lock, so dispatch runs outside it and the
        // socket side can keep enqueuing. Events that arrive during dispatch wait for the next
        // call.
        lock (_queuedEventsLocker)
        {
            events = _queuedEvents.Clone() as Queue;
            _queuedEvents.Clear();
        }

        while (events.Count > 0)
        {
            UJNetEvent evt = events.Dequeue() as UJNetEvent;
            DispatchEvent(evt);
        }

        // The status is applied after the queued messages, so data received before a disconnect is
        // dispatched before the disconnect is handled.
        UpdateSocketStatus();
    }

    private void DispatchEvent(UJNetEvent evt)
    {
        // The built-in handler runs before any subscribers added with AddReceiveDelegate.
        OnReceiveEvent(evt._cmd, evt._ujObject);
        if (_OnReceiveEvent != null)
        {
            _OnReceiveEvent(evt._cmd, evt._ujObject);
        }
    }

    internal void AddEvent(UJNetEvent evt)
    {
        // Uses the same lock as UpdateEventQueue; this is the only place events enter the queue.
        lock (_queuedEventsLocker)
        {
            _queuedEvents.Enqueue(evt);
        }
    }

    public void OnSocketReceive(int cmd, byte[] data)
    {
        // Nothing is handled here; the message waits for the next UpdateEventQueue.
        AddEvent(new UJNetEvent(cmd, data));
    }

    public void OnSocketStatus(int tag, SocketStatus state)
    {
        // Tag 1 is the center server socket, whose status is handled immediately. Failure and
        // disconnection clear the field so CreateSocketCenterServer can build a new one, and
        // success sends the center login.
        if (tag == 1)
        {
            switch (state)
            {
                case SocketStatus.SOCKET_STATUS_CONNECT_FAIL:
                    WSMessageDlg.DoModal(Language.Get("连接服务器失败"), true);
                    _socketCenterServer = null;
                    break;
                case SocketStatus.SOCKET_STATUS_DISCONNECTION:
                    _socketCenterServer = null;
                    break;

                case SocketStatus.SOCKET_STATUS_CONNECT_SUCCESS:
                    {
                        getGame().SendCenterServerLogin();
                    }
                    break;
            }
        }
        else
        {
            // Main socket states are only recorded here. Several changes before the next
            // UpdateSocketStatus collapse to the last one.
            _nextSocketStatus = state;
        }
    }
   
    public int ReConnectionCount { get { return _reConnectionCount; } }

    /// <summary>
    /// Acts only when the recorded status differs from the last one applied. Success resets the
    /// reconnect counter. Failure drops the socket and offers a reconnect (box 30). A disconnection
    /// is handled only if the socket was connected, so one that arrives while connecting or after a
    /// failure shows nothing.
    /// </summary>
    private void UpdateSocketStatus()
    {
        if (_nextSocketStatus == _socketStatus)
            return;

        _socketStatus = _nextSocketStatus;
        PGLogReport.Instance.Log("socket status : " + _socketStatus);
        switch (_socketStatus)
        {
            case SocketStatus.SOCKET_STATUS_CONNECT_SUCCESS:
                ResetReConnectionCount();
                _socketConnect = SocketConnectStatus.SOCKET_CONNECT_SUCCESS;
                break;
            case SocketStatus.SOCKET_STATUS_CONNECT_FAIL:
                _socketConnect = SocketConnectStatus.SOCKET_CONNECT_FAIL;
                PGLogReport.Instance.Log("UpdateSocketStatus SOCKET_STATUS_CONNECT_FAIL");
                DisconnectSocket();
                WSMessageBox.DoModal(ButtonMessage, 30, Language.Get("提示"), Language.Get("网络连接失败"), Language.Get("重连"), null, false);
                break;
            case SocketStatus.SOCKET_STATUS_DISCONNECTION:
                if (_socketConnect == SocketConnectStatus.SOCKET_CONNECT_SUCCESS)
                {
                    _socketConnect = SocketConnectStatus.SOCKET_CONNECT_FAIL;
                    // nothing said why (not kicked, not closed by the client): the server dropped the connection
                    if (_disConectType == DisConnectType.Unknown)
                    {
                        _disConectType = DisConnectType.BeDisconnect;
                    }
                    // A kick offers only closing (box 10, which logs out). A server drop offers a
                    // reconnect (box 20). A self-initiated disconnect shows no box.
                    if (_disConectType == DisConnectType.BeKick)
                    {
                        WSMessageBox.DoModal(ButtonMessage, 10, Language.Get("提示"), Language.Get("网络已断开,请重新连接"), Language.Get("关闭"), null, false); 
                    }
                    else if (_disConectType == DisConnectType.BeDisconnect)
                    {
                        WSMessageBox.DoModal(ButtonMessage, 20, Language.Get("提示"), Language.Get("网络已断开,请重新连接"), Language.Get("重连"), null, false); 
                    }
                    else if (_disConectType == DisConnectType.Self)
                    {

                    }
                    // The reason is consumed so that a later disconnection starts again from
                    // Unknown.
                    _disConectType = DisConnectType.Unknown;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// userData identifies which box was answered and the button index is ignored. Boxes 10 and 50
    /// log out, 20 and 30 reconnect, and any other value does nothing.
    /// </summary>
    private void ButtonMessage(int userData, int btnIndex)
    {
        if (userData == 10)
        {
            Logout();
        }
        else if (userData == 20)
        {
            ReConnection();
        }
        else if (userData == 30)
        {
            ReConnection();
        }
        else if (userData == 50)
        {
            Logout();
        }
    }

    public void Logout()
    {
        PGLogReport.Instance.Log("Game_Port Logout");
        DisconnectSocket();
        Reset();
        // UI nodes are cleared unless the current scene is serverChoose, then the login flow
        // restarts in logout mode.
        if (Application.loadedLevelName.CompareTo("serverChoose") != 0)
        {
            UIRootManage.Instance.CleanNode();
        }
        LoginController.Instance.Init(LoginController.LoginType.Login_type_Logout, null);
    }
    public void ResetReConnectionCount()
    {
        _reConnectionCount = 0;
    }

    private void ReConnection()
    {
        // The counter goes up on each attempt and returns to 0 only after a successful connect
        // status. If ReConnectionMax were 3, three attempts would run and the fourth call would
        // show box 50, which leads to logout.
        if (_reConnectionCount >= ReConnectionMax)
        {
            WSMessageBox.DoModal(ButtonMessage, 50, Language.Get("提示"), Language.Get("请返回登陆界面!"), Language.Get("确定"), null, false);
            return;
        }
        PGLogReport.Instance.Log("Game_Port ReConnection");
        _reConnectionCount++;
        DisconnectSocket();
        ResetReConnection();
        if (Application.loadedLevelName.CompareTo("serverChoose") != 0)
        {
            UIRootManage.Instance.CleanNode();
        }
        LoginController.Instance.Init(LoginController.LoginType.Login_type_reconnection, null);
    }

    public void SetDisconectType(DisConnectType type)
    {
        // A reason is stored only while connected, so one set during connecting or after a failure
        // is dropped.
        if (_socketConnect == SocketConnectStatus.SOCKET_CONNECT_SUCCESS)
        {
            _disConectType = type;
        }
    }

    public void CreateSocketCenterServer()
    {
        // At most one center server socket exists at a time; its address and port come from
        // LoginController.
        if (_socketCenterServer == null)
        {
            _socketCenterServer = new SocketClass(this, 1);
            _socketCenterServer.SocketConnection(LoginController.Instance._centerServerIp,
                LoginController.Instance._centerServerPort);
        }
    }

    public void DisconnetSocketCenterServer()
    {
        if (_socketCenterServer != null)
        {
            _socketCenterServer.SocketDisconnection();
            // Clearing the field lets CreateSocketCenterServer connect again later.
            _socketCenterServer = null;
        }
    }

    public void SendCenterServer(CMD cmd, Stream stream, bool doWaiting = false)
    {
        SendCenterServer((int)cmd, stream, doWaiting);
    }

    public void SendCenterServer(int cmd, Stream stream, bool doWaiting = false)
    {
        // Same as Send but on the center server socket, sharing the same waiting list and
        // indicator.
        if (_socketCenterServer != null)
        {
            stream.Seek(0, SeekOrigin.Begin);
            _socketCenterServer.Send(cmd, StreamToBytes(stream));

            if (doWaiting)
            {
                getGame()._cmdWaitingList.Add(cmd);
                WSWaiting.Instance.Init(string.Empty);
            }
        }
    }

#endregion

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        try
        {
            if (getGame()._cmdWaitingList.Count > 0)
            {
                // Only one waiting entry is removed per response, so two waits on the same command
                // need two responses. The break right after Remove keeps the foreach from resuming
                // over a modified list, which would throw.
                foreach(int c in getGame()._cmdWaitingList)
                {
                    if (c == cmd)
                    {
                        getGame()._cmdWaitingList.Remove(c);
                        break;
                    }
                }

                if (getGame()._cmdWaitingList.Count == 0)
                {
                    WSWaiting.Instance.Close();
                }
            }
            // Every command goes to all three receivers, and each ignores commands it has no case
            // for.
            DeliverToDefaultReceiver(cmd, data);
            DeliverToMineReceiver(cmd, data);
            DeliverToPyramidReceiver(cmd, data);
        }
        catch (Exception e)
        {
            Debuger.Log("Game Exception:" + e);
        }
    }
}
