using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One step of the beginners' guide: which guide it is and when it starts
/// (player level, an earlier guide done, a common stage passed), and what the guide says first.
/// </summary>
public class WSGuideInfo
{
    public int _id;
    public WSGuideType _type;
    public int _needLevel;
    public int _needGuide;          // guide id that must be done first, 0 for none
    public int _needStage;          // common stage that must be passed first, 0 for none
    public string _talkBegin;
    public string _talkBeginSound;
}

/// <summary>
/// The guides in the order they are offered (PGGuideManage takes the first one whose conditions hold).
/// Loaded by WSGuideContainer.LoadData.
/// </summary>
public class WSGuideInfoContainer
{
    public List<WSGuideInfo> _prototypeList = new List<WSGuideInfo>();
}
