using UnityEngine;

/// <summary>
/// Shows the recommendation code the server made, for the player to hand to friends.
/// Prefab: /package_UI/Pyramid/UIPyramidCodePanel
/// </summary>
public class UIPyramidCodePanel : MonoBehaviour {

	public UILabel _labelCode;
	public UIInput _inputCode;
	public GameObject _btnClose;

	private string _code = string.Empty;

	public void init(string code)
	{
		_code = code ?? string.Empty;
		if(_labelCode != null)
		{
			_labelCode.text = _code;
		}
		if(_inputCode != null)
		{
			_inputCode.value = _code;
		}
		WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
	}

	public void Close()
	{
		PGResouceManage.Instance.DestroyRes(gameObject, 0);
	}
}
