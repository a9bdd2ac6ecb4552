/*
 * Plays a sprite animation once, naming sprites _prefix plus an index from _spriteStartIndex
 * through _spriteEndIndex, one every _repeatRate seconds after a 0.1 s delay. It then hides the
 * sprite, resets it to the first frame and calls the optional callback. Setting _animation
 * triggers Play on the next Update.
 */
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// Sprite动态播放循环动画
/// </summary>
public class SPLoopAni : MonoBehaviour
{
    public bool _animation = false;
    public UISprite _sprite;
    /// <summary>
    /// 作为前缀的名称，如test_00
    /// </summary>
    public string _prefix;
    public int _spriteStartIndex;
    public int _spriteEndIndex;
    public float _repeatRate = 0.1f;

    private int _index = 0;

    private OnDelegateWithNoArgs _delegate = null;

    void Start()
    {
        
    }

    void Update()
    {
        if (_animation)
        {
            this._animation = false;
            Play();
        }
    }

    public void Play(OnDelegateWithNoArgs del = null)
    {
        // This replaces any callback from an earlier Play, so a restarted play never calls the old
        // one.
        _delegate = del;

        _sprite.enabled = true;
        _index = _spriteStartIndex;
     
        SoundPlay sp = this.gameObject.GetComponent<SoundPlay>();
        if (sp != null)
        {
            sp.Play();
        }
        // Cancelling first restarts a play that is already running instead of stacking a second
        // repeat.
        CancelInvoke("StartAni");
        InvokeRepeating("StartAni", 0.1f, _repeatRate);
    }

    private void Stop()
    {
        _sprite.enabled = false;
        _sprite.spriteName = _prefix + _spriteStartIndex;
        if (_delegate != null)
        {
            _delegate();
        }
    
    }
    
    private void StartAni()
    {
        // The end index is inclusive: start 0 and end 3 show 0, 1, 2 and 3, then stop on the fifth
        // tick.
        if (_index > _spriteEndIndex)
        {
            CancelInvoke("StartAni");
            Stop();
            return;
        }
        _sprite.spriteName = _prefix + _index;
        _index++;
    }
}
