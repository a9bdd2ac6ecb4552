/*
 * Bounces a row of cells one after another, 0.15 s apart. It restarts the sequence when the last
 * cell's bounce finishes, for as long as the panel is shown and active. StartAnim stops each
 * cell's tweens and drops it to y 0 before starting the coroutine. Show toggles the GameObject and
 * starts the loop when the panel is turned on.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UIRpgAutoRouting : MonoBehaviour {

    public bool _isShow = false;

    public List<UIRpgAutoRoutingCell> _list = new List<UIRpgAutoRoutingCell>();

    void Start()
    {
        _isShow = gameObject.activeSelf;
    }

    public void StartAnim()
    {
        if (!_isShow || !gameObject.activeInHierarchy)
        {
            return;
        }

        foreach (UIRpgAutoRoutingCell cell in _list)
        {
            iTween.Stop(cell.gameObject);
            Vector3 oriPos = cell.gameObject.transform.localPosition;
            cell.gameObject.transform.localPosition = new Vector3(oriPos.x, 0, oriPos.z);
        }
        StartCoroutine(PlayAnim());
    }

    IEnumerator PlayAnim()
    {
        for (int i = 0; i < _list.Count; ++i)
        {
            if (i > 0)
            {
                yield return new WaitForSeconds(0.15f);
            }

            // Checked again after each wait, so hiding the panel mid-sequence stops the remaining
            // bounces.
            if (!_isShow || !gameObject.activeInHierarchy)
            {
                yield break;
            }

            // 播最后一个动画的时候要循环播动画
            if (i == _list.Count - 1)
            {
                // Only the last cell gets StartAnim as its finish callback, which is what repeats
                // the sequence.
                _list[i].PlayUpAnim(StartAnim);
            }
            else
            {
                _list[i].PlayUpAnim();
            }
        }
    }

    public void Show(bool show)
    {
        if (_isShow != show)
        {
            _isShow = show;
            gameObject.SetActive(_isShow);
            if (_isShow)
            {
                StartAnim();
            }
        }
    }

}
