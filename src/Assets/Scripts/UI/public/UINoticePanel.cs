/*
 * Shows a notice list loaded as text from the first reachable of several URLs, with one table cell
 * per parsed notice. init or TestInit starts Begin, which tries each URL in order through Run and
 * stops at the first success. On success the text is parsed into _infoList and the table is
 * rebuilt; on failure the title shows a localized failure label. Closing plays the scale tween
 * backwards, waits 0.3 seconds, calls the stored delegate with 0 and destroys the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UINoticePanel : MonoBehaviour, OWTableViewDelegate
{
    public GameObject _btnClose;
    public UILabel _titleLabel;
    public OWTableView _tableView;
    private OnDelegateWithInt _delegete;
    public TweenScale _tweenScale;

    private List<Global.NoticeInfo> _infoList = new List<Global.NoticeInfo>();

    void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }
    /// <summary>
    /// The 0.3 second wait lets the reverse scale tween play before the object is destroyed.
    /// </summary>
    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        if (_delegete != null)
        {
            _delegete(btIndex);
        }
        PGResouceManage.Instance.DestroyRes(this.gameObject, 0f);
    }

    public void OnScaleAniFinished(Transform target)
    {

    }

    // Use this for initialization
	void Start () {
	
	}

    public void TestInit()
    {
        _titleLabel.text = Language.Get("公告");
        
        // Loads notice.txt from the application's data folder through the local file prefix.
        string[] urls = new string[] { Global.LOCAL_FILE_PATH_ROOT + Application.dataPath + "/notice.txt" };
        StartCoroutine(Begin(urls));

    }

    public void init(string title, string fileName, OnDelegateWithInt closeDel = null)
    {
        _delegete = closeDel;
        _titleLabel.text = title;

        string[] urls = Global.GetConfigPathList(fileName);
        StartCoroutine(Begin(urls));
    }

    IEnumerator Begin(string[] urls)
    {
        List<string> lUrls = new List<string>();
        foreach (string str in urls)
        {
            lUrls.Add(str);
        }

        Result lcResult = new Result();
        foreach (string url in lUrls)
        {
            // The shared result is reset before each attempt, so a failure carries no state over
            // from the previous URL.
            lcResult.Error = 0;
            lcResult.Success = false;

            yield return StartCoroutine(Run(lcResult, url));
            if (lcResult.Success)
            {
                break;
            }
        }

        if (lcResult.Success)
        {
            _tableView.Init(this);
            
            UIScrollBar bar = _tableView._vScrollBar;
            if (bar != null)
            {
                // Both scrollbar widgets are set to opaque white when they are present.
                if (bar.backgroundWidget != null)
                    bar.backgroundWidget.color = new Color(1, 1, 1, 1);
                if (bar.foregroundWidget != null)
                    bar.foregroundWidget.color = new Color(1, 1, 1, 1);
            }
            
            List<Global.NoticeInfo> list = Global.ParseNoticeText(lcResult.Text);
            _infoList.Clear();
            _infoList.AddRange(list.GetRange(0, list.Count));

            _tableView.UpdateTable();
        }
        else
        {
            _titleLabel.text = Language.Get("请求公告失败");
        }
        // The close handler is attached only here, after all attempts end, whether loading
        // succeeded or failed.
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
        yield break;
    }

    IEnumerator Run(Result result, string url)
    {
        // A random query value from 1 to 99999 makes each request URL differ, so a cache keyed on
        // the URL is not reused.
        string carchStr = "?t=" + Random.Range(1, 100000);
        WWW www = new WWW(url + carchStr);
        yield return www;
        // Any non-null WWW error marks the attempt as failed with empty text, so Begin moves on to
        // the next URL.
        if (www.error != null)
        {
            result.Error = 1;
            result.Success = false;
            result.Text = string.Empty;
            yield break;
        }
        result.Error = 0;
        result.Success = true;
        result.Text = www.text;
    }

    /// <summary>
    /// Instantiates a new cell prefab under the table for each index in range; an index past the
    /// end of the list gets null.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if (index < _infoList.Count)
        {
            GameObject o = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UINoticeCell", ".prefab", typeof(GameObject), false);
            GameObject kk = UIRootManage.AddChild(table._uiTable.gameObject, o);

            UINoticeCell cell = kk.GetComponent<UINoticeCell>();
            cell.UpdateInfo(_infoList[index]);
            
            return cell;
        }
        return null;
    }

    /// <summary>
    /// Coroutines cannot return values or take ref or out parameters, so Run reports back to Begin
    /// through this mutable holder.
    /// </summary>
    public class Result
    {
        public Result()
        {
            _success = false;
            _error = 0;
            _text = string.Empty;
        }

        public bool Success { get { return _success; } set { _success = value; } }
        public int Error { get { return _error; } set { _error = value; } }
        public string Text { get { return _text; } set { _text = value; } }

        private bool _success;
        private int _error;
        private string _text;
    }

    public class Notice
    {
        public string title;
        public string content;
        public Notice(string t, string c)
        {
            title = t;
            content = c;
        }
    }
}
