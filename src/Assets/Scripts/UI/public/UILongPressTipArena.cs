/*
 * Shows a long-press summary of an arena opponent: icon, name, rank, power and a row of general
 * heads. For NPC opponents, the heads come from the stage units listed under npcDataId, each
 * mapped to an NPC general. For players, they come from arenaPlayerOfficerInfos. Heads beyond the
 * available generals are hidden.
 */
using System.Collections.Generic;
using ixteTro;
using UnityEngine;

public class UILongPressTipArena : MonoBehaviour
{
    public UISprite _icon;
    public UILabel _labelName;
    public UILabel _labelRank;
    public UILabel _labelPower;

    public List<UI_General_Head_No_Name> _headList = new List<UI_General_Head_No_Name>();

    public void Init(ArenaPlayerInfo info)
    {
        _icon.spriteName = Game.getGame().GetPlayerIconByString(info.playerIcon);
        _labelName.text = info.playerName;
        _labelRank.text = info.playerRankOrder.ToString();
        _labelPower.text = info.playerPower.ToString();

        if (info.isNpc == true)
        {
            List<WSStageUnitInfo> stageUnitList = Game.getGame()._wsStageUnitContainer.GetPrototypeListByStageId(info.npcDataId);
            List<WSGeneralNpcInfo> npcList = new List<WSGeneralNpcInfo>();
            foreach (WSStageUnitInfo stageUnit in stageUnitList)
            {
                // A stage unit whose general id has no NPC prototype is skipped, so it takes no
                // head slot.
                WSGeneralNpcInfo npc = Game.getGame()._wsGeneralNpcContainer.GetPrototype(stageUnit._generalID);
                if (npc != null)
                {
                    npcList.Add(npc);
                }

                int index = 0;
                for (; index < _headList.Count && index < npcList.Count; index++)
                {
                    _headList[index].gameObject.SetActive(true);
                    _headList[index].Init(npcList[index]);
                }
                for (; index < _headList.Count; index++)
                {
                    _headList[index].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // Fills slots up to the shorter of the two lists, then hides the rest. For example, 5
            // heads and 3 officers show heads 0 to 2 and hide heads 3 and 4.
            int index = 0;
            for (; index < _headList.Count && index < info.arenaPlayerOfficerInfos.Count; index++)
            {
                _headList[index].gameObject.SetActive(true);
                _headList[index].Init(info.arenaPlayerOfficerInfos[index]);
            }
            for (; index < _headList.Count; index++)
            {
                _headList[index].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Destroys the tip as soon as the target's x or y scale is below 0.1.
    /// </summary>
    public void OnScaleAniFinished(Transform target)
    {
        if (target == null)
        {
            return;
        }
        if (target.localScale.x < 0.1f || target.localScale.y < 0.1f)
        {
            PGResouceManage.Instance.DestroyRes(this.gameObject, 0f);
        }
    }
}
