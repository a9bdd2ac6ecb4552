/*
 * Draws one mail row in a table view: an icon chosen by read state, the subject, the sender and
 * the send time. A click is reported back as the row index given to init, not as the mail itself.
 */
using System;
using UnityEngine;
using ixteTro;

public class UIMailCell : OWTableViewCell {

    public UISprite _icon;
    public UISprite _frame;
    public UILabel _subject;
    public UILabel _sender;
    public UILabel _sentTime;
    	
    private OnDelegateWithInt _delegate;
    private int _cellIndex;
    
	void Start () {
	}
    
    public void init(EmailInfo mail, int cellIndex, OnDelegateWithInt del) {
    	_cellIndex = cellIndex;
    	_delegate = del;

        // Sends the row's button click to OnCellDidClick on this same object.
        WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "OnCellDidClick");
        if (mail.emailIsRead) {
            _icon.spriteName = "sp_mail_open";
        } else {
            _icon.spriteName = "sp_mail";
        }
        _subject.text = mail.emailTheme;
        _sender.text = mail.emailAddResser;
        // The send time is stored as milliseconds since 1970 and is turned into a DateTime before
        // formatting.
        DateTime sendTime = WSTools.DateTimeSince1970AddMilliseconds(mail.emailSendTime);
        // Only the hour and minute are padded to two digits. Hour 9 and minute 5 give "09:05",
        // while a month of 3 stays "3" in the date part.
        string tIntime = sendTime.Hour.ToString();
        if (sendTime.Hour<10)
        {
            tIntime = "0" + sendTime.Hour;
        }
        string tOuttime = sendTime.Minute.ToString();
        if (sendTime.Minute<10)
        {
            tOuttime = "0" + sendTime.Minute;
        }
        string sendtimeStr = sendTime.Year + "-" + sendTime.Month + "-" + sendTime.Day + " " + tIntime + ":" + tOuttime;
        _sentTime.text = sendtimeStr;
    }
	
	private void OnCellDidClick(GameObject sender) {
        // A cell set up with no delegate ignores clicks.
        if (_delegate != null) {
        	_delegate(_cellIndex);
        }
	}
}
