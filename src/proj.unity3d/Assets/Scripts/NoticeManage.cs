/*
 * Queues notices in two lists and hands them out as display strings. AddNotice sends type 2
 * messages to the urgent list and wraps all others, stamped with the current time, into the common
 * list. GetMsg selects a list; its getter takes the first entry, fills that entry's bulletin
 * template with its params, and removes it. IsHaveNotice reports whether a list has entries.
 */
using System.Collections.Generic;
using ixteTro;

public class NoticeManage{
	
	private List<MsgBody> _urgentNoticeList=new List<MsgBody>();
	private List<MassageInfo> _commonNoticeList=new List<MassageInfo>();
	public NoticeManage()
	{
		
	}

	public void AddNotice(MsgBody msgBody)
	{
		if(msgBody.type==2)
		{
			if(msgBody.priority==3)
			{
				AddUrgent(msgBody);
			}
			else{
				// Urgent messages with other priorities queue in arrival order.
				_urgentNoticeList.Add(msgBody);
			}
		}
		else{
			MassageInfo info=new MassageInfo();
			info._msgBody=msgBody;
			info._time=System.DateTime.Now;
			_commonNoticeList.Add(info);
		}
	}

   	/// <summary>
   	/// Rebuilding the list puts this message at index 0, ahead of all earlier urgent messages;
   	/// among priority-3 messages, the latest added is shown first.
   	/// </summary>
   	private void AddUrgent(MsgBody info)
	{
		List<MsgBody> list=new List<MsgBody>();
		list.Add(info);
		list.AddRange(_urgentNoticeList);	
		_urgentNoticeList.Clear();
		_urgentNoticeList=list;
	}
	
	public string GetUrgentNotice()
	{
		string retStr = string.Empty;
		
		if(_urgentNoticeList.Count>0)
		{
			MsgBody info=_urgentNoticeList[0] as MsgBody;
			WSBulletinInfo wsInfo=Game.getGame()._wsBulletinInfoContainer.GetPrototype(info.msgId);

			if(wsInfo==null)
			{
				// Without a template, the first param is used as the whole text.
				retStr=info.param[0];
			}
			else{
				retStr=wsInfo._content;   
				// Placeholders are numbered from 1: template "A %var1% B %var2%" with params [x,
				// y] gives "A x B y".
				for(int i=0;i<info.param.Count;i++)
				{
					string key="%var"+(i+1)+"%";
					retStr=retStr.Replace(key,info.param[i]);
				}
            }
			_urgentNoticeList.RemoveAt(0);
		}

		return retStr;
	}

	private int SortNotice(MassageInfo msg1,MassageInfo msg2)
	{
        if (msg1._msgBody.priority == msg2._msgBody.priority)
        {
            return msg1._time.CompareTo(msg2._time);
        }

        // Higher priority sorts first; equal priorities sort oldest first.
        return msg2._msgBody.priority.CompareTo(msg1._msgBody.priority);
		
	}

	public string GetCommonMsg()
	{
		string retStr=string.Empty;
		_commonNoticeList.Sort(SortNotice);

		// Trimming after sorting drops the lowest-priority, newest entries beyond BULLETIN_MAX.
		if(_commonNoticeList.Count>Game.getGame()._config.BULLETIN_MAX)
		{
			_commonNoticeList.RemoveRange(Game.getGame()._config.BULLETIN_MAX,_commonNoticeList.Count-Game.getGame()._config.BULLETIN_MAX);
		}
		
        // Needs at least one common notice, which IsHaveNotice(Common) reports.
        MassageInfo info=_commonNoticeList[0];  
		WSBulletinInfo wsInfo=Game.getGame()._wsBulletinInfoContainer.GetPrototype(info._msgBody.msgId);

		if(wsInfo==null)
		{
			retStr=info._msgBody.param[0];
		}
		else{
			retStr=wsInfo._content;  
			for(int i=0;i<info._msgBody.param.Count;i++)
			{
				string key="%var"+(i+1)+"%";
				retStr=retStr.Replace(key,info._msgBody.param[i]);
			}
        }

		_commonNoticeList.Remove(info);
		
		return retStr;
	}

	public bool IsHaveNotice(NoticeType type)
	{
		if(type==NoticeType.Urgent)
		   return _urgentNoticeList.Count>0?true:false;
		else
		   return _commonNoticeList.Count>0?true:false;
	}

	public string GetMsg(NoticeType _type)
	{
		if(_type==NoticeType.Common)
			return GetCommonMsg();
		else 
		   return GetUrgentNotice();
	}

}
