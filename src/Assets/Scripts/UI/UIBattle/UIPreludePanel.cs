/*
 * Types a prelude text onto a label one character per tick, with a typing sound, and then fades
 * the panel out. The panel closes either when typing finishes or when skip is pressed. Close only
 * proceeds once _animating is false, and _closing makes it run once. CloseDelay calls the finish
 * delegate straight away and destroys the object a second later.
 */
using UnityEngine;
using System.Collections;

public class UIPreludePanel : MonoBehaviour
{
    public GameObject _btnSkip;
    public TweenAlpha _tweenAlpha;
    public UILabel _contentLabel;
    
    private string _content = string.Empty;
    private string _curContent = string.Empty;

    private char[] _words;
    private OnDelegateWithNoArgs _delegate;
    /// <summary>
    /// Close does nothing while this is true, so Skip and the end of typing both clear it before
    /// calling Close.
    /// </summary>
    private bool _animating = true;
    private bool _closing = false;
    private Object _typingClip;

    private AudioSource _source;

    public float _typeRate = 0.2f;

    void Start()
    {
        _typingClip = PGResouceManage.Instance.InstantiateRes("/package_Sound_normal/prelude_typing", ".wav", typeof(AudioClip), true);
        WSUITools.GetOrAddUIButtonMessage(_btnSkip, this.gameObject, "Skip");

    }

    void Skip()
    {
        _animating = false;
        CancelInvoke("Typing");
        Close();
    }

    /// <summary>
    /// Returns early while typing is still going or a close has already started, so the fade and
    /// the delegate run once.
    /// </summary>
    void Close()
    {
        if (_animating || _closing)
        {
            return;
        }

        _closing = true;
        StartCoroutine(CloseDelay());
    }
    IEnumerator CloseDelay()
    {
        AudioSource s = this.gameObject.GetComponent<AudioSource>();
        if (s != null)
        {
            s.enabled = false;
        }
        AudioListener l = this.gameObject.GetComponent<AudioListener>();
        if (l != null)
        {
            l.enabled = false;
        }
        if (_tweenAlpha != null)
        {
            _tweenAlpha.enabled = true;
        }

        // The delegate runs at the start of the fade, one second before the object is destroyed.
        if (_delegate != null)
        {
            _delegate();
        }

        yield return new WaitForSeconds(1.0f);
        PGResouceManage.Instance.DestroyRes(this.gameObject);

    }

    public void Init(string str, OnDelegateWithNoArgs del)
    {
        _delegate = del;

        _animating = true;
        _content = str;
        _curContent = string.Empty;

        _contentLabel.text = string.Empty;

        _btnSkip.SetActive(false);
        PlayTypeAni();
    }

    /// <summary>
    /// The first tick runs after 0.1 s and later ticks run every _typeRate seconds. Example: 10
    /// characters at 0.2 s finish at 1.9 s, and the tick at 2.1 s closes the panel.
    /// </summary>
    void PlayTypeAni()
    {
        _words = _content.ToCharArray();
        CancelInvoke("Typing");
        InvokeRepeating("Typing", 0.1f, _typeRate);


    }

    void Typing()
    {
        if (!_btnSkip.activeSelf)
        {
            _btnSkip.SetActive(true);
        }
        // The end is detected on the tick after the last character, and an empty string closes on
        // the first tick. The skip button first appears on that first tick.
        if (_curContent.Length >= _content.Length)
        {
            CancelInvoke("Typing");
            _animating = false;
            Close();
            return;
        }

        if (_typingClip != null)
        {
            AudioClip clip = (AudioClip)_typingClip;
            SoundManage.PlaySound(clip);
            PGResouceManage.Instance.DestroyRes(_typingClip, clip.length);
        }

        // The next character is chosen by the current length, so each tick adds exactly one
        // character.
        _curContent += _words[_curContent.Length];
        _contentLabel.text = _curContent;
    }

}
