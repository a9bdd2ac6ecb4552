/*
 * Formats one log row as text by sendType. Type 1 fills a template from the log prototype, type 2
 * shows the first parameter as is, and type 3 shows a month and day header. Any other type keeps
 * the error string. Types 1 and 2 are prefixed with the log time as HH:mm.
 */
using UnityEngine;
using ixteTro;

public class UISocietyLogCell : OWTableViewCell
{
    public UILabel _label;

    void Start()
    {

    }

    public void UpdateInfo(LogBody info)
    {
        string resultStr = Language.Get("日志类型有误");
        if (info.sendType == 1)
        {
            WSSocietyLogContainer socitetyLogContainer = Game.getGame()._wsSocietyLogContainer;
            WSSocietyLog log = socitetyLogContainer.GetPrototype(info.logId);
            if (log != null)
            {
                resultStr = log._content;
                // Placeholders are numbered from 1: param[0] replaces %var1%, param[1] replaces
                // %var2%, and so on. A placeholder with no matching parameter stays in the text.
                for (int i = 0; i < info.param.Count; i++)
                {
                    string replaceString = "%var" + (i + 1) + "%";
                    resultStr = resultStr.Replace(replaceString, info.param[i]);
                }
            }
            else
            {
                resultStr = Language.Get("没有找到相应的日志原型:" + info.logId);
            }
            System.DateTime dateTime = WSTools.DateTimeSince1970AddMilliseconds(info.logTime);
            resultStr = string.Format("{0:HH:mm}", dateTime) + " " + resultStr;
        }
        else if (info.sendType == 2)
        {
            // Requires param to have at least one entry.
            resultStr = info.param[0];
            System.DateTime dateTime = WSTools.DateTimeSince1970AddMilliseconds(info.logTime);
            resultStr = string.Format("{0:HH:mm}", dateTime) + " " + resultStr;
        }
        else if (info.sendType == 3)
        {
            System.DateTime dateTime = WSTools.DateTimeSince1970AddMilliseconds(info.logTime);
            // Only month and day go into the localized format, so the header shows no year or
            // time.
            resultStr = Language.Get("{0}月{1}日", dateTime.Month.ToString(), dateTime.Day.ToString());
        }
        
        _label.text = resultStr;
    }
}
