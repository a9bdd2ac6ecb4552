/*
 * Holds the player's hero instance progress as a list of HeroInstanceInfo and answers lookups
 * against it. It also reads the hero instance and hero stage prototype containers through
 * Game.getGame(). GetHeroInstanceByStageId combines player level, the stage prototype's _first
 * flag and the recorded won stage ids to decide whether a hero stage is reachable.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ixteTro;

public class PGHeroInstance
{
    public List<HeroInstanceInfo> _heroInstanceList = new List<HeroInstanceInfo>();

    public WSHeroInstanceInfo GetBase(int heroInstanceId)
    {
        WSHeroInstanceInfoContainer container = Game.getGame()._wsHeroInstanceInfoContainer;
        WSHeroInstanceInfo info = container.GetPrototype(heroInstanceId);
        return info;
    }

    /// <summary>
    /// Linear search that returns the first entry with the id, or null when the player has no
    /// progress for that instance.
    /// </summary>
    public HeroInstanceInfo GetHeroInstance(int heroInstanceId)
    {
        foreach (HeroInstanceInfo heroInstance in _heroInstanceList)
        {
            if (heroInstance.heroInstanceId == heroInstanceId)
            {
                return heroInstance;
            }
        }
        return null;
    }

    public bool GetHeroInstanceByStageId(int stageId)
    {
        WSHeroInstanceInfoContainer container = Game.getGame()._wsHeroInstanceInfoContainer;
        WSHeroInstanceInfo info = container.GetPrototypeByStageId(stageId);
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        // The level gate comes first; below _limitLevel nothing else is checked.
        if (playerInfo._level < info._limitLevel)
        {
            return false;
        }

        WSHeroStageInfoContainer container2 = Game.getGame()._wsHeroStageInfoContainer;
        WSHeroStageInfo info2 = container2.GetPrototype(stageId);
        // A stage flagged _first is reachable as soon as the level gate passes, without any
        // recorded wins.
        if (info2._first)
        {
            return true;
        }

        foreach (HeroInstanceInfo heroInstance in _heroInstanceList)
        {
            if (heroInstance.heroInstanceId == info._id)
            {
                int temp = info._stageIds.IndexOf(stageId);
                if (heroInstance.heroStageIds.Count >= temp)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Searches every hero instance, so a stage counts as won if any instance lists its id.
    /// </summary>
    public bool CheckHeroStageWin(int stageId)
    {
        foreach (HeroInstanceInfo heroInstance in _heroInstanceList)
        {
            if (heroInstance.heroStageIds.Contains(stageId))
            {
                return true;
            }
        }
        return false;
    }
}
