/// <summary>
/// Shows a tabbed manual with three tabs, each backed by a child panel built from its own prefab.
/// init wires the close button and every tab button to send messages back to this object, then
/// picks a starting tab by calling ClickTagButton as if that button had been pressed.
/// ClickTagButton moves the highlight and turns the button's position in _btnList into a TAG.
/// SwitchTag then destroys every existing child panel and builds the one for that tag, so only one
/// child reference is held at a time. UpdateView refreshes whichever generals or combo-skill child
/// exists without changing the tab.
/// </summary>
public class UIManualPanel : UIBase
{
	public enum TAG
	{
		Generals,
		Equip,
		Skill,
	}
	public UnityEngine.GameObject _btnClose;
	/// <summary>
	/// Order matters: indexes 0, 1 and 2 map to Generals, Equip and Skill in both init and
	/// ClickTagButton, so init needs at least three entries to select Equip or Skill.
	/// </summary>
	public System.Collections.Generic.List<UnityEngine.GameObject> _btnList = new System.Collections.Generic.List<UnityEngine.GameObject>();
	/// <summary>
	/// The tab button currently highlighted; null until the first click. It is used to ignore
	/// repeat clicks and to clear the previous highlight.
	/// </summary>
	UnityEngine.GameObject _lastSender;
	UIManualPanel.TAG _curTag;
	UIManualGenerals _generalsManual;
	UIManualComboSkill _comboSkillManual;
	UIManualEquipPanel _manualEquip;

	void Start ()
	{
	}

	RPGManage _rpgDelegate;
	void Close ()
	{
		// Reached through the "Close" button message, so renaming this method breaks the close
		// button.
		base.Close ();
		UIRootManage.DelChild (gameObject);
	}

	public void init (int tag, OnDelegateWithInt closeDel, RPGManage rpg, UIManualPanel.TAG t = TAG.Generals)
	{
		InitBase (tag, closeDel);
		_rpgDelegate = rpg;
		// Button messages call methods by name on this object, so "Close" and "ClickTagButton"
		// must keep these exact names.
		WSUITools.GetOrAddUIButtonMessage (_btnClose, gameObject, "Close");
		foreach (var u in _btnList) {
			WSUITools.GetOrAddUIButtonMessage (u, gameObject, "ClickTagButton");
		}
		// Any TAG value outside the three named ones, such as a cast integer, falls back to the
		// first button.
		if (t == UIManualPanel.TAG.Generals) {
			ClickTagButton (_btnList [0]);
		} else if (t == UIManualPanel.TAG.Equip) {
			ClickTagButton (_btnList [1]);
		} else if (t == UIManualPanel.TAG.Skill) {
			ClickTagButton (_btnList [2]);
		} else {
			ClickTagButton (_btnList [0]);
		}
	}

	/// <summary>
	/// Reinitialises the base state but keeps the current tab; only the generals and combo-skill
	/// panels are refreshed.
	/// </summary>
	public void UpdateView (int tag, OnDelegateWithInt closeDel, RPGManage rpg)
	{
		InitBase (tag, closeDel);
		_rpgDelegate = rpg;
		if (_generalsManual != null) {
			_generalsManual.Refresh ();
		}
		if (_comboSkillManual != null) {
			_comboSkillManual.Refresh ();
		}
	}

	void ClickTagButton (UnityEngine.GameObject sender)
	{
		// A repeat click on the selected button returns here, so its panel is not destroyed and
		// rebuilt.
		if (sender == _lastSender) {
			return;
		}
		UIButtonSelect bs;
		if (_lastSender != null) {
			bs = _lastSender.GetComponent<UIButtonSelect> ();
			bs.Select = false;
		}

		bs = sender.GetComponent<UIButtonSelect> ();
		bs.Select = true;
		_lastSender = sender;

		// A button that is not in _btnList gives -1 and hits the default case: the highlight moves
		// but the panel stays.
		int n = _btnList.IndexOf (sender);
		switch (n) {
		case 0:
			SwitchTag (UIManualPanel.TAG.Generals);
			break;
		case 1:
			SwitchTag (UIManualPanel.TAG.Equip);
			break;
		case 2:
			SwitchTag (UIManualPanel.TAG.Skill);
			break;
		default:
			break;
		}
	}

	void SwitchTag (UIManualPanel.TAG t)
	{
		_curTag = t;
		if (_generalsManual != null) {
			Destroy (_generalsManual.gameObject);
			_generalsManual = null;
		}
        if (_comboSkillManual != null) {
            Destroy(_comboSkillManual.gameObject);
            _comboSkillManual = null;
        }
		if (_manualEquip != null) {
			Destroy (_manualEquip.gameObject);
			_manualEquip = null;
		}
		if (t == UIManualPanel.TAG.Generals) {
			if (_generalsManual == null) {
				// The prefab is instantiated, parented under this panel through UIRootManage, and
				// its component is kept so the panel can be destroyed on the next switch.
				var go = (UnityEngine.GameObject)PGResouceManage.Instance.InstantiateRes ("/package_UI/Manual/UIManualGenerals", ".prefab", typeof(UnityEngine.GameObject), false);
				var child = UIRootManage.AddChild (gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
				var comp = child.GetComponent<UIManualGenerals> ();
				_generalsManual = comp;
			}
		} else if (t == UIManualPanel.TAG.Equip) {
			if (_manualEquip == null) {
				var go = (UnityEngine.GameObject)PGResouceManage.Instance.InstantiateRes ("/package_UI/Manual/UIManualEquipPanel", ".prefab", typeof(UnityEngine.GameObject), false);
				var child = UIRootManage.AddChild (gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
				var comp = child.GetComponent<UIManualEquipPanel> ();
				_manualEquip = comp;
			}
		} else if (t == UIManualPanel.TAG.Skill) {
			if (_comboSkillManual == null) {
				var go = (UnityEngine.GameObject)PGResouceManage.Instance.InstantiateRes ("/package_UI/Manual/UIManualComboSkill", ".prefab", typeof(UnityEngine.GameObject), false);
				var child = UIRootManage.AddChild (gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
				var comp = child.GetComponent<UIManualComboSkill> ();
				_comboSkillManual = comp;
			}
		}
	}
}
