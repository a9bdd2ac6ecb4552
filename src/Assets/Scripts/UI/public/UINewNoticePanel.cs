/*
 * Scrolls notice messages of one NoticeType from right to left across a background strip, using a
 * pool of ten labels. Init builds the pool, hides the panel and polls every 2 seconds. When a
 * notice arrives, polling stops, the panel shows, and iTween moves each message in two legs;
 * MoveEnd starts the next message, so several can scroll at once. When the most recently started
 * label finishes, the panel hides and polling resumes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UINewNoticePanel : MonoBehaviour
{
    public UISprite _background;

    public NoticeManage _noticeManage;

    public Stack<UILabel> _lbPool = new Stack<UILabel>();//pool

    private NoticeType _type;

    private Vector3 _beginPos;

    private int _halfBack;

    private UILabel _uiLastlable;

    private int i = 0;

    private int interval = 80;

    public void Init(NoticeType type, float posY)
    {
        // Half the background width serves both as the start x at the right edge and as the base
        // of the end positions.
        _halfBack = (int)(_background.width * 0.5f);
        _beginPos = new Vector3(_halfBack, 0, 0);

        _noticeManage = Game.getGame()._noticeManage;
        _type = type;
        gameObject.transform.localPosition = new Vector3(0, posY, 0);
        // Ten labels are created once and reused, so the pool caps how many messages can be on
        // screen together.
        for (int i = 0; i < 10; i++)
        {
            GameObject noticeCell = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/NoticeCell", ".prefab", typeof(GameObject), false);
            GameObject kk = UIRootManage.AddChild(_background.gameObject, noticeCell);

            _lbPool.Push(kk.GetComponent<UILabel>());
        }
        HidePanel();

        //every 2 seconds
        InvokeRepeating("CheckNotice", 0f, 2f);
    }

    private void HidePanel()
    {
        GetComponent<UIPanel>().alpha = 0;
    }

    private void ShowPanel()
    {
        GetComponent<UIPanel>().alpha = 1;
    }

    private void CheckNotice()
    {
        if (_noticeManage == null)
            _noticeManage = Game.getGame()._noticeManage;

        if (_noticeManage.IsHaveNotice(_type))
        {
            if (IsInvoking("CheckNotice"))
            {
                CancelInvoke("CheckNotice");
            }
            ShowPanel();
            GetNoticeMsg();
        }
    }

    private void GetNoticeMsg()
    {
        string text = _noticeManage.GetMsg(_type);
        if (string.IsNullOrEmpty(text))
            return;

        PlayMsgBegin(text);

        // Urgent notices are also copied into the system chat.
        if (_type == NoticeType.Urgent)
            ChatManage.Instance.AddSystemChat(text);
    }

    private void PlayMsgBegin(string msg)
    {
        if (_lbPool.Count <= 0)
            Debug.Log("此处缓存池为0！");

        UILabel label = _lbPool.Pop();

        _uiLastlable = label;

        label.gameObject.transform.localPosition = _beginPos;
        label.text = msg;

        ++i;

        // First leg end: with a half width of 400 and a label width of 300, the label travels from
        // 400 to 400 - 300 - 80 = 20. The next message therefore starts when this one has moved
        // its own width plus interval.
        int posEnd = _halfBack - label.width - interval;
        Animation(label, posEnd, "MoveEnd");
    }

    private void MoveEnd(UILabel label)
    {
        //reset pos
        int endPos = -(_halfBack + label.width);

        Animation(label, endPos, "PlayMsgEnd");
        if (_noticeManage.IsHaveNotice(_type))
        {
            GetNoticeMsg();
        }
    }

    private void PlayMsgEnd(UILabel label)
    {
        _lbPool.Push(label);
        label.text = string.Empty;

        // Only the newest label ending means nothing else is scrolling, so older labels finishing
        // leave the panel shown.
        if (_uiLastlable == label)
        {
            HidePanel();
            //check again every 2 seconds
            InvokeRepeating("CheckNotice", 0f, 2f);
        }
    }

    /// <summary>
    /// iTween calls the method named by fun on this GameObject with the label as its argument, so
    /// the strings passed in must match method names here. A speed of 100 gives linear motion at
    /// 100 local units per second.
    /// </summary>
    private void Animation(UILabel label, int posEnd, string fun)
    {
        Hashtable ht = new Hashtable();
        ht.Add("easeType", iTween.EaseType.linear);
        ht.Add("speed", 100f);
        ht.Add("oncomplete", fun);
        ht.Add("oncompleteparams", label);
        ht.Add("oncompletetarget", this.gameObject);
        ht.Add("x", posEnd);
        ht.Add("islocal", true);
        iTween.MoveTo(label.gameObject, ht);
    }
}
