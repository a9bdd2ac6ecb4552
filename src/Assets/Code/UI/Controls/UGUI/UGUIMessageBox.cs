/*
 * Singleton modal box with one or two buttons. Init shows a single centred button; Init2 shows a
 * confirm and cancel pair either side of centre. Show scales the box in with iTween. A click
 * starts the scale-out, records the button and, after the close animation, passes the caller's
 * userData and the index 1 or 2 to the stored callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUIMessageBox : MonoBehaviour
{
    public delegate void MessageBoxCallback(int userData, int index);//index代表第几个按钮点的


	public static UGUIMessageBox Instance;
	public Text _title,_info;
	public Button _button1,_button2;
	public Image _image;


	Text _button1Name,_button2Name;
	MessageBoxCallback _callback;
	float _closeAnimation = 0.4f,_openAnimation = 0.2f;
	/// <summary>
	/// Passed back unchanged to the callback, so the caller can tell which request a click answers.
	/// </summary>
	int _userData = -1;
	int  _index = -1;

	void Awake()
	{
		Instance = this;
        _button1.onClick.AddListener(Button1);
        _button2.onClick.AddListener(Button2);
		_button1Name = _button1.transform.GetComponentInChildren<Text>();
		_button2Name = _button2.transform.GetComponentInChildren<Text>();
	}
	
	public void Init( MessageBoxCallback callback , int userData ,  string title ,string info , string btName =""  )
	{
		if( string.IsNullOrEmpty(btName) )
			btName = Language.GetForUGUI("确定");

		Show();
		
		_button2.gameObject.SetActive(false);
		// Only button 1 is shown, so it is moved to x 0 while keeping its height.
		_button1.transform.localPosition = new Vector3(0,_button1.transform.localPosition.y,0);
		
		_callback = callback;
		_userData = userData;
		_info.text = info;
		_title.text = title;
		_button1Name.text = btName;
        // Moved last among its siblings so the box draws above other UI under the same parent.
        transform.SetAsLastSibling();
	}
	
	public void Init2( MessageBoxCallback callback , int userData ,  string title ,string info , string btName =""  )
	{
		if( string.IsNullOrEmpty(btName) )
			btName = Language.GetForUGUI("确定");

		Show();

		// For example, a 400-wide frame gives an offset of 100, placing the buttons at x -100 and
		// +100.
		float btOffset =  0.25f * _image.rectTransform.rect.width ;//边框宽度的1/4

		_callback = callback;
		_userData = userData;
		_info.text = info;
		_title.text = title;
		_button1Name.text = btName;
		_button2Name.text = btName = Language.GetForUGUI("取消");
		_button2.gameObject.SetActive(true);
		_button1.transform.localPosition = new Vector3( - btOffset ,_button1.transform.localPosition.y,0);
		_button2.transform.localPosition = new Vector3(btOffset ,_button2.transform.localPosition.y,0);

		transform.SetAsLastSibling();
	}

	public void Button1()
	{
		Hide();
		_index = 1;
		// Invoke delays the callback until the shrink finishes; Callback reads _index only when it
		// fires.
		Invoke("Callback" , _closeAnimation);
	}
	
	void Callback()
	{
		if(_callback != null)
			_callback( _userData , _index);
	}
	
	public void Button2()
	{
		Hide();
		_index = 2;
		Invoke("Callback" , _closeAnimation);
	}
	
	void Show()
	{
		gameObject.SetActive(true);
		iTween.ScaleTo(gameObject , Vector3.one , _openAnimation);
	}
	
	void Hide()
	{
		iTween.ScaleTo(gameObject , Vector3.zero , _closeAnimation);
	}
}
