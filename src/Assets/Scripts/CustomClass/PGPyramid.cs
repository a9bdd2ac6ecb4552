using System.Collections.Generic;
using ixteTro;

/// <summary>
/// The player's place in the recommendation pyramid: whether a code is bound, the recruited
/// children and the rewards they unlock (filled by the PYRAMID_* answers).
/// </summary>
public class PGPyramid
{
    public bool _bindState;
    public List<NodeInfo> _nodes = new List<NodeInfo>();
    public List<RewardInfo> _rewards = new List<RewardInfo>();
}
