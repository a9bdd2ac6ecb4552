/*
 * Holds one explore stage's server data together with its prototype, which InitInfo fetches by id.
 * IsAttackable reads that prototype's type and defers to the player's explore info, so InitInfo
 * must run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class PGExploreStage
{
          public int _id;

          public string _name;

          public int _level;

          public string _icon;

          public ixteTro.ExploreEnemyState _curState;

          public WSExploreStageInfo _baseInfo;

          public List<ixteTro.ExploreEnemyUnit> _unitList = new List<ixteTro.ExploreEnemyUnit>();

          public void InitInfo()
          {
                    this._baseInfo = Game.getGame()._wsExploreStageContainer.GetPrototype(this._id);
          }

          /// <summary>
          /// NORMAL stages use the ordering check in the player's explore info; every other type
          /// goes to the hidden-stage check.
          /// </summary>
          public bool IsAttackable()
          {
                    if (this._baseInfo._type == WSExploreStageType.NORMAL)
                    {
                              return Game.getGame()._playerInfo._exploreInfo.IsNormalStageAttackable(this._id);
                    }
                    return Game.getGame()._playerInfo._exploreInfo.IsHideStageAttackable(this._id);
          }
}
