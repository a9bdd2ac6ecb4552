using System.Collections.Generic;

/// <summary>
/// Base of the two stage tables, WSCommonStageContainer and WSEliteStageContainer
/// (WSStageInfoContainer.cs), so callers such as PGInstanceInfo can walk either one.
/// Each table declares its own _prototypeList field; this base reads it through the subclass,
/// so the list seen through the base is the one LoadData filled.
/// </summary>
public class WSStageInfoContainer
{
    public List<WSStageInfo> _prototypeList
    {
        get
        {
            WSCommonStageContainer common = this as WSCommonStageContainer;
            if (common != null)
            {
                return common._prototypeList;
            }
            WSEliteStageContainer elite = this as WSEliteStageContainer;
            if (elite != null)
            {
                return elite._prototypeList;
            }
            return new List<WSStageInfo>();
        }
    }
}
