/*
 * Keeps the player's proving instance records and answers two lookups over them: by instance id
 * and by a contained stage id.
 */
using UnityEngine;
using System.Collections.Generic;
using ixteTro;

public class PGProvingInstance
{
    public List<ProvingInstanceInfo> _provingList = new List<ProvingInstanceInfo>();

    /// <summary>
    /// Returns the matching record; null means no record exists for that instance id.
    /// </summary>
    public ProvingInstanceInfo CheckInstanceIsOpen(int provingId)
    {
        foreach (ProvingInstanceInfo provingInstance in _provingList)
        {
            if (provingInstance.instanceId == provingId)
            {
                return provingInstance;
            }
        }
        return null;
    }

    /// <summary>
    /// True if any instance's stageIds contains the id; instances and their ids are scanned in list
    /// order.
    /// </summary>
    public bool IsStageAttacked(int stageId)
    {
        for (int i = 0; i < this._provingList.Count; i++)
        {
            ProvingInstanceInfo instance = this._provingList[i];
            for (int j = 0; j < instance.stageIds.Count; j++)
            {
                int instanceStageId = instance.stageIds[j];
                if (instanceStageId == stageId)
                {
                    return true;
                }
            }
        }

        return false;
    }
}
