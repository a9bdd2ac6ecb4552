using System.Security.Cryptography;
using UnityEngine;
using palmOnlineGame;

public class WSMissionDailyInfo : WSOtherMissionInfo {
}
