using System.Security.Cryptography;
using UnityEngine;

public class WSOtherMissionInfo {
	public int _id;
	public string _name;
	public string _icon;		//icon
	public string _intro;		//简介
	public int[] _dropIds;	//奖励ID
	public OtherMissionFinishType _finishType;	//完成条件方式
	public int[] _finishValue;	//完成条件参数
	public int _finishNum;//完成条件次数
	public int[] _achieveWays;// 可操作任务的入口
	/// <summary>
	/// -1 means no page has been assigned yet.
	/// </summary>
	public int _page = -1;			//任务类型
	public int _exp;
}
