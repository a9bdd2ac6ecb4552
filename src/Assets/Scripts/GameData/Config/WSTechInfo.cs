/*
 * Holds one config record with an id, a level, a quality and three paired name and intro strings.
 */
using UnityEngine;

public class WSTechInfo
{
    public int _id = 0;
    public int _level = 0;
    public QualityType _qualityType;
    public string _nameGong;
    public string _introGong;
    public string _nameQiang;
    public string _introQiang;
    public string _nameQi;
    public string _introQi;
}
