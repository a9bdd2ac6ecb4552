/*
 * Plain record for one scheduled local notification, filled from XML by its container.
 */
using System.Security.Cryptography;
using UnityEngine;

public class WSLocalNotification {
	public int _id;
	public int _type;
	public string _message;
	public int _dayAfter;
	public int _hour;
	public int _minute;
	public int _needLevel;
}
