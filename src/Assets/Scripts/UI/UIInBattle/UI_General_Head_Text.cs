/*
 * Floating combat text over a unit. Init clones the template label five times into a pool, and Add
 * queues texts. While enabled, UpdateShow dequeues one entry every 0.2 seconds onto the next
 * pooled label in turn. Each shown label is reset, styled from UILabelStyleManage, animated by
 * iTween to pop in, rise and shrink, and faded partway through. Every fifth LateUpdate, the
 * container turns to the camera's rotation and is scaled by camera distance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_General_Head_Text : MonoBehaviour 
{
	public UI_Head_Label _originNumber;
	public UIFont _fontNumber;
	
	/// <summary>
	/// Pool reused round-robin, so a sixth text shown while five are still animating takes over the
	/// oldest label.
	/// </summary>
	List<UI_Head_Label> _numberList = new List<UI_Head_Label>();
	int _curIndex;

	public Camera _camera;

	public float _scale = 0.5f;
	public float _minScale = 0.1f;
	public float _maxScale = 2;

	/// <summary>
	/// Texts waiting to show. At most one leaves every 0.2 s, so a burst of hits is spread out over
	/// time.
	/// </summary>
	Queue<UIGeneralHeadInfo> _infoQueue = new Queue<UIGeneralHeadInfo>();
	public void Init( Camera cam)
	{
		_camera = cam;
		_curIndex = 0;
		_numberList.Clear();
		_infoQueue.Clear();
		
		for(int i = 0 ; i < 5 ; i ++)
		{
			GameObject obj = _originNumber.gameObject;
			
			GameObject tempObj = Instantiate(_originNumber.gameObject) as GameObject;
			
			tempObj.transform.parent = obj.transform.parent;
			// Clones share the template's parent; UpdateShow moves each to y 160 when it is used.
			tempObj.transform.localPosition = new Vector3(0,170,0);
			tempObj.transform.localScale = Vector3.one;
			tempObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
			
			tempObj.SetActive(false);
			
			UI_Head_Label hb = tempObj.GetComponent<UI_Head_Label>();
			
			_numberList.Add(hb);
		}
		
	}
	
	public void Add(UIGeneralHeadInfo info)
	{
		_infoQueue.Enqueue(info);
	}
	
	public void OnEnable()
	{
		// Repeats only while enabled. OnDisable cancels it, so queued texts wait until the
		// component is enabled again.
		InvokeRepeating("UpdateShow" ,0.2f,0.2f);
	}
	
	public void OnDisable()
	{
		CancelInvoke("UpdateShow");
	}
	
	void UpdateShow()
	{
		if(_infoQueue.Count > 0)
		{
			UIGeneralHeadInfo info = _infoQueue.Dequeue();
			
			// Wraps before indexing: with 5 labels, index 5 becomes 0. Init must have filled the
			// pool, since the modulus uses its count.
			_curIndex = _curIndex % _numberList.Count;
			
			UI_Head_Label tempFont = _numberList[_curIndex];
			_curIndex ++;
			
			GameObject tempObj = tempFont.gameObject;
			
			
			// Stops tweens left on a reused label so earlier moves and scales do not compete with
			// the new ones.
			iTween.Stop(tempObj);
			
			float playTime = 1.0f;
			Vector3 endPos = new Vector3(0 , Random.Range(400,500) , 0);
			
			// Healing texts rise less and faster: 0.8 s to y 350–399 instead of 1 s to y 400–499.
			if( info._buffType == ixteTro.BuffType.BuffType_AddLife )
			{
				playTime = 0.8f;
				endPos = new Vector3(0 , Random.Range(350,400) , 0);
			}
			
			
			
			
			iTween.Stop(tempObj);
			tempObj.transform.localPosition = new Vector3(0,160,0);
			tempObj.transform.localScale = Vector3.one * info._minScale;
			
			tempObj.SetActive(true);
			
			
			tempFont._label.text = info._text;
			
			// Copies only colour, effect and gradient settings from the style's label; text and
			// font are set separately.
			UILabel data = UILabelStyleManage.Instance.GetUILabel(info._style);
			
			tempFont._label.color = data.color;
			tempFont._label.effectStyle = data.effectStyle;
			tempFont._label.effectColor = data.effectColor;
			tempFont._label.effectDistance = data.effectDistance;
			tempFont._label.applyGradient = data.applyGradient;
			tempFont._label.gradientTop = data.gradientTop;
			tempFont._label.gradientBottom = data.gradientBottom;
			
			tempFont._label.bitmapFont = _fontNumber;
			
			
			// Starts at zero scale so the pop-in grows from nothing.
			tempObj.transform.localScale = Vector3.zero;
			
			
			// Timeline: over 0.3 s the scale grows from 0 to _maxScale. From 0.4 s on, the label
			// moves to endPos and shrinks to _minScale over playTime.
			Hashtable move = new Hashtable();
			move.Add("time" , playTime);
			move.Add("position" , endPos);
			move.Add("easeType" , "easeOutQuart");
			move.Add("delay" , 0.4f);
			move.Add("islocal" , true);
			
			iTween.MoveTo(tempObj , move);
			
			
			Hashtable scaleUp = new Hashtable();
			scaleUp.Add("time" , 0.3f);
			scaleUp.Add("scale" , Vector3.one * info._maxScale);
			scaleUp.Add("easeType" , "easeInOutBack");
			scaleUp.Add("islocal" , true);
			
			iTween.ScaleTo(tempObj , scaleUp);
			
			
			Hashtable scaleDown = new Hashtable();
			scaleDown.Add("time" , playTime);
			scaleDown.Add("delay" , 0.4f);
			scaleDown.Add("scale" , Vector3.one * info._minScale);
			scaleDown.Add("easeType" , "easeOutQuart");
			scaleDown.Add("islocal" , true);
			
			iTween.ScaleTo(tempObj , scaleDown);
			
			
			// The fade waits half of playTime, then runs that long. For example, normal texts wait
			// 0.5 s and then fade to alpha 0 over 0.5 s.
			StartCoroutine(StartAlpha(playTime * 0.5f, tempObj));//可被修改的渐变延长
		}
	}
	
	IEnumerator StartAlpha(float time, GameObject obj)
	{
		yield return new WaitForSeconds(time);
		TweenAlpha.Begin(obj, time, 0);
	}
	
	
	void OnGUI()
	{
	}
	
	int _curCount;
	void LateUpdate () 
	{
		_curCount --;
		if(_curCount > 0)
			return ;
		// Falls back to Camera.main when no camera was given, or when the given one has been
		// destroyed.
		if(_camera == null)
		{
			_camera = Camera.main;
		}
		_curCount = 5;
		
		Quaternion quate;
		
		quate = new Quaternion();
		if( _camera != null)
		{
			quate.eulerAngles = _camera.transform.rotation.eulerAngles ;
			
			transform.rotation = quate;
		}
		
		if(_camera != null)
		{
			Plane plane = new Plane(-_camera.transform.forward,transform.position);
			float dist = plane.GetDistanceToPoint(_camera.transform.position);
			// Distance is multiplied by 0.01 and by _scale, then clamped. For example, 300 units
			// gives 300×0.01×0.5 = 1.5, inside the 0.1 to 2 range.
			dist *= 0.01f;
			dist *= _scale;
			if(dist <= _minScale)
				dist = _minScale;
			
			if(dist >= _maxScale)
				dist = _maxScale;
			
			transform.localScale = new Vector3(dist , dist , dist ) ;
		}
		
	}
}
