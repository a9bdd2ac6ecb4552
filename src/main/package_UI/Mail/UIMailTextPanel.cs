/*
 * A popup that shows one mail's subject and body. If the mail has attachments, it lists one item
 * row per drop, cloned from a template. Without attachments, the attachment area is hidden and the
 * button is relabelled for deletion. Pressing the button reports the cell index to the owner's
 * delegate and then plays the closing tween before the popup is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using ixteTro;

public class UIMailTextPanel : MonoBehaviour {
    public UILabel _subject;
    public UILabel _content;
    public UISprite _extra;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _btnOk;
    
    private OnDelegateWithInt _delegate;
    private int _cellIndex;

    public TweenScale _tweenScale;
    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }
    public void OnScaleAniFinished(Transform target)
    {
      
    }
	// Use this for initialization
    void Start()
    {
		WSUITools.GetOrAddUIButtonMessage(_btnOk, gameObject, "ReceivedAwards");
	}
    
    public void init(EmailInfo info, int cellIndex, OnDelegateWithInt del) {
    	_cellIndex = cellIndex;
    	_delegate = del;
    	
    	// Measures the gap between the bottom of the content label and the attachment area before
    	// new text changes the label's height.
    	float extraToContent = _content.gameObject.transform.localPosition.y - _content.height - _extra.gameObject.transform.localPosition.y;
		_subject.text = info.emailTheme;
        // "[n]" markers in the body become line breaks.
        _content.text = info.emailContent.Replace("[n]",System.Environment.NewLine);
        if (info.dropResults == null) {
        	_extra.gameObject.SetActive(false);
        	UILabel btnText = _btnOk.GetComponentInChildren<UILabel>();
        	btnText.text = Language.Get("删除");
        	return;
        }
        
		Vector3 extraPos = _extra.gameObject.transform.localPosition;
		// Restores the measured gap below the resized label. With content y 100, height 50 and
		// extra y 20, the gap is 30; if the height grows to 120, the extra y becomes 100 - 120 -
		// 30 = -50.
		extraPos.y = _content.gameObject.transform.localPosition.y-_content.height- extraToContent;
		_extra.transform.localPosition = extraPos;
        List<DropItem> itemList = Game.getGame().GetDropList(info.dropResults, true, true, true, true);
        
        Vector3 pos = _item1.transform.localPosition;
        // The spacing between the two template rows sets the step for each new row.
        float offY = _item2.transform.localPosition.y - _item1.transform.localPosition.y;
        // The background grows by one step for each row beyond two. Four items with a -40 step add
        // 80, and a single item shrinks it by 40.
        _extra.height += (int) ((itemList.Count - 2) * Mathf.Abs(offY));
        for (int i = 0; i < itemList.Count; i++) {
        	GameObject obj = NGUITools.AddChild(_extra.gameObject, _item1);
        	obj.transform.localPosition = new Vector3(pos.x, pos.y + offY * i, pos.z);
        	DropItem item = itemList[i];
        	
        	UIDropItemCell cell = obj.GetComponent<UIDropItemCell>();
            cell.Init(item);
        }
        
        // The templates are removed once every row has been cloned from _item1.
        Destroy(_item1);
        Destroy(_item2);
    }
    
    private void ReceivedAwards(GameObject sender) {
        // The delegate runs before the close starts.
        if (_delegate != null) {
        	_delegate(_cellIndex);
        }
        
        Close();
    }
}
