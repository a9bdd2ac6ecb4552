/*
 * Scrolls roll notices from PlayerInfo._rollNoticeInfo one at a time across a clipped panel,
 * moving the label left by _speed each frame. Play builds the text for the head of the list and
 * positions the label. LateUpdate moves the label and, once it passes _endPoint, removes that
 * notice from the list and plays the next one or hides the label and background. Play does nothing
 * while a notice is running.
 */
using UnityEngine;

public class UINoticeSlidPanel : MonoBehaviour {
    public float _speed = 4;

    public UILabel _label;
    public GameObject _background;

    private float _disLength;
    private float _endPoint;
    private bool _running;
    private UIPanel _panel;
    private int _depth;
	// Use this for initialization
	void Start () {
        _panel = gameObject.GetComponent<UIPanel>();
        // The clip region's z is its width, which is used to centre the scroll start.
        _disLength = _panel.baseClipRegion.z;

        _depth = _panel.depth;
        
        Play();
	}
	
	// Update is called once per frame
	void LateUpdate () {
        if(_running)
        {
            Vector3 pos = _label.transform.localPosition;
            // The step is applied per frame rather than per second, so scroll speed follows the
            // frame rate.
            pos.x -= _speed;
            _label.transform.localPosition = pos;

            if(pos.x < _endPoint)
            {
                _running = false;
                PlayerInfo info = Game.getGame()._playerInfo;
                if(info._rollNoticeInfo.Count > 0)
                {
                    info._rollNoticeInfo.RemoveAt(0);
                    if(info._rollNoticeInfo.Count > 0)
                    {
                        Play();
                    }
                    else
                    {
                        Show(false);
                    }
                }
                else
                {
                    Show(false);
                }
            }
        }
	}

    public void Play()
    {
        if (_running == true)
        {
            return;
        }
        PlayerInfo info = Game.getGame()._playerInfo;
        if (info._rollNoticeInfo.Count > 0)
        {
            _running = true;

            CBulletinInfo bulletinInfo = info._rollNoticeInfo[0];
            string text = Language.Get("公告信息有误");

            // Static notices fill placeholders by position: params ["A", "B"] replace %var1% with
            // A and %var2% with B. Dynamic notices use the first param as the whole text, and any
            // other type keeps the localized error label.
            if (bulletinInfo._type == (int)NoticeType.NoticeTypeStatic)
            {
                text = bulletinInfo._baseInfo._content;

                for(int index = 0; index < bulletinInfo._param.Count; index++)
                {
                    string key = "%var" + (index + 1) + "%";
                    text = text.Replace(key, bulletinInfo._param[index]);
                }
            }
            else if(bulletinInfo._type == (int)NoticeType.NoticeTypeDynamic)
            {
                text = bulletinInfo._param[0];
            }

            _label.text = text;
            Vector3 pos = _label.transform.localPosition;

            // The start x is (labelWidth + clipWidth) / 2. For example, 600 and 400 give 500 and
            // an end point of -500, so at 4 per frame the crossing takes 250 frames.
            pos.x = _label.localSize.x - (_label.localSize.x - _disLength) / 2;
            _label.transform.localPosition = pos;

            _endPoint = -pos.x;

            // High-priority notices are raised to depth 400 so they draw above other panels;
            // others get back the depth saved in Start.
            if(bulletinInfo._baseInfo._priority >= (int)NoticePriorityType.NoticePriorityTypeFloat)
            {
                _panel.depth = 400;
            }
            else
            {
                _panel.depth = _depth;
            }

            Show(true);
        }
        else
        {
            Show(false);
        }
    }

    private void Show(bool b)
    {
        NGUITools.SetActive(_label.gameObject, b);
        NGUITools.SetActive(_background, b);
    }

    public void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(new Game.OnReceiveDelegate(this.OnReceiveEvent));
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(new Game.OnReceiveDelegate(this.OnReceiveEvent));
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
    }
}
