/*
 * Keeps the player's explore progress as an ordered list of stages. InitStageList turns server
 * enemy records into PGExploreStage objects and keeps only those whose prototype type is NORMAL,
 * in the order received. The query methods then read that ordered list. A stage becomes attackable
 * only once the stage before it is at PassAndBox, and GetCurStageList picks the group of five in
 * play. UpdateState advances one stage a single step per call. The cost of changing guides is
 * checked against the player's card soul on the game singleton.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PGExploreInfo
{
          public bool _isInProgress;

          public bool _isAllDie;

          public int _changeGuideCost;

          public int _curProgress;

          public int _resetCount;

          public int _leftCount;

          public int _buyCount;

          public ixteTro.ExploreProductInfo _productInfo;

          public List<ixteTro.ExploreGuideInfo> _guideList = new List<ixteTro.ExploreGuideInfo>();

          public List<PGExploreStage> _normalStageList = new List<PGExploreStage>();

          public bool canChangeGuide()
          {
                    // Passes when card soul equals or exceeds the cost: for example, 30 soul
                    // against a cost of 30 returns true.
                    if (Game.getGame()._playerInfo._cardSoul >= this._changeGuideCost)
                    {
                              return true;
                    }
                    return false;
          }

          public void InitStageList(List<ixteTro.ExploreEnemy> enemyList)
          {
                    // Clearing first makes repeated calls replace the list rather than append to
                    // it.
                    this._normalStageList.Clear();

                    foreach (ixteTro.ExploreEnemy it in enemyList)
                    {
                              PGExploreStage pgExploreStage = new PGExploreStage();
                              pgExploreStage._id = it.stepId;
                              pgExploreStage._name = it.name;
                              pgExploreStage._level = it.level;
                              pgExploreStage._icon = it.icon;
                              pgExploreStage._unitList = it.units;
                              pgExploreStage._curState = it.curState;
                              // InitInfo must run before the type check below because it loads
                              // _baseInfo; stages of any other type are built and then dropped.
                              pgExploreStage.InitInfo();
                              if (pgExploreStage._baseInfo._type == WSExploreStageType.NORMAL)
                              {
                                        this._normalStageList.Add(pgExploreStage);
                              }
                    }
          }

          /// <summary>
          /// Only a stage still in FAIL can be attacked. The first stage needs no predecessor, and
          /// any later one needs the stage just before it at PassAndBox; PassButNoBox is not
          /// enough. An unknown id, or a matched stage in another state, gives false.
          /// </summary>
          public bool IsNormalStageAttackable(int id)
          {
                    for (int i = 0; i < this._normalStageList.Count; i++)
                    {
                              PGExploreStage pgExploreStage = this._normalStageList[i];
                              if (pgExploreStage._id == id && pgExploreStage._curState == ixteTro.ExploreEnemyState.FAIL)
                              {
                                        if (i == 0)
                                        {
                                                  return true;
                                        }
                                        if (this._normalStageList[i - 1]._curState == ixteTro.ExploreEnemyState.PassAndBox)
                                        {
                                                  return true;
                                        }
                                        return false;
                              }
                    }
                    return false;
          }

          public bool IsHideStageAttackable(int id)
          {
                    return false;
          }

          public bool IsHideStageAvaliable(PGExploreHideId id)
          {
                    return false;
          }

          public PGExploreStage GetHideStage(PGExploreHideId id)
          {
                    return null;
          }

          /// <summary>
          /// Linear search by id that returns the first match, or null when no stage has that id.
          /// </summary>
          public PGExploreStage GetNormalStage(int id)
          {
                    foreach (PGExploreStage it in this._normalStageList)
                    {
                              if (it._id == id)
                              {
                                        return it;
                              }
                    }
                    return null;
          }

          /// <summary>
          /// Finds the first FAIL stage and returns the one before it, or the last stage when none
          /// is FAIL. For example, the states Pass, Pass, FAIL give index 1. A FAIL at index 0
          /// leaves num at -1, so the result is null.
          /// </summary>
          public PGExploreStage GetLastWinStage()
          {
                    bool flag = true;
                    int num = 0;
                    for (int i = 0; i < this._normalStageList.Count; i++)
                    {
                              if (this._normalStageList[i]._curState == ixteTro.ExploreEnemyState.FAIL)
                              {
                                        num = i - 1;
                                        flag = false;
                                        break;
                              }
                    }
                    if (flag)
                    {
                              return this._normalStageList[this._normalStageList.Count - 1];
                    }
                    if (num >= 0)
                    {
                              return this._normalStageList[num];
                    }
                    return null;
          }

          /// <summary>
          /// Each call moves the matched stage one step: FAIL becomes PassButNoBox, then
          /// PassButNoBox becomes PassAndBox. Only the second step increments _curProgress. A stage
          /// already at PassAndBox, or an unknown id, changes nothing.
          /// </summary>
          public void UpdateState(int stageId)
          {
                    foreach (PGExploreStage it in this._normalStageList)
                    {
                              if (it._id == stageId)
                              {
                                        if (it._curState == ixteTro.ExploreEnemyState.FAIL)
                                        {
                                                  it._curState = ixteTro.ExploreEnemyState.PassButNoBox;
                                        }
                                        else if (it._curState == ixteTro.ExploreEnemyState.PassButNoBox)
                                        {
                                                  it._curState = ixteTro.ExploreEnemyState.PassAndBox;
                                                  this._curProgress++;
                                        }
                                        break;
                              }
                    }
          }

          /// <summary>
          /// Stages are grouped in fives (indices 0-4, 5-9 and 10-14), and the first group whose
          /// last stage is not PassAndBox is returned. For example, index 4 at PassAndBox and index
          /// 9 not gives indices 5 to 9. Index 4, and index 9 when it is reached, are read
          /// directly, so the list must be at least that long.
          /// </summary>
          public List<PGExploreStage> GetCurStageList()
          {
                    int num = 0;
                    int num2 = 0;
                    List<PGExploreStage> list = new List<PGExploreStage>();
                    if (this._normalStageList[4]._curState != ixteTro.ExploreEnemyState.PassAndBox)
                    {
                              num = 0;
                              num2 = 4;
                    }
                    else if (this._normalStageList[9]._curState != ixteTro.ExploreEnemyState.PassAndBox)
                    {
                              num = 5;
                              num2 = 9;
                    }
                    else
                    {
                              num = 10;
                              num2 = 14;
                    }
                    for (int i = num; i <= num2; i++)
                    {
                              // Keeps the range from running past a list shorter than the group's
                              // end index, such as a third group in a list of fewer than 15.
                              if (i < this._normalStageList.Count)
                              {
                                        list.Add(this._normalStageList[i]);
                              }
                    }
                    return list;
          }

          /// <summary>
          /// True only when every stage is at PassAndBox; an empty list also gives true.
          /// </summary>
          public bool IsFinish()
          {
                    bool result = true;
                    foreach (PGExploreStage it in this._normalStageList)
                    {
                              if (it._curState != ixteTro.ExploreEnemyState.PassAndBox)
                              {
                                        result = false;
                                        break;
                              }
                    }
                    return result;
          }
}
