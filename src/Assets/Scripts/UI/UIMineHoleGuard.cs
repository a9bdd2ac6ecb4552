/*
 * One guard slot in the occupier popup. Init shows the guard's icon and name, or a fixed
 * placeholder sprite and an empty name when info is null, and wires the button to Click.
 * SetDelelgate sets the callback and the role id that Click passes back.
 */
using UnityEngine;

public class UIMineHoleGuard : MonoBehaviour
{
	public UILabel _name;
	public UISprite _icon;
	public GameObject _btn;
	public UILabel _btnLabel;

	OnDelegateWithLong _delegate;
	long _roleId;
	ixteTro.MineHoleGuardInfo _guardInfo;

	public void Init (ixteTro.MineHoleGuardInfo info)
	{
		_guardInfo = info;
		WSUITools.GetOrAddUIButtonMessage (_btn, gameObject, "Click");
		if (info == null) {

			_icon.spriteName = "mei_kai";
			_name.text = string.Empty;
		} else {
			_icon.spriteName = Game.getGame ().GetIconNameWithIconId (info.guard.roleIcon);
			_name.text = info.guard.roleName;
		}
	}

	public void SetDelelgate (OnDelegateWithLong del, long roleId)

	{
		// Set separately from Init, so a slot keeps its old callback until this is called again.
		_roleId = roleId;
		_delegate = del;
	}

	void Click ()
	{
		if (_delegate != null) {
			_delegate (_roleId);
		}
	}
}
