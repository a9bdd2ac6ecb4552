/*
 * A daily mission row that reuses every field of WSOtherMissionInfo and adds none.
 */
using System.Security.Cryptography;
using UnityEngine;

public class WSMissionDailyInfo : WSOtherMissionInfo {
}
