/*
 * Takes each message the server sends to this client, decodes it and writes its result into the
 * shared player model. That model is mainly the PlayerInfo in _playerInfo, plus the static-data
 * containers held on Game. DeliverToDefaultReceiver casts the numeric command to CMD and picks a
 * case. Each case deserializes the bytes with protobuf-net into its own response type, logs it
 * through DebugPort in most cases, and then copies fields into PlayerInfo sub-objects. Most
 * replies carry messageResponse.state, where 0 means success; any other value either opens a modal
 * with the server's text, is logged, or is dropped. Some cases send follow-up requests whose
 * replies arrive back here, so the handlers feed each other.
 */
using UnityEngine;
using System.Collections.Generic;
using ixteTro;
using ProtoBuf;
using System.Linq;
using System;


/// <summary>
/// 处理服务器推送单信息处理
/// </summary>
public partial class Game : SocketClassListener
{
    /// <summary>
    /// Single entry for a pushed or replied command, given as its raw integer id and protobuf
    /// payload. The switch has no default, so a command without a case here does nothing at all.
    /// Each case owns its own decoding, so the payload format is chosen only by which CMD value
    /// arrives, never by inspecting the bytes.
    /// </summary>
    private void DeliverToDefaultReceiver(int cmd, byte[] data)
    {
        // The cases that declare variables without braces (CMD_BUY_STRENGTH, CMD_HEART_BEAT,
        // GLOBAL_SETTING) give them distinct names because every switch section shares one scope
        // in C#. The braced cases each get their own block, which is why they can all reuse the
        // name resp.
        switch ((CMD)cmd)
        {
            #region 军团
            // Leaving the society: on success the local society data is wiped with CleanData, so
            // screens reading _societyInfo no longer see the old membership; on failure nothing
            // local changes and only the server's message is shown.
            case CMD.SOCIETY_QUIT:
                {
                    SociatyExistResponse resp = Serializer.Deserialize<SociatyExistResponse>(BytesToStream(data));
                    DebugPort(CMD.SOCIETY_QUIT, resp);
                    // The success test used across this method: a messageResponse.state of 0 is
                    // success, and any other value takes the else branch with the server-provided
                    // msg.
                    if (resp.messageResponse.state == 0)
                    {
                        _playerInfo._societyInfo.CleanData();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            // An invite changes no local state on either outcome; success only shows a translated
            // confirmation from Tools.Language, and failure shows the server's text.
            case CMD.SOCIETY_INVITE:
                {
                    SociatyInviteResponse resp = Serializer.Deserialize<SociatyInviteResponse>(BytesToStream(data));
                    DebugPort(CMD.SOCIETY_INVITE, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        WSMessageDlg.DoModal(Tools.Language.Get("已发送邀请"));
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.SOCIETY_MINE_COLLECT:
                {
                    SociatyMineCollectResponse resp = Serializer.Deserialize<SociatyMineCollectResponse>(BytesToStream(data));
                    DebugPort(CMD.SOCIETY_MINE_COLLECT, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The reply holds one mine cell. It is matched to the local cell list by
                        // dataId, and a dataId with no local cell is skipped without any message.
                        PGSocietyMineInfo s_mineInfo = _playerInfo._societyInfo._mineInfo;
                        PGSocietyMineCellInfo s_info = s_mineInfo.FindCell(resp.mineInfo.dataId);
                        if (s_info != null)
                        {
                            // The five copied fields fully overwrite the cell, so a collect reply
                            // also carries the cell's open state, level and assigned general, not
                            // just the collect flag. The server's collectTime becomes the local
                            // _collectBeginTime.
                            s_info._isOpen = resp.mineInfo.isOpen;
                            s_info._level = resp.mineInfo.level;
                            s_info._isCollect = resp.mineInfo.isCollect;
                            s_info._collectBeginTime = resp.mineInfo.collectTime;
                            s_info._generalDataId = resp.mineInfo.generalId;
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            // Full mine refresh, as opposed to the single-cell update of SOCIETY_MINE_COLLECT
            // above, which updates through the same FindCell path.
            case CMD.SOCIETY_MINE_INIT:
                {
                    SociatyMineInitResponse resp = Serializer.Deserialize<SociatyMineInitResponse>(BytesToStream(data));
                    DebugPort(CMD.SOCIETY_MINE_INIT, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        PGSocietyMineInfo s_mineInfo = _playerInfo._societyInfo._mineInfo;
                        // InitData runs before the loop. A cell the server leaves out of mineInfos
                        // therefore keeps whatever InitData gives it, not values from an earlier
                        // reply.
                        s_mineInfo.InitData();
                        foreach (SociatyMineInfo info in resp.mineInfos)
                        {
                            // Each server entry is matched by dataId. Entries whose dataId has no
                            // local cell are dropped, so the server cannot add new cells through
                            // this reply.
                            PGSocietyMineCellInfo s_info = s_mineInfo.FindCell(info.dataId);
                            if (s_info != null)
                            {
                                s_info._isOpen = info.isOpen;
                                s_info._level = info.level;
                                s_info._isCollect = info.isCollect;
                                s_info._collectBeginTime = info.collectTime;
                                s_info._generalDataId = info.generalId;
                            }
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.SOCIETY_SHOP_BUY:
                {
                    SociatyShopBuyResponse resp = Serializer.Deserialize<SociatyShopBuyResponse>(BytesToStream(data));
                    DebugPort(CMD.SOCIETY_SHOP_BUY, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // Order on a successful purchase: the drop is applied to the inventory
                        // first, then the award window shows the same dropResult, and only then is
                        // the shop's per-item purchase state updated with the item id and bought
                        // count.
                        _playerInfo.UpdateItemsByDropresult(resp.dropResult, true);
                        getGame().ShowAwardUI(Tools.Language.Get("购买成功"), resp.dropResult);
                        PGSocietyShopInfo s_info = _playerInfo._societyInfo._shopInfo;
                        // UpdateAfterBuy receives the item id and count as the server reports
                        // them, not the values the client asked for.
                        s_info.UpdateAfterBuy(resp.itemId, resp.buyCount);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.SOCIETY_SHOP_INIT:
                {
                    SociatyShopInitResponse resp = Serializer.Deserialize<SociatyShopInitResponse>(BytesToStream(data));
                    DebugPort(CMD.SOCIETY_SHOP_INIT, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // Shop init replaces contribution totals and both lists wholesale. The
                        // lists held afterwards are the response's own list objects, not copies.
                        PGSocietyShopInfo s_info = _playerInfo._societyInfo._shopInfo;
                        s_info._myContribute = resp.myContribute;
                        s_info._societyContribute = resp.sociatyContribute;
                        s_info._sellList = resp.shopItems;
                        s_info._openImportList = resp.openImportIds;
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            // This case decodes a SociatyChangeLeaderResponse. On success the named member gets
            // job R5 and the local player gets R1, which hands the R5 job from self to that
            // member.
            case CMD.SOCIETY_UPGRADE_MEMBER:
                {
                    SociatyChangeLeaderResponse resp = Serializer.Deserialize<SociatyChangeLeaderResponse>(BytesToStream(data));
                    DebugPort(CMD.SOCIETY_UPGRADE_MEMBER, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        PGSocietyBaseInfo s_info = _playerInfo._societyInfo._baseInfo;
                        if (s_info != null)
                        {
                            // Both lookups are null-checked separately. If the target is missing,
                            // the self demotion still happens, and the reverse is also true.
                            var info = s_info.FindMember(resp.roleId);
                            if (info != null)
                            {
                                info.sociatyJob = SociatyJob.R5;
                            }
                            var self_info = s_info.FindMember(_playerInfo._roleId);
                            if (self_info != null)
                            {
                                self_info.sociatyJob = SociatyJob.R1;
                            }
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            // Replacing the leader: the player pays diamonds and takes the R5 job from whoever
            // holds it.
            case CMD.SOCIETY_KICK_LEADER:
                {
                    SociatyReplaceResponse resp = Serializer.Deserialize<SociatyReplaceResponse>(BytesToStream(data));
                    DebugPort(CMD.SOCIETY_KICK_LEADER, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The diamond cost is taken from local config
                        // (_societyReplaceLeaderDiamond), not from the reply. For example, with a
                        // config cost of 500 and 1200 diamonds held, the local count becomes 700
                        // until the next money sync overwrites it.
                        _playerInfo._diamond -= _config._societyReplaceLeaderDiamond;
                        PGSocietyBaseInfo s_info = _playerInfo._societyInfo._baseInfo;
                        if (s_info != null)
                        {
                            // Every current R5 holder is demoted to R1 before the local player is
                            // promoted. If the promotion ran first, the loop would also demote the
                            // player, because the player would then be in the R5 list.
                            var mList = s_info.GetMemberList(SociatyJob.R5);
                            foreach (var info in mList)
                            {
                                info.sociatyJob = SociatyJob.R1;
                            }
                            var self_info = s_info.FindMember(_playerInfo._roleId);
                            if (self_info != null)
                            {
                                self_info.sociatyJob = SociatyJob.R5;
                            }
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.SOCIETY_REMOVE_MEMBER:
                {
                    SociatyKickResponse resp = Serializer.Deserialize<SociatyKickResponse>(BytesToStream(data));
                    DebugPort(CMD.SOCIETY_REMOVE_MEMBER, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        PGSocietyBaseInfo s_info = _playerInfo._societyInfo._baseInfo;
                        if (s_info != null)
                        {
                            // The member is removed by the reference FindMember returns, so the
                            // removal needs the same object that sits in _memberList, which
                            // SOCIETY_CHECK fills straight from the server's list.
                            var info = s_info.FindMember(resp.roleId);
                            s_info._memberList.Remove(info);
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            // Sets one member's job to whatever resp.job carries. Unlike the two leader cases
            // above, no other member is touched.
            case CMD.SOCIETY_CHANGE_JOB:
                {
                    SociatyChangeJobResponse resp = Serializer.Deserialize<SociatyChangeJobResponse>(BytesToStream(data));
                    DebugPort(CMD.SOCIETY_CHANGE_JOB, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        PGSocietyBaseInfo s_info = _playerInfo._societyInfo._baseInfo;
                        if (s_info != null)
                        {
                            var info = s_info.FindMember(resp.roleId);
                            if (info != null)
                            {
                                info.sociatyJob = resp.job;
                            }
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.SOCIETY_TECH_CONTRIBUTE_DO:
                {
                    SociatyContributeDoResponse resp = Serializer.Deserialize<SociatyContributeDoResponse>(BytesToStream(data));
                    DebugPort(CMD.SOCIETY_TECH_CONTRIBUTE_DO, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // Both costs reported by the server are subtracted from the local
                        // balances. costGold is taken from _cardSoul, so that field is the one
                        // debited for gold.
                        _playerInfo._diamond -= resp.costDiamond;
                        _playerInfo._cardSoul -= resp.costGold;
                        PGSocietyTechInfo s_info = _playerInfo._societyInfo._techInfo;
                        // The type picks which local list is searched for techId. A type that is
                        // neither Normal nor War updates no tech entry, yet the costs above and
                        // the contribution below are still applied.
                        if (resp.type == SociatyTechType.SociatyTechNormal)
                        {
                            var info = s_info.FindNormal(resp.techId);
                            if (info != null)
                            {
                                info._level = resp.level;
                                info._curExp = resp.curExp;
                            }
                        }
                        else if (resp.type == SociatyTechType.SociatyTechWar)
                        {
                            var info = s_info.FindWar(resp.techId);
                            if (info != null)
                            {
                                info._level = resp.level;
                                info._curExp = resp.curExp;
                            }
                        }

                        PGSocietyShopInfo s_shop_info = _playerInfo._societyInfo._shopInfo;
                        // The contribution earned (resp.myScroe) is added to the shop's personal
                        // contribution, which is the balance SOCIETY_SHOP_INIT sets. For example,
                        // 200 held plus 30 earned gives 230.
                        s_shop_info._myContribute += resp.myScroe;
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.SOCIETY_TECH_CHECK:
                {
                    SociatyTechCheckResponse resp = Serializer.Deserialize<SociatyTechCheckResponse>(BytesToStream(data));
                    DebugPort(CMD.SOCIETY_TECH_CHECK, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        PGSocietyTechInfo s_info = _playerInfo._societyInfo._techInfo;
                        // Both tech lists are cleared and rebuilt from the reply. Each server
                        // entry is wrapped in a new local object through its Init, so entries
                        // present before this reply and absent from it disappear.
                        s_info._normalList.Clear();
                        s_info._warList.Clear();
                        foreach (SociatyTechInfo info in resp.normalInfos)
                        {
                            PGSocietyTechNormalInfo n_info = new PGSocietyTechNormalInfo();
                            n_info.Init(info);
                            s_info._normalList.Add(n_info);
                        }
                        foreach (SociatyTechInfo info in resp.warInfos)
                        {
                            PGSocietyTechWarInfo n_info = new PGSocietyTechWarInfo();
                            n_info.Init(info);
                            s_info._warList.Add(n_info);
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.SOCIETY_CHECK:
                {
                    // Full society snapshot. Each base-info field is overwritten, and _memberList
                    // becomes the reply's member list, which FindMember and GetMemberList in the
                    // member-management cases then search.
                    SociatyInitResponse resp = Serializer.Deserialize<SociatyInitResponse>(BytesToStream(data));
                    DebugPort(CMD.SOCIETY_CHECK, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        PGSocietyBaseInfo s_info = _playerInfo._societyInfo._baseInfo;
                        s_info._id = resp.id;
                        // The icon goes through SetIcon rather than a plain field write, unlike
                        // the other fields assigned here.
                        s_info.SetIcon(resp.iconId);
                        s_info._joinLimitLevel = resp.limitLevel;
                        s_info._joinLimitType = resp.sociatyJoinLimit;
                        s_info._maxCount = resp.maxCount;
                        s_info._memberList = resp.members;
                        s_info._name = resp.name;
                        s_info._notice = resp.notice;
                        s_info._rank = resp.rank;
                        s_info._totalPower = resp.totalPower;
                        s_info._jobNames = resp.jobNames;
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            #endregion

            #region 玉石


            case CMD.JADE_ROB_CD_RESET:
                {
                    JadeRobCdResetResponse resp = Serializer.Deserialize<JadeRobCdResetResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_ROB_CD_RESET, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        PGJadeInfo s_info = getGame()._playerInfo._jadeInfo;
                        // A paid cooldown reset stores -1 in _robCdTime. A failed rob in
                        // JADE_TABLE_ROB_RESULT writes the server's robCdTime into the same field,
                        // and JADE_INIT loads it from the init reply.
                        s_info._robCdTime = -1;
                        // The diamond cost comes from the reply's costDiamond, so the local
                        // balance follows the server's price.
                        getGame()._playerInfo._diamond -= resp.costDiamond;
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, false);
                    }
                }
                break;
            case CMD.JADE_ROB_COUNT_BUY:
                {
                    JadeRobCountBuyResponse resp = Serializer.Deserialize<JadeRobCountBuyResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_ROB_COUNT_BUY, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        PGJadeInfo s_info = _playerInfo._jadeInfo;
                        // One bought rob adds one to both the remaining count and the bought
                        // count, while the diamond cost comes from the reply. For example, 0 left
                        // and 2 bought become 1 left and 3 bought.
                        s_info._leftRobCount += 1;
                        s_info._buyRobCount += 1;
                        _playerInfo._diamond -= resp.costDiamond;
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            // Record pushes have no state check. Each pushed record is passed to AddRecord, and
            // any placement is left to that method.
            case CMD.JADE_PUSH_RECORD:
                {
                    JadeRecordPushResponse resp = Serializer.Deserialize<JadeRecordPushResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_PUSH_RECORD, resp);
                    PGJadeInfo s_info = getGame()._playerInfo._jadeInfo;
                    s_info.AddRecord(resp.recordInfo);
                }
                break;
            case CMD.JADE_TABLE_PLAYER_SIT:
                {
                    JadeTablePlayerSitResponse resp = Serializer.Deserialize<JadeTablePlayerSitResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_TABLE_PLAYER_SIT, resp);

                    // GetTable searches only the tables this client holds. A push for a table that
                    // is not loaded, for example one on another lobby page, is ignored.
                    PGJadeInfo s_info = getGame()._playerInfo._jadeInfo;
                    PGJadeTableInfo table = s_info.GetTable(resp.tableId);
                    if (table != null)
                    {
                        // The seat type decides which side receives the pushed player. For any
                        // other seat type neither side changes, but the material check and kick
                        // timer below still run.
                        if (resp.seatType == JadeTableSeatType.Yu)
                        {
                            table._playerYu = resp.player;
                        }
                        else if (resp.seatType == JadeTableSeatType.Xi)
                        {
                            table._playerXi = resp.player;
                        }
                        // CheckUseMaterial runs after the seat is filled, and SetKickTime restarts
                        // the table's kick timer on every new sitter.
                        table.CheckUseMaterial(resp.seatType);
                        table.SetKickTime();
                    }
                }
                break;
            case CMD.JADE_TABLE_PLAYER_READY:
                {
                    JadeTablePlayerReadyResponse resp = Serializer.Deserialize<JadeTablePlayerReadyResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_TABLE_PLAYER_READY, resp);

                    PGJadeInfo s_info = getGame()._playerInfo._jadeInfo;
                    PGJadeTableInfo table = s_info.GetTable(resp.tableId);
                    if (table != null)
                    {
                        // Ready is set only when the named seat is occupied locally. A push for an
                        // empty seat does nothing, so a ready flag cannot be created on a null
                        // player.
                        if (resp.seatType == JadeTableSeatType.Yu && table._playerYu != null)
                        {
                            table._playerYu.isReady = true;
                        }
                        else if (resp.seatType == JadeTableSeatType.Xi && table._playerXi != null)
                        {
                            table._playerXi.isReady = true;
                        }
                    }
                }
                break;
            case CMD.JADE_TABLE_PLAYER_LEAVE:
                {
                    JadeTablePlayerLeaveResponse resp = Serializer.Deserialize<JadeTablePlayerLeaveResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_TABLE_PLAYER_LEAVE, resp);

                    PGJadeInfo s_info = getGame()._playerInfo._jadeInfo;
                    PGJadeTableInfo table = s_info.GetTable(resp.tableId);
                    if (table != null)
                    {
                        // CheckBackMaterial is called while the seat still holds the leaving
                        // player; the seat is cleared only after it. The kick case below follows
                        // the same order.
                        table.CheckBackMaterial(resp.seatType);
                        if (resp.seatType == JadeTableSeatType.Yu)
                        {
                            table._playerYu = null;
                        }
                        else if (resp.seatType == JadeTableSeatType.Xi)
                        {
                            table._playerXi = null;
                        }
                    }
                }
                break;
            case CMD.JADE_TABLE_PLAYER_CANCEL_READY:
                {
                    JadeTablePlayerCancelReadyResponse resp = Serializer.Deserialize<JadeTablePlayerCancelReadyResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_TABLE_PLAYER_CANCEL_READY, resp);

                    PGJadeInfo s_info = getGame()._playerInfo._jadeInfo;
                    PGJadeTableInfo table = s_info.GetTable(resp.tableId);
                    if (table != null)
                    {
                        // Mirror of JADE_TABLE_PLAYER_READY: clears the ready flag only on an
                        // occupied seat of the given type.
                        if (resp.seatType == JadeTableSeatType.Yu && table._playerYu != null)
                        {
                            table._playerYu.isReady = false;
                        }
                        else if (resp.seatType == JadeTableSeatType.Xi && table._playerXi != null)
                        {
                            table._playerXi.isReady = false;
                        }
                    }
                }
                break;
            case CMD.JADE_TABLE_START:
                {
                    JadeTableStartResponse resp = Serializer.Deserialize<JadeTableStartResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_TABLE_START, resp);

                    PGJadeInfo s_info = getGame()._playerInfo._jadeInfo;
                    PGJadeTableInfo table = s_info.GetTable(resp.tableId);
                    if (table != null)
                    {
                        // Marks the table as composing and stores the server's finish time. The
                        // two fields are set back to false and -1 in JADE_TABLE_BE_ROB, and
                        // _isInCompose is also cleared by the compose-result pushes.
                        table._isInCompose = true;
                        table._composeFinishTime = resp.finishTime;
                    }
                }
                break;
            case CMD.JADE_TABLE_KICK:
                {
                    JadeTableKickResponse resp = Serializer.Deserialize<JadeTableKickResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_TABLE_KICK, resp);

                    PGJadeInfo s_info = getGame()._playerInfo._jadeInfo;
                    PGJadeTableInfo table = s_info.GetTable(resp.tableId);
                    if (table != null)
                    {
                        // A kick is handled exactly like a voluntary leave: material is returned
                        // for the seat, then the seat is emptied.
                        table.CheckBackMaterial(resp.seatType);
                        if (resp.seatType == JadeTableSeatType.Yu)
                        {
                            table._playerYu = null;
                        }
                        else if (resp.seatType == JadeTableSeatType.Xi)
                        {
                            table._playerXi = null;
                        }
                    }
                }
                break;
            case CMD.JADE_TABLE_BE_ROB_SEAT:
                {
                    JadeTableBeRobSeatResponse resp = Serializer.Deserialize<JadeTableBeRobSeatResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_TABLE_BE_ROB_SEAT, resp);

                    PGJadeInfo s_info = getGame()._playerInfo._jadeInfo;
                    PGJadeTableInfo table = s_info.GetTable(resp.tableId);
                    if (table != null)
                    {
                        // A seat taken over by another player takes three steps. CheckBackMaterial
                        // runs while the old occupant is still seated, the new player is written
                        // in, CheckUseMaterial runs for the same seat, and the kick timer
                        // restarts.
                        table.CheckBackMaterial(resp.seatType);
                        if (resp.seatType == JadeTableSeatType.Yu)
                        {
                            table._playerYu = resp.player;
                        }
                        else if (resp.seatType == JadeTableSeatType.Xi)
                        {
                            table._playerXi = resp.player;
                        }
                        table.CheckUseMaterial(resp.seatType);
                        table.SetKickTime();
                    }
                }
                break;
            case CMD.JADE_TABLE_BE_ROB:
                {
                    JadeTableBeRobResponse resp = Serializer.Deserialize<JadeTableBeRobResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_TABLE_BE_ROB, resp);

                    PGJadeInfo s_info = getGame()._playerInfo._jadeInfo;
                    PGJadeTableInfo table = s_info.GetTable(resp.tableId);
                    if (table != null)
                    {
                        // Robbing a composing table ends the compose: the flag goes false, the
                        // finish time becomes -1 and both seats are emptied. Only the robber is
                        // then seated. Unlike a seat rob, no material is handed back and the kick
                        // timer is not restarted.
                        table._isInCompose = false;
                        table._composeFinishTime = -1;
                        table._playerXi = table._playerYu = null;
                        if (resp.seatType == JadeTableSeatType.Yu)
                        {
                            table._playerYu = resp.player;
                        }
                        else if (resp.seatType == JadeTableSeatType.Xi)
                        {
                            table._playerXi = resp.player;
                        }
                        table.CheckUseMaterial(resp.seatType);
                    }
                }
                break;
            case CMD.JADE_PUSH_OTHER_COMPOSE:
                {
                    JadeOtherComposePushResponse resp = Serializer.Deserialize<JadeOtherComposePushResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_PUSH_OTHER_COMPOSE, resp);
                    PGJadeInfo s_info = getGame()._playerInfo._jadeInfo;
                    PGJadeTableInfo table = s_info.GetTable(resp.tableId);
                    if (table != null)
                    {
                        // Another table's compose finished: the table leaves compose state and
                        // both seats are emptied, with no material or kick-time handling.
                        table._isInCompose = false;
                        table._playerYu = null;
                        table._playerXi = null;
                    }
                }
                break;
            case CMD.JADE_PUSH_SELF_COMPOSE:
                {
                    JadeSelfComposePushResponse resp = Serializer.Deserialize<JadeSelfComposePushResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_PUSH_SELF_COMPOSE, resp);
                    // The raw reply is wrapped with _isShowing set to false and stored as
                    // _myComposeResult, replacing any earlier result.
                    PGJadeComposeResult result = new PGJadeComposeResult();
                    result._isShowing = false;
                    result._resp = resp;
                    _playerInfo._jadeInfo._myComposeResult = result;

                    PGJadeInfo s_info = getGame()._playerInfo._jadeInfo;
                    PGJadeTableInfo table = s_info.GetTable(resp.tableId);
                    // The table is reset the same way as in JADE_PUSH_OTHER_COMPOSE, but only when
                    // this client holds that table.
                    if (table != null)
                    {
                        table._isInCompose = false;
                        table._playerXi = null;
                        table._playerYu = null;
                    }
                    // Only a successful compose uses up the total compose allowance; for example 5
                    // becomes 4. A failed compose leaves the count as it is.
                    if (resp.isSuccess)
                    {
                        s_info._leftTotalComposeCount -= 1;
                    }
                }
                break;
            case CMD.JADE_TABLE_ROB_RESULT:
                {
                    JadeTableRobResultResponse resp = Serializer.Deserialize<JadeTableRobResultResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_TABLE_ROB_RESULT, resp);

                    // The reply is stored whole, and one rob is used up whether or not it
                    // succeeded. A win adds the reported score and applies the drop to the
                    // inventory; a loss stores the server's cooldown in _robCdTime.
                    _playerInfo._jadeInfo._myRobResult = resp;
                    _playerInfo._jadeInfo._leftRobCount -= 1;
                    if (resp.isSuccess)
                    {
                        _playerInfo._jadeInfo._myScore += resp.myScore;
                        _playerInfo.UpdateItemsByDropresult(resp.dropResult, true);
                    }
                    else
                    {
                        _playerInfo._jadeInfo._robCdTime = resp.robCdTime;
                    }
                }
                break;
            case CMD.JADE_TABLE_ROB_PLAYER:
                {
                    JadeTableRobJadeResponse resp = Serializer.Deserialize<JadeTableRobJadeResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_TABLE_ROB_PLAYER, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // A successful rob request builds the PVP_JADE_ROB battle from the reply.
                        // It uses a random scene, puts the local player on the left and takes the
                        // time limit from the server.
                        BattleInfo info = new BattleInfo();
                        info._type = BattleType.PVP_JADE_ROB;
                        info._battleSceneId = getGame().GetRandomBattleSceneId();
                        info._isLeft = true;

                        info._timeLimit = resp.timeLimit;
                        foreach (FightUnit unit in resp.fightUnits)
                        {
                            // Both unit lists are converted with GenerateUnitInfo, own units with
                            // 0 and BATTLE_GENERAL_SELF, enemy units with 180 and
                            // BATTLE_GENERAL_ENEMY_AI.
                            info._selfUnitList.Add(GenerateUnitInfo(unit, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
                        }
                        // Each combo-skill init call runs only after its side's unit list is
                        // filled, so it works on the full list.
                        info.InitMyComboSkill();
                        foreach (FightUnit unit in resp.targetFightUnits)
                        {
                            info._enemyUnitList.Add(GenerateUnitInfo(unit, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI));
                        }
                        info.InitEnemyComboSkill();
                        // The battle info is stored on the game before the battle is started, so
                        // the start call finds it in _battleInfo.
                        getGame()._battleInfo = info;
                        // the rob needs no formation: the fight starts (as the sky ladder's match does)
                        _rpgDelegate.StartBattleNoFormation();
                    }
                }
                break;

            case CMD.JADE_EXIST:
                {
                    JadeExistResponse resp = Serializer.Deserialize<JadeExistResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_EXIST, resp);
                    if (resp.messageResponse.state == 0)
                    {

                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.JADE_GET_REFRESH:
                {
                    JadeRefreshGetResponse resp = Serializer.Deserialize<JadeRefreshGetResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_GET_REFRESH, resp);
                    // A refresh push overwrites the current count and the next time with the
                    // server values, with no state check.
                    _playerInfo._jadeInfo._curGetCount = resp.curGetCount;
                    _playerInfo._jadeInfo._nextGetTime = resp.nextGetTime;
                }
                break;
            case CMD.JADE_ENTER_LOBBY:
                {
                    JadeEnterLobbyResponse resp = Serializer.Deserialize<JadeEnterLobbyResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_ENTER_LOBBY, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        PGJadeInfo s_info = _playerInfo._jadeInfo;
                        // Entering the lobby replaces the page numbers and rebuilds _curTables
                        // from scratch, so tables from the previous page are gone. Seat-level
                        // pushes handled above only reach tables in this list.
                        s_info._curPageNum = resp.curPageNum;
                        s_info._totalPageNum = resp.totalPageNum;
                        s_info._curTables.Clear();
                        foreach (JadeTableInfo table in resp.tableInfos)
                        {
                            PGJadeTableInfo tInfo = new PGJadeTableInfo();
                            tInfo._tableId = table.tableId;
                            tInfo._tableName = table.tableName;
                            tInfo._composeFinishTime = table.composeFinishTime;
                            tInfo._isInCompose = table.isInCompose;
                            tInfo._kickTime = table.kickTime;
                            tInfo._playerXi = table.playerXi;
                            tInfo._playerYu = table.playerYu;
                            tInfo._dataId = table.dataId;
                            // Each table's static data is looked up in _wsJadeContainer by its
                            // dataId.
                            tInfo._baseInfo = _wsJadeContainer.GetPrototype(table.dataId);
                            s_info._curTables.Add(tInfo);
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.JADE_INIT:
                {
                    JadeInitResponse resp = Serializer.Deserialize<JadeInitResponse>(BytesToStream(data));
                    DebugPort(CMD.JADE_INIT, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        PGJadeInfo s_info = _playerInfo._jadeInfo;
                        // Loads the whole jade state. Both record lists are replaced with the
                        // reply's lists, and InitRecordSort runs only after both are assigned.
                        s_info._myScore = resp.myScore;
                        s_info._curGetCount = resp.curGetCount;
                        s_info._nextGetTime = resp.nextGetTime;
                        s_info._leftTotalComposeCount = resp.leftTotalComposeCount;
                        s_info._leftOnceComposeCount = resp.leftOnceComposeCount;
                        s_info._leftRobCount = resp.leftRobCount;
                        s_info._robCdTime = resp.robCdTime;
                        s_info._buyRobCount = resp.myRobBuyCount;
                        s_info._selfRecordList = resp.msgPrivateInfos;
                        s_info._worldRecordList = resp.msgPublicInfos;
                        s_info.InitRecordSort();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            #endregion

            #region 交易
            case CMD.IAP_SDK_TRANSACTION_CHECK:
                {
                    SDKVerifyCheckResponse resp = Serializer.Deserialize<SDKVerifyCheckResponse>(BytesToStream(data));
                    DebugPort(CMD.IAP_SDK_TRANSACTION_CHECK, resp);
                    // This reply reports success through returnStatus 0, not through
                    // messageResponse.state like the other cases.
                    if (resp.returnStatus == 0)
                    {
                        // After a confirmed purchase the client shows a fixed success box, then
                        // requests fresh player info and first-charge data, so balances come from
                        // the server instead of being computed locally.
                        WSMessageBox.DoModal(null, 0, Language.Get("交易成功"), string.Empty, Language.Get("关闭"));
                        getGame().SendRequestPlayerInfo();
                        getGame().SendFirstChargeInit();
                        string itemName = resp.itemMsg;
                        WSIAPItemContainer container = getGame()._wsIAPItemContainer;
                        // The analytics event is IAP_ followed by the local item's _id when the
                        // identifier in itemMsg matches a known IAP item. Otherwise it is IAP_
                        // followed by resp.crash, and that text also replaces itemName for the
                        // payment record.
                        WSIAPItem iapItem = container.GetPrototypeByIdentifier(resp.itemMsg);
                        if (iapItem != null)
                        {
                            string gaId = string.Format("IAP_{0}", iapItem._id);
                            GATransit.Event(gaId);
                        }else
                        {
                            itemName = string.Format("IAP_{0}",resp.crash);
                            GATransit.Event(itemName);
                        }
                        // A transactionId below 1 is replaced by the role id followed by the
                        // current local time as text. For example, role 1234 yields "1234" plus
                        // DateTime.Now.ToString() in the device's culture format.
                        string transactionId = resp.transactionId.ToString();
                        if (resp.transactionId  < 1)
                        {
                            transactionId = _playerInfo._roleId.ToString() + DateTime.Now.ToString();
                        }
                        // The payment record takes crash, coin, the chosen transaction id and item
                        // name as they stand after the fallbacks above.
                        GATransit.Pay(resp.crash,resp.coin,transactionId,itemName);
                    }
                    else
                    {
                        WSMessageBox.DoModal(null, 0, Language.Get("交易失败"), string.Empty, Language.Get("关闭"));
                    }
                }
                break;
            case CMD.Tencent_Query:
                {
                    TencentQueryResponse resp = Serializer.Deserialize<TencentQueryResponse>(BytesToStream(data));
                    DebugPort(CMD.Tencent_Query, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The diamond count is set straight from the reply, then the full player
                        // info is requested as well.
                        _playerInfo._diamond = resp.myDiamond;
                        getGame().SendRequestPlayerInfo();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.Tencent_Verify:
                {
                    TencentVerifyResponse resp = Serializer.Deserialize<TencentVerifyResponse>(BytesToStream(data));
                    DebugPort(CMD.Tencent_Verify, resp);
                    if (resp.messageResponse.state == 0)
                    {

                        // Same follow-up requests as IAP_SDK_TRANSACTION_CHECK, but with no
                        // analytics events and failure text taken from the server.
                        WSMessageBox.DoModal(null, 0, Language.Get("交易成功"), string.Empty, Language.Get("关闭"));
                        getGame().SendRequestPlayerInfo();
                        getGame().SendFirstChargeInit();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            #endregion

            #region 账户

            case CMD.CMD_GET_PLAYER_INFO:
                {
                    PlayInfoResponse resp = Serializer.Deserialize<PlayInfoResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_GET_PLAYER_INFO, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // Full player snapshot: each field is overwritten with the server value. A
                        // non-zero state is ignored with no message.
                        PlayerInfo info = getGame()._playerInfo;
                        info._nickName = resp.nickName;
                        info._modifyNickCount = resp.changeNickNameCount;
                        info.IconId = resp.icon;
                        info._cardSoul = resp.cardSoul;
                        info._diamond = resp.diamond;
                        info._hammer = resp.hammer;
                        info._VIP = resp.vipGrade;
                        info._buyDiamondAmount = resp.chargeCount;
                        info._level = resp.level;
                        info._dailyStrength = resp.dailyStrength;
                        info._curExp = resp.exp;
                        info._honor = resp.honor;
                        info._prestige = resp.prestige;
                        info._wraithStone = resp.wraithStone;
                        info._ladderStone = resp.ladderStone;
                        // A negative strength cooldown is clamped to 0. For example, -5 becomes 0,
                        // while 120 stays 120.
                        if (resp.strengthCdTime >= 0)
                        {
                            info._strengthCdTimeLeft = resp.strengthCdTime;
                        }
                        else
                        {
                            info._strengthCdTimeLeft = 0;
                        }
                        // The sync moment is stored in milliseconds since app start. For example,
                        // 12.5 s gives 12500, which is the same scale the heartbeat uses for its
                        // time tags.
                        info._lastSyncTime = (long)(Time.realtimeSinceStartup * 1000.0f);
                        info._buyStrengthCount = resp.buyStrengthCount;
                        info._buyCoinCount = resp.buyMoneyCount;
                        info._publicChatCount = resp.sendPublicChatCount;
                        info._famousForce = resp.famousForce;
                        info._famousIntellect = resp.famousIntelligence;
                        info._famousTroops = resp.famousTroops;
                        info._signCount = resp.signCount;
                        info._signType = resp.signDataType;
                        info._armyProvisions = resp.armyProvisions;
                        info._monthCardState = resp.monthCardInfo;
                        info._monthCardExpireTime = resp.monthExpireTime;
                        info._playerTitleMG._curTitleID = resp.titleId;
                        info._arenaRank = resp.arenaRank;
                        info._skyladderScore = resp.skyladderScore;
                        // The analytics user info is sent with the role id, nickname, level and
                        // the name of the server used at login, read from LoginController.
                        string svname = LoginController.Instance._curLoginServer._name;
                        GATransit.SetUserInfo(info._roleId.ToString(),info._nickName,info._level,svname); 
                    }
                }
                break;
            case CMD.CMD_PLAYER_MONEY_CHECK:
                {
                    PlayerMoneyResponse resp = Serializer.Deserialize<PlayerMoneyResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_PLAYER_MONEY_CHECK, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // Money-only refresh, lighter than CMD_GET_PLAYER_INFO. It also sets
                        // _jadePoint and _pyramidPoint, which the full player info does not touch.
                        PlayerInfo info = getGame()._playerInfo;
                        info._cardSoul = resp.cardSoul;
                        info._diamond = resp.diamond;
                        info._hammer = resp.hammer;
                        info._dailyStrength = resp.dailyStrength;
                        info._honor = resp.honor;
                        info._wraithStone = resp.wraithStone;
                        info._ladderStone = resp.ladderStone;
                        info._armyProvisions = resp.armyProvisions;
                        info._jadePoint = resp.jadePoint;
                        info._pyramidPoint = resp.pyramidPoint;
                    }
                }
                break;
            case CMD.CMD_PUSH_COIN:
                {

                    SendCoinResponse resp = Serializer.Deserialize<SendCoinResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_PUSH_COIN, resp);
					
                    // Pushed balances are applied with no state check and overwrite local values
                    // outright, so this push also corrects any locally subtracted costs such as
                    // those in the society and jade cases. It sets _prestige but not the jade or
                    // pyramid points.
                    PlayerInfo info = getGame()._playerInfo;
                    info._cardSoul = resp.cardSoul;
                    info._diamond = resp.diamond;
                    info._hammer = resp.hammer;
                    info._dailyStrength = resp.dailyStrength;
                    info._honor = resp.honor;
                    info._wraithStone = resp.wraithStone;
                    info._ladderStone = resp.ladderStone;
                    info._prestige = resp.prestige;
                }
                break;
            case CMD.CMD_BUY_STRENGTH:
                BuyStrengthResponse buy_strength_response = Serializer.Deserialize<BuyStrengthResponse>(BytesToStream(data));
                DebugPort(CMD.CMD_BUY_STRENGTH, buy_strength_response);
                if (buy_strength_response.messageResponse.state == 0)
                {
                    // A successful strength purchase does not add strength locally; it requests
                    // the full player info and shows a success message.
                    SendRequestPlayerInfo();                    
                    WSMessageDlg.DoModal(Tools.Language.Get("购买成功"));
                }
                else
                {
                    // Failure here uses a titled WSMessageBox instead of the WSMessageDlg used by
                    // most cases.
                    WSMessageBox.DoModal(null, 0, Tools.Language.Get("提示"), buy_strength_response.messageResponse.msg, Tools.Language.Get("确定"));
                }
                break;
            case CMD.CMD_HEART_BEAT:
                // The heartbeat is not passed to DebugPort, so it adds nothing to the logs.
                HeartBeatResponse heart_beat_response = Serializer.Deserialize<HeartBeatResponse>(BytesToStream(data));
                if (heart_beat_response.messageResponse.state == 0)
                {
                    // When the server reports a last-heartbeat time, the local clock tag is set to
                    // that time plus half the round trip since _sendTimeTag, and the receive
                    // moment is recorded.
                    if (heart_beat_response.lastHeartBeatTime > 0)
                    {
                        // Half the round trip is taken as the one-way delay. For example, sent at
                        // 10000 ms and received at 10300 ms gives diff 150, so _timeTag is the
                        // server time plus 150.
                        long diff = ((long)(Time.realtimeSinceStartup * 1000.0f) - _sendTimeTag) / 2;
                        _timeTag = heart_beat_response.lastHeartBeatTime + diff;
                        _receiveTimeTag = (long)(Time.realtimeSinceStartup * 1000.0f);
                    }
                    // The current time is turned into a date from milliseconds since 1970. In the
                    // first minute of 00:00, the generals' step progress is reset once.
                    System.DateTime now = Tools.WSTools.DateTimeSince1970AddMilliseconds(getTimeTag());
                    if (now.Hour == 0 && now.Minute == 0 && !_playerInfo._isResetedGeneralsStepProgress)
                    {
                        // The flag is set before the reset, so later heartbeats in the same minute
                        // skip it. CMD_ALL_CARDS clears the flag again.
                        _playerInfo._isResetedGeneralsStepProgress = true;
                        _playerInfo.ResetGeneralsStepProgress();
                    }
                }
                break;
            case CMD.GLOBAL_SETTING:
                GlobalSettingResponse global_setting_response = Serializer.Deserialize<GlobalSettingResponse>(BytesToStream(data));
                DebugPort(CMD.GLOBAL_SETTING, global_setting_response);
                // Both a success state and an existing _playerInfo are required, so a settings
                // reply that arrives before the player is created is dropped.
                if (global_setting_response.messageResponse.state == 0 && _playerInfo != null)
                {
                    // A new settings object replaces the old one each time, so every double-reward
                    // end time comes from this reply alone.
                    _playerInfo._globalSetting = new PlayerGlobalSetting();
                    _playerInfo._globalSetting._commDoubleEndTime = global_setting_response.CommDoubleEndTime;
                    _playerInfo._globalSetting._eliteDoubleEndTime = global_setting_response.EliteDoubleEndTime;
                    _playerInfo._globalSetting._provingDoubleEndTime = global_setting_response.ProvingDoubleEndTime; _playerInfo._globalSetting._heroDoubleEndTime = global_setting_response.HeroDoubleEndTime; 
                    _playerInfo._globalSetting._exploreDoubleEndTime = global_setting_response.ExploreDoubleEndTime;
                    _playerInfo._globalSetting._tacticsDoubleEndTime = global_setting_response.TacticsDoubleEndTime;
                }
                break;
            #endregion

            #region 阵容
            case CMD.CMD_ALL_CARDS:
                {
                    AllCardsResponse resp = Serializer.Deserialize<AllCardsResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_ALL_CARDS, resp);
                    if (resp.messageResponse.state == 0)
                    {

                        // The team request goes out only after HandleAllCards has run, so the
                        // CMD_GET_TEAM reply handled below follows the card load.
                        HandleAllCards(resp.officerList);
                        SendGetTeam();
                        // Clearing this flag lets the midnight check in CMD_HEART_BEAT reset step
                        // progress again.
                        _playerInfo._isResetedGeneralsStepProgress = false;
                    }
                    else
                    {
                        Debuger.Log(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.CMD_GET_TEAM:
                {
                    ShowTeamUnitsResponse resp = Serializer.Deserialize<ShowTeamUnitsResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_GET_TEAM, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        HandleTeam(resp.teamUnitProList);
                    }
                }
                break;
            case CMD.GET_PUB_INFO:
                {
                    // the tavern reads the draw counts and free-draw times from PlayerInfo (GetPubInfo)
                    ShowPubResponse resp = Serializer.Deserialize<ShowPubResponse>(BytesToStream(data));
                    if (resp.messageResponse.state == 0)
                    {
                        // The pub info list becomes the reply's list itself, not a copy.
                        _playerInfo._pubInfoList = resp.pubInfos;
                        // the shrine's items, which its pop-up shows
                        _playerInfo._holyItemIdList.Clear();
                        // itemIds is split on either '|' or ',', with empty parts dropped. For
                        // example, "3|5,,7" gives 3, 5 and 7, and a null or empty value leaves the
                        // list empty after the Clear above.
                        foreach (string id in (resp.itemIds ?? string.Empty).Split(new[] { '|', ',' }, System.StringSplitOptions.RemoveEmptyEntries))
                        {
                            // int.Parse throws FormatException on any part that is not a plain
                            // integer, which ends this call with the list only partly filled.
                            _playerInfo._holyItemIdList.Add(int.Parse(id));
                        }
                    }
                }
                break;
            #endregion

            #region  背包
            case CMD.CMD_ALL_ITEMS:
                {
                    BagItemsResponse resp = Serializer.Deserialize<BagItemsResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_ALL_ITEMS, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The whole reply goes to UpdatePlayerPackage. On failure only a log line
                        // is written and the user sees nothing.
                        _playerInfo.UpdatePlayerPackage(resp);
                    }
                    else
                    {
                        Debuger.Log(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.CMD_ONE_EQUIP:
                {
                    ShowEquipResponse resp = Serializer.Deserialize<ShowEquipResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_ONE_EQUIP, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // One equipment entry is passed to UpdatePlayerEquip. A failure state is
                        // ignored without a message.
                        _playerInfo.UpdatePlayerEquip(resp.equipInfo);
                    }
                }
                break;
            case CMD.CMD_ONE_ITEM:
                {
                    ShowItemResponse resp = Serializer.Deserialize<ShowItemResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_ONE_ITEM, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // A count above 0 updates the item, and a count of 0 or less removes it by
                        // its data id, so the server signals a used-up item with num 0.
                        if (resp.itemInfo.num > 0)
                        {
                            _playerInfo.UpdatePlayerItem(resp.itemInfo);
                        }
                        else
                        {
                            _playerInfo.RemovePlayerItem(resp.itemInfo.itemDataId);
                        }
                    }
                }
                break;
            case CMD.CMD_ITEM_USE:
                {
                    RecoverItemUseResponse resp = Serializer.Deserialize<RecoverItemUseResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_ITEM_USE, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        PlayerInfo info = getGame()._playerInfo;
                        // When the used item's static data is a strength recovery, the message
                        // includes its recover value. For example, a value of 60 fills the {0} in
                        // the text with "60".
                        CItem cItem = info.GetCItemInfoByItemId(resp.itemDataId);
                        if (cItem != null)
                        {
                            // The item's base info is cast to WSReconverInfo before its recover
                            // type is read.
                            WSReconverInfo reconver = (WSReconverInfo)cItem._baseItemInfo;
                            if (reconver._reconverType == WSReconverType.Strength)
                            {
                                WSMessageDlg.DoModal(Tools.Language.Get("体力丹使用成功!体力增加{0}点", new object[] { reconver._reconverValue.ToString() }));
                            }
                        }
                        // The used count is removed locally, and then a money refresh is requested
                        // so the resulting strength or balance comes from the server.
                        info.RemovePlayerItem(resp.itemDataId, resp.num);
                        getGame().SendRequestPlayerMoney();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            #endregion

            #region 英雄副本

            case CMD.CMD_HERO_INSTANCE:
                {
                    AllHeroInstanceResponse resp = Serializer.Deserialize<AllHeroInstanceResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_HERO_INSTANCE, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The hero instance list is cleared and refilled with a full-range copy of
                        // the reply's list. The copied list is new, but its entries are the
                        // reply's objects.
                        _playerInfo._heroInstance._heroInstanceList.Clear();
                        _playerInfo._heroInstance._heroInstanceList.AddRange(resp.heroInstanceInfos.GetRange(0, resp.heroInstanceInfos.Count));
                    }
                    else
                    {
                        Debuger.Log("hero: " + resp.messageResponse.msg);
                    }

                }
                break;
            case CMD.CMD_HERO_BUY_COUNT:
                {
                    HeroInstanceCountBuyResponse resp = Serializer.Deserialize<HeroInstanceCountBuyResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_HERO_BUY_COUNT, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // A money refresh is requested first. Then the first instance whose id
                        // equals stageId gets the new current and bought counts, and the loop
                        // stops there.
                        getGame().SendRequestPlayerMoney();
                        foreach (HeroInstanceInfo info in _playerInfo._heroInstance._heroInstanceList)
                        {
                            if (info.heroInstanceId == resp.stageId)
                            {
                                info.currentCount = resp.currentCount;
                                info.buyHeroCount = resp.buyHeroCount;
                                break;
                            }
                        }
                    }
                }
                break;
            #endregion

            #region 试炼

            case CMD.PROVING_LIST:
                {
                    AllProvingInstanceResponse resp = Serializer.Deserialize<AllProvingInstanceResponse>(BytesToStream(data));
                    DebugPort(CMD.PROVING_LIST, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // Same clear-and-copy pattern as the hero instance list, applied to the
                        // proving list.
                        _playerInfo._provingInstance._provingList.Clear();
                        _playerInfo._provingInstance._provingList.AddRange(resp.provingInstanceInfos.GetRange(0, resp.provingInstanceInfos.Count));
                    }
                }
                break;
            case CMD.PROVING_COUNT_BUY:
                {
                    ProvingFightCountBuyResponse resp = Serializer.Deserialize<ProvingFightCountBuyResponse>(BytesToStream(data));
                    DebugPort(CMD.PROVING_COUNT_BUY, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // Only the first proving entry with a matching id is updated. The money
                        // refresh runs after the loop, whether or not a match was found.
                        foreach (ProvingInstanceInfo info in _playerInfo._provingInstance._provingList)
                        {
                            if (info.instanceId == resp.provingStageId)
                            {
                                info.currentFinishNum = resp.currentFinishNum;
                                info.buyProvingCount = resp.buyProvingCount;
                                break;
                            }
                        }
                        SendRequestPlayerMoney();
                    }
                }
                break;
            #endregion

            #region 武将与科技
            case CMD.CMD_TEAM_CHANGE:
                {
                    // Formation, retainer and equipment change replies are only decoded and logged
                    // here; no local state changes in these three cases.
                    FormationChangeResponse resp = Serializer.Deserialize<FormationChangeResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_TEAM_CHANGE, resp);
                }
                break;
            case CMD.CMD_ACCOMPANY_CHANGE:
                {
                    RetainerChangeResponse resp = Serializer.Deserialize<RetainerChangeResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_ACCOMPANY_CHANGE, resp);
                }
                break;
            case CMD.CMD_EQUIP_CHANGE:
                {
                    EquipChangeResponse resp = Serializer.Deserialize<EquipChangeResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_EQUIP_CHANGE, resp);
                }
                break;
            case CMD.CMD_LOGIN:
                {
                    LoginResponse resp = Serializer.Deserialize<LoginResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_LOGIN, resp);
                    // A login counts only with success and a positive role id. The id is stored on
                    // the game before CreatePlayerInfo builds the player model, which the other
                    // cases then use through _playerInfo.
                    if (resp.messageResponse.state == 0 && resp.roleId > 0)
                    {
                        getGame()._roleID = resp.roleId;
                        CreatePlayerInfo(resp.roleId);
                    }
                }
                break;
            case CMD.CMD_ALL_COMMON_INSTANCE:
                {
                    AllCommonInstanceResponse resp = Serializer.Deserialize<AllCommonInstanceResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_ALL_COMMON_INSTANCE, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The common and elite instance lists are each passed whole to their
                        // handlers on success; failures are ignored.
                        HandleAllCommonInstance(resp);
                    }
                }
                break;
            case CMD.CMD_ALL_ELITE_INSTANCE:
                {
                    AllEliteInstanceResponse resp = Serializer.Deserialize<AllEliteInstanceResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_ALL_ELITE_INSTANCE, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        HandleAllEliteInstance(resp);
                    }
                }
                break;
            case CMD.CMD_ONE_CARD:
                {
                    OneCardResponse resp = Serializer.Deserialize<OneCardResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_ONE_CARD, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The general with the reply's officerId gets its level and rank level;
                        // other fields of the general stay as they were.
                        GeneralInfo general = getGame()._playerInfo.GetGeneralWithGID(resp.officerInfo.officerId);
                        general.Lv = resp.officerInfo.level;
                        general._rankLevel = resp.officerInfo.qLevel;
                    }
                }
                break;
            case CMD.CMD_CARD_COMPOSE:
                {
                    OfficerComposeResponse resp = Serializer.Deserialize<OfficerComposeResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_CARD_COMPOSE, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // A composed officer is added through AddPlayerOfficer; failure shows the
                        // server's text.
                        _playerInfo.AddPlayerOfficer(resp.officerInfo);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.CMD_ALL_TECHNOLOGY:
                {
                    ShowArmysResponse resp = Serializer.Deserialize<ShowArmysResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_ALL_TECHNOLOGY, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The full tech list is handled by HandleAllTech on success.
                        HandleAllTech(resp);
                    }
                }
                break;
            case CMD.CMD_TECH_RESET_BY_DIAMOND:
                {
                    ResetByDiamondResponse resp = Serializer.Deserialize<ResetByDiamondResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_TECH_RESET_BY_DIAMOND, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // A diamond tech reset changes nothing locally. It requests money and the
                        // full tech list, and both reply to the cases above.
                        SendRequestPlayerMoney(true);
                        SendAllTechnology(true);
                    }
                }
                break;
            #endregion

            #region 封地与名将
            case CMD.FIEF_GET_ALL:
                {
                    ShowCitysResponse resp = Serializer.Deserialize<ShowCitysResponse>(BytesToStream(data));
                    DebugPort(CMD.FIEF_GET_ALL, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // _updateTime holds Time.realtimeSinceStartup in seconds as a float,
                        // unlike the millisecond tags used by the heartbeat.
                        _playerInfo._fiefInfo._searchCost = resp.searchCost;
                        _playerInfo._fiefInfo._updateTime = Time.realtimeSinceStartup;
                        foreach (CityInfo city in resp.cityInfos)
                        {
                            // Only cities already known to _fiefInfo are updated, and each one the
                            // server lists is marked as having its NPC defeated. Cities not in the
                            // reply keep their previous values.
                            PGFiefItem item = _playerInfo._fiefInfo.GetFiefItemById(city.cityId);
                            if (item != null)
                            {
                                item._seedId = city.seedItemId;
                                item._output = city.gainValue;
                                item._leftTime = city.ripeTime;
                                item._robCount = city.robCount;
                                item._isNpcDefeated = true;
                            }
                        }
                    }
                }
                break;
            case CMD.FAMOUS_ALL:
                {
                    FamousAllResponse resp = Serializer.Deserialize<FamousAllResponse>(BytesToStream(data));
                    DebugPort(CMD.FAMOUS_ALL, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The three totals are stored in this pairing: _weiValue from
                        // intellectAdd, _shuValue from forceAdd and _wuValue from troopsAdd.
                        _playerInfo._famousInfo._weiValue = resp.intellectAdd;
                        _playerInfo._famousInfo._shuValue = resp.forceAdd;
                        _playerInfo._famousInfo._wuValue = resp.troopsAdd;
                        foreach (FamousOfficerInfo famous in resp.famousInfos)
                        {
                            // Entries are matched by id, and an id without a local item is
                            // skipped.
                            PGFamousItem item = _playerInfo._famousInfo.GetItem(famous.id);
                            if (item != null)
                            {
                                item._level = famous.level;
                                item._curExp = famous.curExp;
                            }
                        }
                    }
                }
                break;
            #endregion

            #region 任务
            case CMD.MAIN_MISSION_TALK_FINISH:
                {
                    MainMissionTalkFinishResponse resp = Serializer.Deserialize<MainMissionTalkFinishResponse>(BytesToStream(data));
                    DebugPort(CMD.MAIN_MISSION_TALK_FINISH, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // Finishing a mission's dialogue marks the main mission finished and
                        // stores the next id and drop. The drop is only stored here, not applied
                        // to the inventory.
                        _playerInfo._mainMissionInfo._isFinish = true;
                        _playerInfo._mainMissionInfo._nextId = resp.nextMissionId;
                        _playerInfo._mainMissionInfo.dropResult = resp.dropResult;
                    }
                }
                break;
            case CMD.MAIN_MISSION:
                {
                    MainMissionResponse resp = Serializer.Deserialize<MainMissionResponse>(BytesToStream(data));
                    DebugPort(CMD.MAIN_MISSION, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // Only the static data of the current main mission is looked up and
                        // stored; progress fields are left alone.
                        _playerInfo._mainMissionInfo._baseData = _wsMissionContainer.GetPrototype(resp.currentMissionId);
                    }
                }
                break;
            case CMD.RECEIVE_MISSION:
                {
                    MissionResponse resp = Serializer.Deserialize<MissionResponse>(BytesToStream(data));
                    DebugPort(CMD.RECEIVE_MISSION, resp);
                    // Mission pushes have no state check. Main-mission entries set the finish
                    // flag, next id and drop, and also apply the drop to the inventory, which
                    // MAIN_MISSION_TALK_FINISH does not do.
                    foreach (ProtoMissionInfo mission in resp.missionInfos)
                    {
                        if (mission.type == MissionType.mainMission)
                        {
                            _playerInfo._mainMissionInfo._isFinish = mission.isFinish;
                            _playerInfo._mainMissionInfo._nextId = mission.nextMissionId;
                            _playerInfo._mainMissionInfo.dropResult = mission.dropResult;
                            _playerInfo.UpdateItemsByDropresult(mission.dropResult, true);
                        }
                        else if (mission.type == MissionType.otherMission)
                        {
                            // Other missions are upserted: an unknown id creates a new entry with
                            // its static data, and a known id only gets new progress and finish
                            // values.
                            COtherMission other = _playerInfo.GetOtherMission(mission.missionId);
                            if (other == null)
                            {
                                other = new COtherMission();
                                other._id = mission.missionId;
                                other._progress = mission.progress;
                                other._isFinish = mission.isFinish;
                                other._baseData = _wsOtherMissionInfoContainer.GetPrototype(mission.missionId);
                                _playerInfo._otherMissionList.Add(other);
                            }
                            else
                            {
                                other._progress = mission.progress;
                                other._isFinish = mission.isFinish;
                            }
                        }
                    }
                }
                break;
            case CMD.GET_ALL_OTHER_MISSION:
                {
                    OtherMissionResponse resp = Serializer.Deserialize<OtherMissionResponse>(BytesToStream(data));
                    DebugPort(CMD.GET_ALL_OTHER_MISSION, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The full other-mission list is rebuilt from scratch, and static data is
                        // looked up per id in _wsOtherMissionInfoContainer.
                        _playerInfo._otherMissionList.Clear();
                        foreach (OtherMissionInfo info in resp.OtherMissionInfos)
                        {
                            COtherMission other = new COtherMission();
                            other._id = info.missionId;
                            other._isFinish = info.isFinish;
                            other._progress = info.progress;
                            other._baseData = _wsOtherMissionInfoContainer.GetPrototype(info.missionId);
                            _playerInfo._otherMissionList.Add(other);
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.MISSION_DAILY:
                {
                    DailyMissionResponse resp = Serializer.Deserialize<DailyMissionResponse>(BytesToStream(data));
                    DebugPort(CMD.MISSION_DAILY, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The daily list is rebuilt the same way, but uses
                        // _wsMissionDailyInfoContainer for static data, so daily and other
                        // missions use separate tables.
                        _playerInfo._dailyMissionList.Clear();
                        foreach (OtherMissionInfo info in resp.OtherMissionInfos)
                        {
                            COtherMission daily = new COtherMission();
                            daily._id = info.missionId;
                            daily._progress = info.progress;
                            daily._isFinish = info.isFinish;
                            daily._baseData = _wsMissionDailyInfoContainer.GetPrototype(info.missionId);
                            _playerInfo._dailyMissionList.Add(daily);
                        }
                    }
                }
                break;
            case CMD.MISSION_DAILY_PUSH:
                {
                    RefreshDailyMissionResponse resp = Serializer.Deserialize<RefreshDailyMissionResponse>(BytesToStream(data));
                    DebugPort(CMD.MISSION_DAILY_PUSH, resp);
                    // Push updates for daily missions are upserts. An id already in the list gets
                    // new finish and progress values, and an unknown id is added with static data
                    // from the daily container.
                    foreach (OtherMissionInfo info in resp.OtherMissionInfos)
                    {
                        bool found = false;
                        foreach (COtherMission daily in _playerInfo._dailyMissionList)
                        {
                            if (daily._id == info.missionId)
                            {
                                daily._isFinish = info.isFinish;
                                daily._progress = info.progress;
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            COtherMission daily = new COtherMission();
                            daily._id = info.missionId;
                            daily._progress = info.progress;
                            daily._isFinish = info.isFinish;
                            daily._baseData = _wsMissionDailyInfoContainer.GetPrototype(info.missionId);
                            _playerInfo._dailyMissionList.Add(daily);
                        }
                    }
                }
                break;
            #endregion

            #region 其他推送
            case CMD.CMD_ROLE_UPGRADE:
                {
                    RoleUpgradeResponse resp = Serializer.Deserialize<RoleUpgradeResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_ROLE_UPGRADE, resp);
                    // The upgrade reply is kept in _respRoleUpgrade. The SDK is told the new level
                    // only when a login server is known, using that server's id and name.
                    _respRoleUpgrade = resp;
                    LCClientConfig.ServerInfo server = LoginController.Instance._curLoginServer;
                    if (server != null)
                    {
                        SDKManage.LevelUp(_playerInfo._roleId, _playerInfo._nickName, resp.level, server._id, server._name);
                    }
                }
                break;
            case CMD.FIEF_ROB_RESULT:
                {
                    RobResultResponse resp = Serializer.Deserialize<RobResultResponse>(BytesToStream(data));
                    DebugPort(CMD.FIEF_ROB_RESULT, resp);
                    // A fief rob result applies only when a current rob exists. The outcome and
                    // value are recorded first.
                    FiefRobInfo robInfo = _playerInfo._fiefInfo._curRobInfo;
                    if (robInfo != null)
                    {
                        robInfo._robSuccess = resp.isVictory;
                        robInfo._robValue = resp.value;
                        if (resp.isVictory)
                        {
                            // A win credits the value by seed type: diamonds and card soul are
                            // added to the balances, and a stone seed adds that many of its gain
                            // item. For example, a win of 40 on a diamond seed raises diamonds by
                            // 40.
                            if (robInfo._seedInfo._type == WSSeedType.DIAMOND)
                            {
                                _playerInfo._diamond += resp.value;
                            }
                            else if (robInfo._seedInfo._type == WSSeedType.CARD_SOUL)
                            {
                                _playerInfo._cardSoul += resp.value;
                            }
                            else if (robInfo._seedInfo._type == WSSeedType.STONE)
                            {
                                _playerInfo.UpdatePlayerItem(robInfo._seedInfo._gainItemId, resp.value);
                            }
                        }
                    }
                }
                break;
            case CMD.MAIL_ALL:
                {
                    showAllEmailListResponse resp = Serializer.Deserialize<showAllEmailListResponse>(BytesToStream(data));
                    DebugPort(CMD.MAIL_ALL, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The mail list becomes the reply's list, and the finished flag signals
                        // that the first load has arrived.
                        _playerInfo._mailList = resp.emailInfos;
                        _playerInfo._requestMailListFinished = true;
                    }
                }
                break;
            case CMD.MAIL_RECEIVE:
                {
                    AccordSendEmailResponse resp = Serializer.Deserialize<AccordSendEmailResponse>(BytesToStream(data));
                    DebugPort(CMD.MAIL_RECEIVE, resp);
                    // Each pushed mail is appended to _mailList, which MAIL_ALL replaces
                    // wholesale.
                    _playerInfo._mailList.Add(resp.emailInfos);
                }
                break;
            case CMD.ARENA_BATTLE:
                {
                    FightArenaStartResponse resp = Serializer.Deserialize<FightArenaStartResponse>(BytesToStream(data));
                    DebugPort(CMD.ARENA_BATTLE, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // Arena start replies go to HandlePvpArena on success only, while PVP
                        // start replies are passed to HandlePvpStartResponse without a state check
                        // here.
                        HandlePvpArena(resp);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.CMD_PVP_START:
                {
                    PVPFightStartResponse resp = Serializer.Deserialize<PVPFightStartResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_PVP_START, resp);
                    HandlePvpStartResponse(resp);
                }
                break;
            case CMD.STORE_BLACK_BUSINESSMAN:
                {
                    StoreBlackAppearResponse resp = Serializer.Deserialize<StoreBlackAppearResponse>(BytesToStream(data));
                    DebugPort(CMD.STORE_BLACK_BUSINESSMAN, resp);
                    // A value of 1 means the merchant exists. This push sets both the
                    // just-appeared flag and the presence flag, while STORE_CHECK_STATE below
                    // updates only the presence flag.
                    _playerInfo._blackBusinessmanJustAppear = resp.blackExistState == 1;
                    _playerInfo._blackBusinessman = resp.blackExistState == 1;
                }
                break;
            case CMD.STORE_CHECK_STATE:
                {
                    BlackStoreStateResponse resp = Serializer.Deserialize<BlackStoreStateResponse>(BytesToStream(data));
                    DebugPort(CMD.STORE_CHECK_STATE, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        _playerInfo._blackBusinessman = resp.blackExistState == 1;
                    }
                }
                break;
            case CMD.ACCOUNT_LOGIN_OTHER_PLACE:
                {
                    RoleGetOutResponse resp = Serializer.Deserialize<RoleGetOutResponse>(BytesToStream(data));
                    DebugPort(CMD.ACCOUNT_LOGIN_OTHER_PLACE, resp);
                    // Being logged in elsewhere only records the disconnect type as BeKick; the
                    // reply's fields are not read.
                    SetDisconectType(DisConnectType.BeKick);
                }
                break;
            #endregion

            #region 探索
            case CMD.EXPLORE_CONFIRM:
                {
                    ExploreConfirmResponse resp = Serializer.Deserialize<ExploreConfirmResponse>(BytesToStream(data));
                    DebugPort(CMD.EXPLORE_CONFIRM, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // A confirmed explore step changes nothing locally and requests
                        // EXPLORE_INIT, whose reply rebuilds the whole explore state below.
                        SendExploreInit();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.EXPLORE_INIT:
                {
                    ExploreInitResponse resp = Serializer.Deserialize<ExploreInitResponse>(BytesToStream(data));
                    DebugPort(CMD.EXPLORE_INIT, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The explore state is refreshed from the reply. Guide info and product
                        // info are the reply's objects, and enemy stages are built through
                        // InitStageList.
                        PGExploreInfo info = getGame()._playerInfo._exploreInfo;
                        info._isInProgress = resp.isInProgress;
                        info._isAllDie = resp.isAllDead;
                        info._changeGuideCost = resp.changeCost;
                        info._curProgress = resp.progress;
                        info._resetCount = resp.resetCount;
                        info._leftCount = resp.leftCount;
                        info._buyCount = resp.buyCount;
                        info._guideList = resp.guideInfos;
                        info.InitStageList(resp.enemys);
                        info._productInfo = resp.exploreProductInfo;
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            #endregion

            #region 称号
            case CMD.TITLE_NEW:
                {
                    TitleNewResponse resp = Serializer.Deserialize<TitleNewResponse>(BytesToStream(data));
                    DebugPort(CMD.TITLE_NEW, resp);
                    // A new title is first added through NewTitle, then its name is read back from
                    // the title data, so the lookup depends on NewTitle having registered the id.
                    int titleId = resp.titleId;
                    getGame()._playerInfo._playerTitleMG.NewTitle(titleId);
                    string titleName = getGame()._playerInfo._playerTitleMG.GetCUITitleData(titleId)._wdTitleInfo._name;

                    // The title pop-up prefab is loaded from resources and added under the centre
                    // anchor, then initialised with the translated text, which has {0} filled with
                    // the title name, and 38.
                    GameObject objTitle = (GameObject)PGResouceManage.Instance.InstantiateRes(@"/package_UI/Title/UITitleUp", ".prefab", typeof(GameObject), false);
                    GameObject TitleUp = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, objTitle, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                    UITitleUp uiTitleUp = TitleUp.GetComponent<UITitleUp>();
                    uiTitleUp.Init(Tools.Language.Get("获得新的称号:{0}", new object[] { titleName }), 38);
                    break;
                }

            case CMD.TITLE_REPLACE:
                {
                    TitleReplaceResponse resp = Serializer.Deserialize<TitleReplaceResponse>(BytesToStream(data));
                    DebugPort(CMD.TITLE_REPLACE, resp);
                    int oldTitleId = resp.oldTitle;
                    // A replaced title only has its old id deleted; the new title arrives through
                    // TITLE_NEW.
                    getGame()._playerInfo._playerTitleMG.DeleteTitle(oldTitleId);
                    break;
                }
            #endregion

            #region pvp
            case CMD.CMD_PVP_OFFLINE:
                {
                    // The opponent going offline sets _isEnemyOffline and stops the sky ladder
                    // heartbeat. This message carries no payload that is decoded.
                    Debuger.Log("CMD_PVP_OFFLINE");
                    getGame()._playerInfo._skyLadderInfo._isEnemyOffline = true;
                    GameDontDestroy.Instance.EndSkyLadderHeartBeat();
                }
                break;
            case CMD.SKY_LADDER_BATTLE_RESULT:
                {
                    SkyLadderBattleResultResponse resp = Serializer.Deserialize<SkyLadderBattleResultResponse>(BytesToStream(data));
                    DebugPort(CMD.SKY_LADDER_BATTLE_RESULT, resp);
                    // The whole result is stored. The title for the new score is looked up by
                    // curScore, and when found its id advances the sky-ladder-level activity
                    // mission.
                    getGame()._playerInfo._skyLadderInfo._battleResp = resp;

                    WSSkyLadderTitleInfo titleInfo = getGame()._wsSkyLadderTitleContainer.GetPrototype(resp.curScore);
                    if (titleInfo != null)
                    {
                        _playerInfo._activityInfo.UpdateMission(WSConditionType.Sky_Ladder_Level, titleInfo._id);
                    }
                    if (resp.curScore > resp.preScore) //比上一次分高，就是胜利
                    {
                        _playerInfo._activityInfo.UpdateMission(WSConditionType.Sky_Ladder_Count);
                    }
                    break;
                }
            case CMD.CMD_FIGHT_END:
                {
                    FightEndResponse resp = Serializer.Deserialize<FightEndResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_FIGHT_END, resp);
                    // The fight-end drop reply is stored before the connection to the center
                    // server is closed.
                    _playerInfo._skyLadderInfo._dropResp = resp;

                    getGame().DisconnetSocketCenterServer();
                    break;
                }
            #endregion

            #region 好友
            case CMD.CONTACTS_LIST:
                {
                    ShowFriendListResponse resp = Serializer.Deserialize<ShowFriendListResponse>(BytesToStream(data));
                    DebugPort(CMD.CONTACTS_LIST, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The contact list, its finished flag and the friend limit are set
                        // together from the reply. The wish list and request list cases below
                        // follow the same pattern with their own flags.
                        _playerInfo._contactsList = resp.friendCardInfo;
                        _playerInfo._requestContactsListFinished = true;
                        _playerInfo._contactsMax = resp.maxGoodFriendCount;
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }

                }
                break;

            case CMD.CONTACTS_WISH_LIST:
                {
                    ShowFriendWishListResponse resp = Serializer.Deserialize<ShowFriendWishListResponse>(BytesToStream(data));
                    DebugPort(CMD.CONTACTS_WISH_LIST, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        _playerInfo._contactsWishList = resp.friendCardInfo;
                        _playerInfo._getStrengthCount = resp.takeFriendPhyCount;
                        _playerInfo._requestContactsWishListFinished = true;
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }

                }
                break;

            case CMD.CONTACTS_CONFIRML_LIST:
                {
                    ShowFriendConfirmListResponse resp = Serializer.Deserialize<ShowFriendConfirmListResponse>(BytesToStream(data));
                    DebugPort(CMD.CONTACTS_CONFIRML_LIST, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        _playerInfo._contactsReqeustList = resp.friendCardInfo;
                        _playerInfo._requestContactsRequestListFinished = true;

                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }

                }
                break;

            case CMD.CONTACTS_ADD_NICK:
                {
                    AddFriendByNickNameResponse resp = Serializer.Deserialize<AddFriendByNickNameResponse>(BytesToStream(data));
                    DebugPort(CMD.CONTACTS_ADD_NICK, resp);
                    // The server's message is shown whatever the state, so success and failure
                    // both show the server's own text.
                    WSMessageDlg.DoModal(resp.messageResponse.msg);
                }
                break;

            case CMD.CONTACTS_REMOVE:
                {
                    RemoveFriendResponse resp = Serializer.Deserialize<RemoveFriendResponse>(BytesToStream(data));
                    DebugPort(CMD.CONTACTS_REMOVE, resp);

                    if (resp.messageResponse.state == 0)
                    {
                        // On success the removed friend is looked up by id and removed from
                        // _contactsList if present. The server message is shown on both outcomes.
                        FriendCardInfo removeInfo = _playerInfo.GetContactsInfoFromContactsList(resp.removedFriendId);

                        if (removeInfo != null)
                        {
                            _playerInfo._contactsList.Remove(removeInfo);
                        }
                    }
                    WSMessageDlg.DoModal(resp.messageResponse.msg);

                }
                break;
            case CMD.CONTACTS_UPDATE:
                {
                    AccordSendFriendResponse resp = Serializer.Deserialize<AccordSendFriendResponse>(BytesToStream(data));
                    DebugPort(CMD.CONTACTS_UPDATE, resp);
					// A contact push changes no list itself. Each friend state asks for a fresh
					// copy of the list it affects: request state refreshes requests, good friend
					// refreshes contacts, and sent strength refreshes the wish list.
					if (resp.friendState == FriendState.request)
                    {
                        SendRequestContactsRequestList();
                    }
                    else if (resp.friendState == FriendState.goodFriend)
                    {
                        SendRequestContactsList();
                    }
                    else if(resp.friendState == FriendState.sendPhy)
                    {
                        SendRequestContactsWishList();
                    }
                }
                break;
                #endregion
            case CMD.NOTICE_ROLL:
                {
                    AccordSendBulletinResponse resp = Serializer.Deserialize<AccordSendBulletinResponse>(BytesToStream(data));
                    DebugPort(CMD.NOTICE_ROLL, resp);
                    // Every message body in the roll push is queued through _game._noticeManage in
                    // the order received.
                    foreach (MsgBody body in resp.msgBody)
                    {
                        _game._noticeManage.AddNotice(body);
                    }
                }
                break;
            #region 竞技场
            case CMD.ARENA_INIT:
                {
                    ShowArenaResponse resp = Serializer.Deserialize<ShowArenaResponse>(BytesToStream(data));
                    DebugPort(CMD.ARENA_INIT, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // A lower rank number here counts as a change. For example, going from 50
                        // to 42 sets _myRankChange, while going from 42 to 50 leaves it as it was.
                        if (_playerInfo._arenaInfo._myRank > resp.rankOrder)
                        {
                            _playerInfo._arenaInfo._myRankChange = true;
                        }
                        _playerInfo._arenaInfo._myRank = resp.rankOrder;
                        // The rank is stored twice, once in the arena info and once in _arenaRank
                        // on the player, which CMD_GET_PLAYER_INFO also sets.
                        _playerInfo._arenaRank = resp.rankOrder;
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.ARENA_FORMATION_GET:
                {
                    ShowArenaFormationResponse resp = Serializer.Deserialize<ShowArenaFormationResponse>(BytesToStream(data));
                    DebugPort(CMD.ARENA_FORMATION_GET, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The defense formation is replaced with the reply's formation, and the
                        // defense-change tip is reset.
                        _playerInfo._arenaInfo._defenseFormation = resp.formation;
                        _playerInfo._arenaInfo.ResetDefenseChangeTip();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.ARENA_FORMATION_SET_UP:
                {
                    SetUpArenaFormationResponse resp = Serializer.Deserialize<SetUpArenaFormationResponse>(BytesToStream(data));
                    DebugPort(CMD.ARENA_FORMATION_SET_UP, resp);
                    // Setting up the arena formation changes nothing locally; only a failure is
                    // reported.
                    if (resp.messageResponse.state != 0)
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            #endregion

            #region 军团

            case CMD.SOCIETY_STATE_CHECK:
                {
                    AskSociatyIdResponse resp = Serializer.Deserialize<AskSociatyIdResponse>(BytesToStream(data));
                    DebugPort(CMD.SOCIETY_STATE_CHECK, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // Only the society id is stored, without the rest of the base info that
                        // SOCIETY_CHECK loads.
                        _playerInfo._societyInfo._baseInfo._id = resp.sociatyId;
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.SOCIETY_MEMBER_BE_REMOVED:
                {
                    SocietyMemberBeRemovedResponse resp = Serializer.Deserialize<SocietyMemberBeRemovedResponse>(BytesToStream(data));
                    DebugPort(CMD.SOCIETY_MEMBER_BE_REMOVED, resp);
                    // The pushed society id is written with no state check, so the server's value
                    // replaces the local one directly.
                    _playerInfo._societyInfo._baseInfo._id = resp.societyId;
                }
                break;
            case CMD.SOCIETY_CHECK_DONATE:
                {
                    SociatyCheckContributeResponse resp = Serializer.Deserialize<SociatyCheckContributeResponse>(BytesToStream(data));
                    DebugPort(CMD.SOCIETY_CHECK_DONATE, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        PGSocietyBaseInfo s_info = getGame()._playerInfo._societyInfo._baseInfo;
                    }
                }
                break;
            #endregion

            #region 全球历程推送

            case CMD.GLOBAL_EVENT_PUST:
                {
                    RoleAccumulateUpdateResponse resp = Serializer.Deserialize<RoleAccumulateUpdateResponse>(BytesToStream(data));
                    DebugPort(CMD.GLOBAL_EVENT_PUST, resp);
                    // A null player ends the whole method with return instead of break; nothing
                    // after the switch runs either way.
                    if (_playerInfo == null)
                    {
                        return;
                    }
                    _playerInfo.UpdateGolbalEvent(resp.roleAccumulates);
                }
                break;
            #endregion

            #region 消耗推送

            case CMD.GLOBAL_ITEM_STATUS_PUST:
                {
                    GAItemStatusResponse resp = Serializer.Deserialize<GAItemStatusResponse>(BytesToStream(data));
                    DebugPort(CMD.GLOBAL_ITEM_STATUS_PUST, resp);
                    // Every item-status push becomes an analytics event with an amount argument.
                    // Its id joins the money type, the circle and the source with underscores, for
                    // example Diamond_GAGet followed by an underscore and the source.
                    Dictionary<string, object> event_args = new Dictionary<string, object>();
                    event_args.Add("amount", resp.amount);
                    string eventId = string.Format("{0}_{1}_{2}", resp.type.ToString(), resp.circle.ToString(), resp.source);
                    GATransit.Event(eventId, event_args);
                    // Only diamonds are also reported as a reward when gained or a purchase when
                    // used; other money types produce just the event above.
                    if (resp.type == MoneyType.Diamond)
                    {
                        if (resp.circle == GAItemCircle.GAGet)
                        {
                            GATransit.Reward(resp.amount, resp.source.ToString());
                        }
                        else if (resp.circle == GAItemCircle.GAUse)
                        {
                            GATransit.Purchase(resp.amount, resp.source.ToString());
                        }
                    }
                }
                break;
            #endregion

            #region 活动
            case CMD.ACTIVITY_FIRST_CHARGE_INIT:
                {
                    ActivityFirstChargeCheckResponse resp = Serializer.Deserialize<ActivityFirstChargeCheckResponse>(BytesToStream(data));
                    DebugPort(CMD.ACTIVITY_FIRST_CHARGE_INIT, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The charge total is stored before the boxes are chosen.
                        PGActivityManage info = getGame()._playerInfo._activityInfo;
                        info._myChargeMoney = resp.chargeTotal;

                        //按money升序排列
                        List<ActivityFirstChargeInfo> list = resp.chargeInfos;
                        list.Sort(SortFirstCharge);
                        // After sorting, the first entry becomes the small box and the second the
                        // big box. With one entry only the small box is set, and the big box keeps
                        // whatever it held before.
                        if (list.Count > 0)
                        {
                            info._firstChargeSmallBox = list[0];
                        }
                        if (list.Count > 1)
                        {
                            info._firstChargeBigBox = list[1];
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }

                }
                break;

            case CMD.ACTIVITY_CHECK:
                {
                    ActivityAllResponse resp = Serializer.Deserialize<ActivityAllResponse>(BytesToStream(data));
                    DebugPort(CMD.ACTIVITY_CHECK, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        PGActivityManage info = getGame()._playerInfo._activityInfo;
                        // CleanAll runs before anything is added, so every activity list reflects
                        // only this reply.
                        info.CleanAll();
                        foreach (ActivityNormalInfo it in resp.normalInfos)
                        {
                            PGActivityNormalInfo n_info = new PGActivityNormalInfo();
                            n_info._id = it.id;
                            n_info._baseInfo = getGame()._wsActivityInfoContainer.GetPrototype(it.dataId);
                            // An entry whose dataId has no static data is logged and skipped. It
                            // appears in neither the detail list nor the summary _activityList;
                            // this check repeats for the rank, describe, server-control and
                            // exchange entries.
                            if (n_info._baseInfo == null)
                            {
                                Debug.LogError("Can not find activity with id:" + it.id + " dataId:" + it.dataId);
                                continue;
                            }
                            n_info._myCondition = it.myCondition;
                            n_info._startTime = Tools.WSTools.GetDateStr(it.startTime, true);
                            n_info._endTime = Tools.WSTools.GetDateStr(it.endTime, true);
                            List<ActivityNormalAwardInfo> list = new List<ActivityNormalAwardInfo>();
                            foreach (ActivityNormalAwardInfo award in it.awardInfos)
                            {
                                // Only award tiers whose state is false are kept, and each kept
                                // tier's items are sorted by id.
                                if (!award.state)
                                {
                                    award.itemInfos.Sort(SortByItemId);
                                    list.Add(award);
                                }
                            }
                            n_info._cellList = list;
                            info._normalList.Add(n_info);
                            PGActivityInfo acInfo = new PGActivityInfo();
                            acInfo._id = n_info._id;
                            acInfo._baseInfo = n_info._baseInfo;
                            // Every activity kind adds a PGActivityInfo summary to _activityList
                            // next to its detail object. The summary's _hasAward comes from the
                            // detail's HasAward, or false for rank, welcome-back and describe
                            // entries.
                            acInfo._hasAward = n_info.HasAward();
                            info._activityList.Add(acInfo);
                        }
                        foreach (ActivityRankInfo it in resp.rankInfos)
                        {
                            PGActivityRankInfo r_info = new PGActivityRankInfo();
                            r_info._id = it.id;
                            r_info._baseInfo = getGame()._wsActivityInfoContainer.GetPrototype(it.dataId);
                            if (r_info._baseInfo == null)
                            {
                                Debug.LogError("Can not find activity with id:" + it.id + " dataId:" + it.dataId);
                                continue;
                            }
                            r_info._myRank = it.myRank;
                            r_info._startTime = Tools.WSTools.GetDateStr(it.startTime, true);
                            r_info._endTime = Tools.WSTools.GetDateStr(it.endTime, true);
                            List<ActivityRankAwardInfo> list = new List<ActivityRankAwardInfo>();
                            // Unlike normal activities, rank activities keep every award tier,
                            // with only the items inside each tier sorted.
                            foreach (ActivityRankAwardInfo award in it.awardInfos)
                            {
                                award.itemInfos.Sort(SortByItemId);
                                list.Add(award);
                            }
                            r_info._cellList = list;
                            r_info._rankList = it.players;
                            info._rankList.Add(r_info);
                            PGActivityInfo acInfo = new PGActivityInfo();
                            acInfo._id = r_info._id;
                            acInfo._baseInfo = r_info._baseInfo;
                            acInfo._hasAward = false;
                            info._activityList.Add(acInfo);
                        }
                        // A non-null fundInfo produces two fund objects, for grow and welfare,
                        // sharing isBuy and buyCount but each with its own finished-id list. Their
                        // static data comes from the activity type, not from a dataId.
                        if (resp.fundInfo != null)
                        {
                            PGActivityFundInfo f_info = new PGActivityFundInfo();
                            PGActivityFundInfo f_info2 = new PGActivityFundInfo();
                            f_info._baseInfo = getGame()._wsActivityInfoContainer.GetPrototype(WSActivityType.Fund_Grow);
                            f_info._id = f_info._baseInfo._id;
                            f_info._isBuy = resp.fundInfo.isBuy;
                            f_info._buyCount = resp.fundInfo.buyCount;
                            f_info._doneList = resp.fundInfo.fundFinishIds;
                            f_info.Init();
                            f_info2._baseInfo = getGame()._wsActivityInfoContainer.GetPrototype(WSActivityType.Fund_Welfare);
                            f_info2._id = f_info2._baseInfo._id;
                            f_info2._isBuy = resp.fundInfo.isBuy;
                            f_info2._buyCount = resp.fundInfo.buyCount;
                            f_info2._doneList = resp.fundInfo.welfareFinishIds;
                            f_info2.Init();
                            info._fundInfo = f_info;
                            info._welfareInfo = f_info2;
                            PGActivityInfo acInfo = new PGActivityInfo();
                            acInfo._id = f_info._id;
                            acInfo._baseInfo = f_info._baseInfo;
                            acInfo._hasAward = f_info.HasAward();
                            info._activityList.Add(acInfo);
                            acInfo = new PGActivityInfo();
                            acInfo._id = f_info2._id;
                            acInfo._baseInfo = f_info2._baseInfo;
                            acInfo._hasAward = f_info2.HasAward();
                            info._activityList.Add(acInfo);
                        }
                        // The share activity's done list comes from shareIds. Only its summary is
                        // added to _activityList.
                        if (resp.wxShareInfo != null)
                        {
                            PGActivityShareWxInfo f_info = new PGActivityShareWxInfo();
                            f_info._baseInfo = getGame()._wsActivityInfoContainer.GetPrototype(WSActivityType.Share_Wx);
                            f_info._id = f_info._baseInfo._id;
                            f_info._doneList = resp.wxShareInfo.shareIds;
                            PGActivityInfo acInfo = new PGActivityInfo();
                            acInfo._id = f_info._id;
                            acInfo._baseInfo = f_info._baseInfo;
                            acInfo._hasAward = f_info.HasAward();
                            info._activityList.Add(acInfo);
                        }
                        // The welcome-back activity keeps the reply's info object and its static
                        // data, found by activity type.
                        if (resp.welcomeOldInfo != null)
                        {
                            WSActivityInfo wsInfo = getGame()._wsActivityInfoContainer.GetPrototype(WSActivityType.Old_User_Return);
                            info._oldInfo = new PGActivityWelcomeOldInfo();
                            info._oldInfo._welcomeOldInfo = resp.welcomeOldInfo;
                            info._oldInfo._baseInfo = wsInfo;
                            PGActivityInfo acInfo = new PGActivityInfo();
                            acInfo._id = wsInfo._id;
                            acInfo._baseInfo = wsInfo;
                            acInfo._hasAward = false;
                            info._activityList.Add(acInfo);
                        }
                        //活动描述
                        foreach (ActivityDescribeInfo it in resp.describeInfos)
                        {
                            PGActivityDescribeInfo d_info = new PGActivityDescribeInfo();
                            d_info._id = it.id;
                            d_info._baseInfo = getGame()._wsActivityInfoContainer.GetPrototype(it.dataId);
                            // Describe entries hold only static data and dates, so no award check
                            // is made for them.
                            if (d_info._baseInfo == null)
                            {
                                Debug.LogError("Can not find activity with id:" + it.id + " dataId:" + it.dataId);
                                continue;
                            }
                            d_info._startTime = Tools.WSTools.GetDateStr(it.startTime, true);
                            d_info._endTime = Tools.WSTools.GetDateStr(it.endTime, true);
                            info._describeList.Add(d_info);
                            PGActivityInfo acInfo = new PGActivityInfo();
                            acInfo._id = d_info._id;
                            acInfo._baseInfo = d_info._baseInfo;
                            acInfo._hasAward = false;
                            info._activityList.Add(acInfo);
                        }
                        foreach (ActivityServerControlInfo it in resp.serverControlInfos)
                        {
                            PGActivityServerControlInfo s_info = new PGActivityServerControlInfo();
                            s_info._id = it.id;
                            s_info._baseInfo = getGame()._wsActivityInfoContainer.GetPrototype(it.dataId);
                            if (s_info._baseInfo == null)
                            {
                                Debug.LogError("Can not find activity with id:" + it.id + " dataId:" + it.dataId);
                                continue;
                            }
                            s_info._startTime = Tools.WSTools.GetDateStr(it.startTime, true);
                            s_info._endTime = Tools.WSTools.GetDateStr(it.endTime, true);
                            List<ActivityServerControlAwardInfo> list = new List<ActivityServerControlAwardInfo>();
                            foreach (ActivityServerControlAwardInfo award in it.awardInfos)
                            {
                                // Server-control tiers keep all awards with sorted items, and
                                // SortCell orders the tiers before HasAward reads them.
                                award.itemInfos.Sort(SortByItemId);
                                list.Add(award);
                            }
                            s_info._cellList = list;
                            s_info.SortCell();
                            info._serverControlList.Add(s_info);
                            PGActivityInfo acInfo = new PGActivityInfo();
                            acInfo._id = s_info._id;
                            acInfo._baseInfo = s_info._baseInfo;
                            acInfo._hasAward = s_info.HasAward();
                            info._activityList.Add(acInfo);
                        }
						
						//兑换
                        foreach (ActivityExchangeInfo it in resp.exchangeInfos)
                        {
                            PGActivityExchangeInfo e_info = new PGActivityExchangeInfo();
                            e_info._id = it.id;
                            e_info._baseInfo = getGame()._wsActivityInfoContainer.GetPrototype(it.dataId);
                            if (e_info._baseInfo == null)
                            {
                                Debug.LogError("Can not find activity with id:" + it.id + " dataId:" + it.dataId);
                                continue;
                            }
                            e_info._startTime = Tools.WSTools.GetDateStr(it.startTime, true);
                            e_info._endTime = Tools.WSTools.GetDateStr(it.endTime, true);
                            // Exchange entries keep the reply's award list as is, without the item
                            // sorting applied to the other kinds.
                            e_info._cellList = it.awardInfos;
                            info._exchangeList.Add(e_info);
                            PGActivityInfo acInfo = new PGActivityInfo();
                            acInfo._id = e_info._id;
                            acInfo._baseInfo = e_info._baseInfo;
                            acInfo._hasAward = e_info.HasAward();
                            info._activityList.Add(acInfo);
                        }

                        // SortAllList runs once after all kinds are added.
                        info.SortAllList();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }

                }
                break;

            case CMD.ACTIVITY_GIFT_INIT:
                {
                    ShowLimitActivityResponse resp = Serializer.Deserialize<ShowLimitActivityResponse>(BytesToStream(data));
                    DebugPort(CMD.ACTIVITY_GIFT_INIT, resp);
                    // A gift reply with a failure state sets _giftInfo to null, so a failed reply
                    // clears the gift activity instead of leaving an old one in place.
                    PGActivityManage info = _playerInfo._activityInfo;
                    if (resp.messageResponse.state == 0)
                    {
                        PGActivityGiftInfo gift_info = new PGActivityGiftInfo();
                        gift_info._startTime = resp.startTime;
                        gift_info._endTime = resp.endTime;
                        gift_info._cellList = resp.awards;
                        info._giftInfo = gift_info;
                    }
                    else
                    {
                        info._giftInfo = null;
                    }
                }
                break;

            case CMD.ACTIVITY_VIP_GIFT_INIT:
                {
                    ShowVipLimitActivityResponse resp = Serializer.Deserialize<ShowVipLimitActivityResponse>(BytesToStream(data));
                    DebugPort(CMD.ACTIVITY_VIP_GIFT_INIT, resp);
                    // The VIP gift follows the same rule as the gift above: success builds a new
                    // object, failure sets it to null.
                    PGActivityManage info = getGame()._playerInfo._activityInfo;
                    if (resp.messageResponse.state == 0)
                    {
                        PGActivityVipGiftInfo gift_info = new PGActivityVipGiftInfo();
                        gift_info._startTime = resp.startTime;
                        gift_info._endTime = resp.endTime;
                        gift_info._cellList = resp.awards;
                        info._vipGiftInfo = gift_info;
                    }
                    else
                    {
                        info._vipGiftInfo = null;
                    }
                }
                break;
            case CMD.ACTIVITY_SEVEN_INIT:
                {
                    ActivitySevenInitResponse resp = Serializer.Deserialize<ActivitySevenInitResponse>(BytesToStream(data));
                    DebugPort(CMD.ACTIVITY_SEVEN_INIT, resp);
                    PGActivityManage info = getGame()._playerInfo._activityInfo;
                    if (resp.messageResponse.state == 0)
                    {
                        // The seven-day info starts from InitBaseData, and each server day is
                        // filled into the day object FindDayInfo returns for that day number.
                        PGActivitySevenInfo seven_info = new PGActivitySevenInfo();
                        seven_info._curDay = resp.curDay;
                        seven_info.InitBaseData();
                        foreach (ActivitySevenDayInfo day in resp.dayInfos)
                        {
                            PGActivitySevenDayInfo DayInfo = seven_info.FindDayInfo(day.day);
                            DayInfo._isLoginAward = day.isLoginAward;
                            DayInfo._isHalfPriceBuy = day.isHalfPriceBuy;
                            DayInfo._halfLeftNum = day.halfLeftNum;
                            // Both mission lists of a day are cleared before filling, with static
                            // data for each mission looked up by its id in the seven-day
                            // achievement container.
                            DayInfo._missionOneList.Clear();
                            foreach (ActivitySevenMissionInfo mission in day.missionOne)
                            {
                                PGActivitySevenMissionInfo m_info = new PGActivitySevenMissionInfo();
                                m_info._id = mission.id;
                                m_info._baseInfo = getGame()._wsActivitySevenAchieveContainer.GetPrototype(mission.id);
                                m_info._isGet = mission.isGet;
                                m_info._myProgress = mission.myCondition;
                                DayInfo._missionOneList.Add(m_info);
                            }
                            DayInfo._missionTwoList.Clear();
                            foreach (ActivitySevenMissionInfo mission in day.missionTwo)
                            {
                                PGActivitySevenMissionInfo m_info = new PGActivitySevenMissionInfo();
                                m_info._id = mission.id;
                                m_info._baseInfo = getGame()._wsActivitySevenAchieveContainer.GetPrototype(mission.id);
                                m_info._isGet = mission.isGet;
                                m_info._myProgress = mission.myCondition;
                                DayInfo._missionTwoList.Add(m_info);
                            }
                            seven_info._dayList.Add(DayInfo);
                        }
                        // On success the seven-day info is replaced by the new object; on failure
                        // it is set to null.
                        info._sevenInfo = seven_info;
                    }
                    else
                    {
                        info._sevenInfo = null;
                    }
                }
                break;

            case CMD.ACTIVITY_ONLINE_CHECK:
                {
                    ActivityOnlineResponse resp = Serializer.Deserialize<ActivityOnlineResponse>(BytesToStream(data));
                    DebugPort(CMD.ACTIVITY_ONLINE_CHECK, resp);
                    // The online reward timer is started only with success and a curId above 0. A
                    // failure or a curId of 0 hides the widget instead.
                    RPGManageUIScript hud = _rpgDelegate._uiScript;
                    if (resp.messageResponse.state == 0 && resp.curId > 0)
                    {
                        hud.InitActivityOnline(resp.endTime, resp.curId);
                    }
                    else
                    {
                        // no online reward left
                        hud.ShowOneTimeActivity(hud._activityOnline.gameObject, false);
                    }
                }
                break;

            case CMD.ACTIVITY_ONLINE_GET:
                {
                    ActivityOnlineAwardResponse resp = Serializer.Deserialize<ActivityOnlineAwardResponse>(BytesToStream(data));
                    DebugPort(CMD.ACTIVITY_ONLINE_GET, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // The reward drop is applied to the inventory before the award window
                        // shows it.
                        _playerInfo.UpdateItemsByDropresult(resp.dropResult, true);
                        ShowAwardUI(Tools.Language.Get("在线豪礼"), resp.dropResult);
                        // the server names the next reward and its time
                        SendActivityOnlineCheck();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            #endregion

            #region 副本状态

            case CMD.GLOBAL_INSTANCE_STATE:
                {
                    GlobalInstanceStateResponse resp = Serializer.Deserialize<GlobalInstanceStateResponse>(BytesToStream(data));
                    DebugPort(CMD.GLOBAL_INSTANCE_STATE, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        // Only the mine-news flag is taken from the global instance state;
                        // failures are ignored.
                        _playerInfo._worldMine._isNewsInWorldMine = resp.RobMine;
                    }
                }
                break;
            #endregion

            #region FB分享奖励
            // the share state the share page (UIFbSharePanel) shows once its own handler runs
            case CMD.VIETNAM_FB_SHARE_CHECK:
                {
                    VietnamFbCheckResponse resp = Serializer.Deserialize<VietnamFbCheckResponse>(BytesToStream(data));
                    // The share flags and drop id are set only on success, with no message on
                    // failure. Decoding is not logged through DebugPort in these three cases.
                    if (resp.messageResponse.state == 0)
                    {
                        _playerInfo._isShareFbToday = resp.isShareToday;
                        _playerInfo._isShareFbAward = resp.isShareAward;
                        _playerInfo._shareFbDropId = resp.shareDropId;
                    }
                }
                break;
            case CMD.VIETNAM_FB_SHARE_SUCCESS:
                // A successful share only sets the shared-today flag; the award flag changes only
                // through VIETNAM_FB_SHARE_AWARD.
                if (Serializer.Deserialize<VietnamFbShareSuccessResponse>(BytesToStream(data)).messageResponse.state == 0)
                {
                    _playerInfo._isShareFbToday = true;
                }
                break;
            case CMD.VIETNAM_FB_SHARE_AWARD:
                if (Serializer.Deserialize<VietnamFbShareAwardResponse>(BytesToStream(data)).messageResponse.state == 0)
                {
                    _playerInfo._isShareFbAward = true;
                }
                break;
            #endregion
        }
    }
}
