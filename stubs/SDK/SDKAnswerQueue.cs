// Stand-in for the native bridge's delivery of SDK answers: like UnitySendMessage, an answer reaches the game on a later frame.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the SDK stand-ins' answers on the next frame (a sign-in or a payment is never answered inside the call that asked).
/// </summary>
public class SDKAnswerQueue : MonoBehaviour
{
    public delegate void Answer();

    private static SDKAnswerQueue _instance;
    private List<Answer> _answers = new List<Answer>();

    public static void Post(Answer answer)
    {
        if (_instance == null)
        {
            GameObject go = new GameObject("SDKAnswerQueue");
            DontDestroyOnLoad(go);
            _instance = go.AddComponent<SDKAnswerQueue>();
        }
        _instance._answers.Add(answer);
    }

    void Update()
    {
        List<Answer> answers = _answers;
        _answers = new List<Answer>();
        foreach (Answer answer in answers)
        {
            answer();
        }
    }
}
