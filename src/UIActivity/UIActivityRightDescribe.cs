/*
 * Fills an activity description panel's title, time-range and intro labels from the info passed to
 * Init; nothing here updates them again afterwards.
 */
using UnityEngine;

public class UIActivityRightDescribe : MonoBehaviour
{
    public UILabel _labeltTitle;
    public UILabel _labelTime;
    public UILabel _labelIntro;

    //--------------------------------------

    private PGActivityDescribeInfo _describeInfo;

    public void Init(PGActivityDescribeInfo info)
    {
        _describeInfo = info;
        _labeltTitle.text = _describeInfo._baseInfo._name;
        _labelTime.text = Language.Get( "活动时间：{0} 至 {1}", _describeInfo._startTime, _describeInfo._endTime );

        // Each [n] marker in the intro becomes the platform newline, so the label breaks lines
        // there.
        string introduce = _describeInfo._baseInfo._intro.Replace("[n]", System.Environment.NewLine); 
        _labelIntro.text = introduce;
    }
}
