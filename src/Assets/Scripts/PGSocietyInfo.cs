/*
 * Holds a society's client-side state: a base record with members, custom job names and icon, plus
 * tech, shop, mine and world-mine parts bundled by PGSocietyInfo. Member queries scan _memberList
 * linearly. GetMemberList filters members by job and sorts them with online members first, then by
 * descending power. Each permission check looks up a named WSSocietyPermission entry in the game's
 * container and reads its flag for the given job, R1 to R5. A missing entry or a job outside that
 * range yields false.
 */
using UnityEngine;
using System.Collections.Generic;
using ixteTro;


public class PGSocietyBaseInfo
{
	public long _id;				//id
	public string _name;			//名字
	public int _iconId;				//图标id	
	/// <summary>
	/// Derived from _iconId by SetIcon, which reads the config's society icon list.
	/// </summary>
	public string _icon;			//图标表ICON	
	public int _rank;				//排名
	public long _totalPower;		//总战力
	public string _notice;			//公告
	public int _maxCount;			//最大人数
	public ixteTro.SociatyJoinLimit _joinLimitType;	//屏蔽等级的玩家	
	public int _joinLimitLevel;		//截止的等级
	public List<ixteTro.SociatyJobName> _jobNames = new List<ixteTro.SociatyJobName>(); //自定义的职位

	public List<ixteTro.SociatyMemberInfo> _memberList = new List<ixteTro.SociatyMemberInfo>(); //成员信息

	//设置军团旗帜
	public void SetIcon(int iconId)
	{
		_iconId = iconId;		

		List<string> tempList = Game.getGame()._config._societyIconList;
		// Out-of-range ids still store _iconId but leave _icon unchanged. For example, id 5 with a
		// five-entry list keeps the previous icon.
		if (iconId >= 0 && iconId < tempList.Count)
		{
			_icon = tempList[iconId];
		} 
	}

	//取得某个职位的成员列表
	public List<ixteTro.SociatyMemberInfo> GetMemberList(ixteTro.SociatyJob job)
	{
		List<ixteTro.SociatyMemberInfo> ret = new List<ixteTro.SociatyMemberInfo> ();

		foreach (ixteTro.SociatyMemberInfo m in _memberList)
		{
			if (m.sociatyJob == job)
			{
				ret.Add(m);
			}
		}
		// Only the filtered copy is sorted; _memberList keeps its own order.
		ret.Sort (SortMember);
		return ret;
	}

	/// <summary>
	/// Orders by isOnLine descending, so true sorts before false, and within the same status by
	/// power descending. For example, online 100, online 300 and offline 500 sort to 300, 100, 500.
	/// </summary>
	int SortMember(ixteTro.SociatyMemberInfo a, ixteTro.SociatyMemberInfo b)
	{

		if (a.isOnLine == b.isOnLine)
		{
			return b.power.CompareTo(a.power);
		}
		else
		{
			return b.isOnLine.CompareTo(a.isOnLine);
		}

	}
	//获取某个职位的名字
	public string GetJobName(ixteTro.SociatyJob job)
	{
		string ret = string.Empty;
		foreach (ixteTro.SociatyJobName jobName in _jobNames)
		{
			if (jobName.job == job)
			{
				ret = jobName.name;
				break;
			}
		}

		// A custom name is used only when it is non-empty; a missing or empty entry falls back to
		// the configured default name for that job.
		if (string.IsNullOrEmpty(ret))
		{
			ret = Game.getGame()._config.GetSocietyClassName(job);
		}

		return ret;
	}

	//返回我的职位
	public ixteTro.SociatyJob GetMyJob()
	{
		// Defaults to R1 when the local player's role id is not among the members, so a player
		// absent from the list is treated as R1.
		ixteTro.SociatyJob job = ixteTro.SociatyJob.R1;
		foreach (SociatyMemberInfo m in _memberList)
		{
			if (m.roleCardInfo.roleId == Game.getGame()._playerInfo._roleId)
			{
				job = m.sociatyJob;
				break;
			}
		}
		return job;
	}

	//返回成员信息
	public ixteTro.SociatyMemberInfo FindMember(long roleId)
	{

		foreach (ixteTro.SociatyMemberInfo m in _memberList)
		{
			if (m.roleCardInfo.roleId == roleId)
			{
				return m;
			}
		}
						
		// Null when no member has this role id; callers must check for it.
		return null;

	}

	public void ShowMemberDetail(long roleId)
	{
		ixteTro.SociatyMemberInfo memberInfo = FindMember(roleId);
		// Does nothing for an unknown member or for the local player's own entry. Otherwise it
		// instantiates the member-info prefab under the center anchor and fills it with this
		// member.
		if (memberInfo == null)
		{
			return;
		}

		if (memberInfo.roleCardInfo.roleId == Game.getGame()._playerInfo._roleId)
		{
			return;
		}

		GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Member_Info", ".prefab", typeof(GameObject));
		GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);
		UISocietyMemberInfo infoPanel = go.GetComponent<UISocietyMemberInfo>();
		infoPanel.Init(memberInfo);
	}


	/// <summary>
	/// Maps a job to its flag on the permission entry; a null entry denies everything.
	/// </summary>
	bool CanDo(WSSocietyPermission permission, ixteTro.SociatyJob job)
	{
		if(permission == null)
		{
			return false;
		}

		bool ret = false;
		// Jobs other than R1 to R5 match no case and keep the initial false.
		switch (job)
		{
			case ixteTro.SociatyJob.R1:
			ret = permission._r1;
			break;

			case ixteTro.SociatyJob.R2:
			ret = permission._r2;
			break;

			case ixteTro.SociatyJob.R3:
			ret = permission._r3;
			break;

			case ixteTro.SociatyJob.R4:
			ret = permission._r4;
			break;

			case ixteTro.SociatyJob.R5:
			ret = permission._r5;
			break;
		}

		return ret;

	}

	//总战斗力
	public long GetTotalPower()
	{
		long ret = 0;

		// Recomputed from the member list rather than read from _totalPower, so the two can
		// differ. Members with power 100 and 250 give 350.
		foreach (ixteTro.SociatyMemberInfo m in _memberList)
		{
			ret += m.power;		
		}

		return ret;
	}

	//是否可以解散(策划说没用了)
	public bool CanDismiss(ixteTro.SociatyJob job)
	{
		// Each Can* method follows this pattern with its own entry key, so a key absent from the
		// container makes that action unavailable to every job.
		WSSocietyPermission permission = Game.getGame()._wsSocietyPermissionContainer.GetPrototype("Delete");
		return CanDo(permission, job);
	}
	//是否可以修改职位名字
	public bool CanModifyClass(ixteTro.SociatyJob job)
	{
		WSSocietyPermission permission = Game.getGame()._wsSocietyPermissionContainer.GetPrototype("ModifyClassName");
		return CanDo(permission, job);
	}
	//是否可以踢人
	public bool CanKick(ixteTro.SociatyJob job)
	{
		WSSocietyPermission permission = Game.getGame()._wsSocietyPermissionContainer.GetPrototype("Kick");
		return CanDo(permission, job);
	}
	//是否可以修改公告
	public bool CanModifyNotice(ixteTro.SociatyJob job)
	{
		WSSocietyPermission permission = Game.getGame()._wsSocietyPermissionContainer.GetPrototype("ModifyNotice");
		return CanDo(permission, job);
	}
	//是否可以改变加入限制
	public bool CanModifyJoinLimit(ixteTro.SociatyJob job)
	{
		WSSocietyPermission permission = Game.getGame()._wsSocietyPermissionContainer.GetPrototype("ModifyEnterWay");
		return CanDo(permission, job);
	}
	//是否可以邀请
	public bool CanInvite(ixteTro.SociatyJob job)
	{
		WSSocietyPermission permission = Game.getGame()._wsSocietyPermissionContainer.GetPrototype("Invite");
		return CanDo(permission, job);
	}
	//是否可以接受加入请求
	public bool CanAcceptApply(ixteTro.SociatyJob job)
	{
		WSSocietyPermission permission = Game.getGame()._wsSocietyPermissionContainer.GetPrototype("AcceptApply");
		return CanDo(permission, job);
	}
	//是否可以进货
	public bool CanShopImport(ixteTro.SociatyJob job)
	{
		WSSocietyPermission permission = Game.getGame()._wsSocietyPermissionContainer.GetPrototype("ShopAdd");
		return CanDo(permission, job);
	}
	//是否可以开启boss战
	public bool CanOpenBoss(ixteTro.SociatyJob job)
	{
		WSSocietyPermission permission = Game.getGame()._wsSocietyPermissionContainer.GetPrototype("OpenBoss");
		return CanDo(permission, job);
	}
	//是否可以下调职位
	public bool CanDownMember(ixteTro.SociatyJob job)
	{
		WSSocietyPermission permission = Game.getGame()._wsSocietyPermissionContainer.GetPrototype("DownMember");
		return CanDo(permission, job);
	}
	//是否可以上调职位
	public bool CanUpMember(ixteTro.SociatyJob job)
	{
		WSSocietyPermission permission = Game.getGame()._wsSocietyPermissionContainer.GetPrototype("UpMember");
		return CanDo(permission, job);
	}
	//是否可以采集矿脉
	public bool CanUseMine(ixteTro.SociatyJob job)
	{
		WSSocietyPermission permission = Game.getGame()._wsSocietyPermissionContainer.GetPrototype("UseMine");
		return CanDo(permission, job);
	}	
	//是否可以补给
	public bool CanShopUse(ixteTro.SociatyJob job)
	{
		WSSocietyPermission permission = Game.getGame()._wsSocietyPermissionContainer.GetPrototype("UseShop");
		return CanDo(permission, job);
	}
	//是否可以修改军团旗帜
	public bool CanModifyFlag(ixteTro.SociatyJob job)
	{
		WSSocietyPermission permission = Game.getGame()._wsSocietyPermissionContainer.GetPrototype("Icon");
		return CanDo(permission, job);
	}
	//是否可以转让军团
	public bool CanReplaceLeader(ixteTro.SociatyJob job)
	{
		WSSocietyPermission permission = Game.getGame()._wsSocietyPermissionContainer.GetPrototype("ReplaceLeader");
		return CanDo(permission, job);
	}

}

public class PGSocietyInfo
{

	public PGSocietyBaseInfo _baseInfo = new PGSocietyBaseInfo ();
	
	public PGSocietyTechInfo _techInfo = new PGSocietyTechInfo();

	public PGSocietyShopInfo _shopInfo = new PGSocietyShopInfo();

	public PGSocietyMineInfo _mineInfo = new PGSocietyMineInfo();

	public PGWorldMine _worldMineInfo = new PGWorldMine ();


	/// <summary>
	/// Replaces each part with a new instance instead of clearing it, so any caller still holding
	/// an old part keeps the old object and its data.
	/// </summary>
	public void CleanData()
	{
		_baseInfo = new PGSocietyBaseInfo();
		_techInfo = new PGSocietyTechInfo();
		_shopInfo = new PGSocietyShopInfo();
		_mineInfo = new PGSocietyMineInfo();
		_worldMineInfo = new PGWorldMine();
	}


}
