/*
 * Pairs an activity id and its config with a flag for a pending award.
 */
using UnityEngine;
using ixteTro;

public class PGActivityInfo {
    public int _id;
    public bool _hasAward;
    public WSActivityInfo _baseInfo;
    public PGActivityInfo()
    {
    }

}
