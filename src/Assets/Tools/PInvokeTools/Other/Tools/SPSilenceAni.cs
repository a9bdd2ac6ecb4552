/*
 * Reveals the objects in _pointList one more per tick while _animation is on, then hides them all
 * and starts over. The repeat starts in Start; Play and Stop only switch the flag and this
 * object's active state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// Sprite动态无声动画
/// </summary>
public class SPSilenceAni : MonoBehaviour
{
    public bool _animation = false;
    public List<GameObject> _pointList = new List<GameObject>();
    public float _repeatRate = 0.1f;
    
    private int count = 0;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("UpdateAnimation", 0.1f, _repeatRate);
    }

    // Update is called once per frame
    void Update()
    {
    
    }



    private void UpdateAnimation()
    {
        if (_animation)
        {
            // count runs from 0 up to Count inclusive: with 3 points, ticks show 0, 1, 2 and 3
            // points, then count 4 resets to 0, so the next tick shows none.
            if (count > _pointList.Count)
            {
                count = 0;
            }
            for (int i = 0; i < _pointList.Count; i++)
            {
                GameObject go = _pointList[i];
                if ((i + 1) > count)
                {
                    go.SetActive(false);
                }
                else
                {
                    go.SetActive(true);
                }
            }
            count++;
        }
    }

    public void Play()
    {
        this._animation = true;
        this.gameObject.SetActive(true);
    }

    public void Stop()
    {
        this._animation = false;
        this.gameObject.SetActive(false);
    }
}
