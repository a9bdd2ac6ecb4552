/*
 * Holds one main mission row. _next chains missions, and the mission container can look up a
 * mission by it.
 */
using System.Security.Cryptography;
using UnityEngine;

public class WSMainMissionInfo {
	public int _id;
	public string _name;
	public string _intro;
	public int _dropId;
	public WSMissionType _type;
	public int _typeParam;
	public int _talk1;				//成功奖励说话
	public int _talk2;				//成功
	public int _talk3;				//失败
	public int _talk4;				//失败奖励说话
	public int _next;				//下一素任务id
}
