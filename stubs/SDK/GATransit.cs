// Stand-in for GATransit, the game-analytics event bridge: events are printed, nothing leaves this machine.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class GATransit
{
    public enum EventName
    {
        GameStart,
        GameLoading,
        UserRegister,
        UserTiroStep,
    }

    public static void Start()
    {
        Debug.Log("GATransit Start");
    }

    public static void Event(string eventId)
    {
        Debug.Log("GATransit Event " + eventId);
    }

    public static void Event(string eventId, Dictionary<string, object> args)
    {
        StringBuilder sb = new StringBuilder("GATransit Event " + eventId);
        if (args != null)
        {
            foreach (KeyValuePair<string, object> pair in args)
            {
                sb.Append(' ').Append(pair.Key).Append('=').Append(pair.Value);
            }
        }
        Debug.Log(sb.ToString());
    }

    public static void SetUserInfo(string userId, string name, int level, string server)
    {
        Debug.Log("GATransit SetUserInfo " + userId + " " + name + " level=" + level + " server=" + server);
    }

    public static void StartLevel(string level)
    {
        Debug.Log("GATransit StartLevel " + level);
    }

    public static void FinishLevel(string level)
    {
        Debug.Log("GATransit FinishLevel " + level);
    }

    public static void Pay(double cash, double coin, string transactionId, string item)
    {
        Debug.Log("GATransit Pay cash=" + cash + " coin=" + coin + " transaction=" + transactionId + " item=" + item);
    }

    public static void Purchase(double amount, string source)
    {
        Debug.Log("GATransit Purchase amount=" + amount + " source=" + source);
    }

    public static void Reward(double amount, string source)
    {
        Debug.Log("GATransit Reward amount=" + amount + " source=" + source);
    }
}
