/*
 * Loops a sprite animation, naming sprites _prefix plus an index and advancing one frame every
 * _repeatRate seconds, until Stop hides the sprite and cancels the repeat. _running makes Play
 * ignore calls while the animation is already playing, and setting _animation triggers Play on the
 * next Update.
 */
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// Sprite动态序列动画
/// </summary>
public class SPSequenceAni : MonoBehaviour
{
    public bool _animation = false;
    public UISprite _sprite;
    /// <summary>
    /// 作为前缀的名称，如test_00
    /// </summary>
    public string _prefix;
    public int _spriteStartIndex;
    public int _spriteEndIndex;
    public float _repeatRate = 0.2f;
    private bool _running = false;

    private int _index = 0;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (_animation)
        {
            this._animation = false;
            Play();
        }
    }
    
    private void StartAni()
    {
        // The end index is exclusive here: start 0 and end 3 cycle through 0, 1, 2, 0, and so on.
        if (_index >= _spriteEndIndex)
        {
            _index = _spriteStartIndex;
        }
        _sprite.spriteName = _prefix + _index;
        _index++;
    }

    public void Play()
    {
        if (_running)
        {
            return;
        }
        _running = true;

        _index = _spriteStartIndex;
        _sprite.enabled = true;
        
        SoundPlay sp = this.gameObject.GetComponent<SoundPlay>();
        if (sp != null)
        {
            sp.Play();
        }
        CancelInvoke("StartAni");
        InvokeRepeating("StartAni", 0.1f, _repeatRate);
    }

    public void Stop()
    {
        _running = false;
        _sprite.enabled = false;
        CancelInvoke("StartAni");
    }
}
