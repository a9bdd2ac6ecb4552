/*
 * Fills a target detail popup from a mission record, then closes it by playing its scale tween in
 * reverse and destroying it after 0.3 seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using ixteTro;

public class UI_Target_Detail : MonoBehaviour
{
    public UILabel _labelTitle;
    public TweenScale _tweenScale;
    public List<UI_Target_Detail_Item> _itemList = new List<UI_Target_Detail_Item>();
    public List<GameObject> _lineList = new List<GameObject>();
    
    public void Init(WSOtherMissionInfo info)
    {
        if (info == null){
            return;
        }
        _labelTitle.text = info._name;
        int i = 0;
        // Expects _achieveWays and _itemList to be at least as long as _finishValue.
        for (; i < info._finishValue.Length; i++) {
            _itemList[i].Init(info._finishValue[i], info._achieveWays[i]);
        }
        for (; i < _itemList.Count; i++) {
            _itemList[i].gameObject.SetActive(false);
            _lineList[i-1].SetActive(false);
        }
        
    }

    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }
    
    IEnumerator CloseViewDelay(int btIndex) 
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(gameObject, 0f);
    }

    public void OnScaleAniFinished(Transform target)
    {
        
    }
}
