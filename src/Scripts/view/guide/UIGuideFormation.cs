/*
 * Steps through a list of formation guide entries, one click at a time. Init stores the callbacks
 * and three parallel lists, then shows the first entry. Each ClickMask advances a 1-based counter,
 * reports it to the click callback, places the left or right bubble at the entry's position with
 * its text, and starts the entry's sound. One click past the last entry calls the finish callback
 * and destroys this object.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UIGuideFormation : MonoBehaviour 
{
    public GameObject _objLeft;
    public UILabel _labelLeft;
    public GameObject _objRight;
    public UILabel _labelRight;
    int _clickCount;
    OnDelegateWithInt _clickDel;
    OnDelegateWithNoArgs _finishDel;
    /// <summary>
    /// _infoList, _posList and _sideList are read at the same index, so _posList and _sideList need
    /// at least as many items as _infoList.
    /// </summary>
    List<WSGuideFormationInfo> _infoList = new List<WSGuideFormationInfo>();
    List<Vector3> _posList = new List<Vector3>();
    List<bool> _sideList = new List<bool>();
    /// <summary>
    /// Set by every ClickMask that gets past the check; nothing here clears it, so it must be reset
    /// to false before another click is accepted.
    /// </summary>
    public bool _clickLock = false;

    public void Init(OnDelegateWithInt clickDel, OnDelegateWithNoArgs finishDel,
        List<WSGuideFormationInfo> list, List<Vector3> posList, List<bool> sideList)
    {
        _clickCount = 0;
        _clickDel = clickDel;
        _finishDel = finishDel;
        _infoList = list;
        _posList = posList;
        _sideList = sideList;
        ClickMask();
    }

    public void ClickMask()
    {
        if (_clickLock)
        {
            return;
        }
        _clickLock = true;

        _clickCount++;
        // With 3 entries, counts 1 to 3 show entries 0 to 2, and count 4 finishes.
        if (_clickCount <= _infoList.Count)
        {
            if (_clickDel != null)
            {
                _clickDel(_clickCount);
            }
            WSGuideFormationInfo info = _infoList[_clickCount - 1];
            bool temp = _sideList[_clickCount - 1];
            // true in _sideList shows the left bubble and false shows the right; the other bubble
            // is hidden.
            if (temp)
            {
                _objLeft.SetActive(true);
                _objRight.SetActive(false);

                _objLeft.transform.position = _posList[_clickCount - 1];
                _labelLeft.text = info._intro;
            }
            else
            {
                _objRight.SetActive(true);
                _objLeft.SetActive(false);

                _objRight.transform.position = _posList[_clickCount - 1];
                _labelRight.text = info._intro;
            }

            // Only non-empty paths containing "package" are loaded as sounds.
            if (!String.IsNullOrEmpty(info._sound) && info._sound.Contains("package"))
            {
                StartCoroutine(PlayGuideSound(info._sound));
            }
        }
        else
        {
            if (_finishDel != null)
            {
                _finishDel();
            }
            Close();
        }
    }

    void Close()
    {
        PGResouceManage.Instance.DestroyRes(gameObject);
    }

    /// <summary>
    /// Waits for the clip to load into refClipRes, plays it, then schedules the loaded resource's
    /// destruction after the clip's length.
    /// </summary>
    public IEnumerator PlayGuideSound(string soundPath)
    {
        if (String.IsNullOrEmpty(soundPath))
        {
            yield break;
        }

        PGResultObject refClipRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refClipRes, soundPath, ".mp3", typeof(AudioClip), true));
        AudioClip clip = (AudioClip)refClipRes.Obj;
        SoundManage.PlaySound(clip);
        PGResouceManage.Instance.DestroyRes(refClipRes.Obj, clip.length);
    }
}
