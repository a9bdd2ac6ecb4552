/*
 * Carries one description-only activity: its id, base config, and start and end time strings.
 */
using UnityEngine;
using ixteTro;

public class PGActivityDescribeInfo {
    public int _id;
    public WSActivityInfo _baseInfo;
    public string _startTime;
    public string _endTime;
    public PGActivityDescribeInfo()
    {

    }
}
