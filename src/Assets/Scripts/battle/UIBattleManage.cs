/*
 * Init binds each side's group items to its cells by index: it stores the cell in item._go and
 * names the cell after the item's tag, which every later lookup and the press handlers rely on.
 * The battle then updates cells by tag (hp, morale, status), and for own generals morale decides
 * the skill-ready state. The setup calls store callbacks, and the button handlers only invoke
 * them. Auto fight changes only through SetAutoFightState, and combos stay blocked until
 * UnLockCombo is called. The guide methods move objects above the mask and back, remembering each
 * object's old parent.
 */
using System.Collections.Generic;
using UnityEngine;

// The battle's interface (/package_UI/Battle/UIBattleMain): a bar of general cells for each side
// (hp, morale, skill ready, stunned, silenced, dead), the combo skill buttons, the time left,
// the auto-fight and give-up buttons, and short tips (kills, skill notes).
// The battle managers feed it; pressing an own general's cell asks for that general's skill.
public class UIBattleManage : MonoBehaviour
{
    public GameObject _objContent;                  // everything shown while the fight runs
    public List<UIBattleMainGeneralCell> _selfCells = new List<UIBattleMainGeneralCell>();
    public List<UIBattleMainGeneralCell> _enemyCells = new List<UIBattleMainGeneralCell>();
    public UIBattleCombo _comboUI;

    public GameObject _objectCountDown;
    public UILabel _labelCountDown;

    public GameObject _btnAutoFight;
    public GameObject _objAutoFightOn;              // shown while auto fight is on
    public GameObject _btnGiveUp;

    public GameObject _objSimpleTips;
    public UILabel _labelSimpleTips;
    public GameObject _objKillTips;
    public UILabel _labelKiller;
    public UILabel _labelVictim;
    public UISprite _iconKiller;
    public UISprite _iconVictim;

    public GameObject _topParent;                   // above the guide's mask
    public float _tipsTime = 2f;

    /// <summary>
    /// Empty rather than null until Init, so FindItem and IsSelf work before it runs.
    /// </summary>
    UIBattleGroupItem[] _selfItems = new UIBattleGroupItem[0];
    UIBattleGroupItem[] _enemyItems = new UIBattleGroupItem[0];

    OnDelegateWithStr _skillPressDel;
    OnDelegateWithStr _skillReleaseDel;
    OnDelegateWithNoArgs _skillDragOutDel;
    /// <summary>
    /// Tag of the own cell the finger went down on, compared on release to tell a tap from a drag
    /// off the cell.
    /// </summary>
    string _pressedTag = string.Empty;

    bool _autoFightOn;
    bool _autoFightLocked;
    OnDelegateWithBool _autoFightDel;
    OnDelegateWithNoArgs _giveUpDel;

    OnDelegateWithInt _comboDel;
    bool _comboLock;

    // objects raised above the guide's mask, with the parent each came from
    Dictionary<GameObject, Transform> _topObjects = new Dictionary<GameObject, Transform>();

    #region init
    public void Init(UIBattleGroupItem[] selfItems, UIBattleGroupItem[] enemyItems)
    {
        _selfItems = selfItems;
        _enemyItems = enemyItems;
        InitCells(_selfItems, _selfCells, true);
        InitCells(_enemyItems, _enemyCells, false);

        NGUITools.SetActive(_objSimpleTips, false);
        NGUITools.SetActive(_objKillTips, false);
        // Shows 00:00 until the battle sends a time.
        UpdateCountDown(0);
    }

    void InitCells(UIBattleGroupItem[] items, List<UIBattleMainGeneralCell> cells, bool self)
    {
        // The loop runs over the cells, not the items: spare cells are hidden, and items past the
        // cell count are never bound to a cell here.
        for (int i = 0; i < cells.Count; ++i)
        {
            UIBattleMainGeneralCell cell = cells[i];
            if (i >= items.Length)
            {
                cell.gameObject.SetActive(false);
                continue;
            }
            UIBattleGroupItem item = items[i];
            item._go = cell;
            cell.gameObject.SetActive(true);
            // The cell's name becomes the tag; OnGeneralPress and OnGeneralRelease read it back to
            // know which general was touched.
            cell.gameObject.name = item._tag;
            if (cell._icon != null)
            {
                cell._icon.spriteName = item._generalIcon;
            }
            // An empty frame name leaves the cell's current frame sprite in place.
            if (cell._frame != null && !string.IsNullOrEmpty(item._generalFrame))
            {
                cell._frame.spriteName = item._generalFrame;
            }
            if (cell._sliderHp != null)
            {
                cell._sliderHp.value = 1f;
            }
            if (cell._sliderMorale != null)
            {
                // Morale starts from the item's value, while hp always starts full.
                cell._sliderMorale.value = item._morale;
            }
            if (self)
            {
                // Only own cells react to touch; AddButtonMessage skips a function already
                // attached, so calling Init again does not stack handlers.
                AddButtonMessage(cell.gameObject, "OnGeneralPress", UIButtonMessage.Trigger.OnPress);
                AddButtonMessage(cell.gameObject, "OnGeneralRelease", UIButtonMessage.Trigger.OnRelease);
            }
        }
    }

    void AddButtonMessage(GameObject go, string functionName, UIButtonMessage.Trigger trigger)
    {
        foreach (UIButtonMessage m in go.GetComponents<UIButtonMessage>())
        {
            if (m.functionName == functionName)
            {
                return;
            }
        }
        UIButtonMessage msg = go.AddComponent<UIButtonMessage>();
        // Messages are sent to this object, so the handlers below receive the touched cell.
        msg.target = gameObject;
        msg.functionName = functionName;
        msg.trigger = trigger;
    }

    public void SetSkill(OnDelegateWithStr pressDel, OnDelegateWithStr releaseDel, OnDelegateWithNoArgs dragOutDel)
    {
        _skillPressDel = pressDel;
        _skillReleaseDel = releaseDel;
        _skillDragOutDel = dragOutDel;
    }

    // show: whether the button is there; on: its state; locked: the player cannot change it
    public void SetAutoFight(bool show, bool on, bool locked, OnDelegateWithBool del)
    {
        NGUITools.SetActive(_btnAutoFight, show);
        _autoFightLocked = locked;
        _autoFightDel = del;
        // locked only blocks the player's clicks; code can still set the state.
        SetAutoFightState(on);
        if (_btnAutoFight != null)
        {
            WSUITools.GetOrAddUIButtonMessage(_btnAutoFight, gameObject, "OnAutoFightClick");
        }
    }

    public void SetAutoFightState(bool on)
    {
        _autoFightOn = on;
        // Only the on-marker is toggled; the button's visibility stays as SetAutoFight left it.
        NGUITools.SetActive(_objAutoFightOn, on);
    }

    public void SetGiveUp(bool show, OnDelegateWithNoArgs del)
    {
        NGUITools.SetActive(_btnGiveUp, show);
        _giveUpDel = del;
        if (_btnGiveUp != null)
        {
            WSUITools.GetOrAddUIButtonMessage(_btnGiveUp, gameObject, "OnGiveUpClick");
        }
    }

    public void SetCombo(List<WSComboSkillInfo> comboList, OnDelegateWithInt del)
    {
        _comboDel = del;
        // Setting the list again clears the lock, so a combo request still waiting is forgotten.
        _comboLock = false;
        if (_comboUI == null)
        {
            return;
        }
        // A null or empty list hides the combo bar, but the callback is still stored.
        if (comboList == null || comboList.Count == 0)
        {
            _comboUI.gameObject.SetActive(false);
            return;
        }
        _comboUI.gameObject.SetActive(true);
        _comboUI.Init(comboList, OnComboClick);
    }
    #endregion

    #region show
    public void Appear(bool anim)
    {
        NGUITools.SetActive(Content(), true);
    }

    public void Disappear(bool anim)
    {
        NGUITools.SetActive(Content(), false);
    }

    GameObject Content()
    {
        // Without a content object, the whole interface object is shown or hidden.
        return _objContent != null ? _objContent : gameObject;
    }

    public void UpdateCountDown(float seconds)
    {
        if (_labelCountDown == null)
        {
            return;
        }
        // Fractions are cut, not rounded: 125.9 s gives 125, shown as 02:05; negative times show
        // 00:00.
        int left = seconds > 0f ? (int)seconds : 0;
        _labelCountDown.text = string.Format("{0:D2}:{1:D2}", left / 60, left % 60);
    }

    public void ShowSimplelTips(string text)
    {
        if (_labelSimpleTips != null)
        {
            _labelSimpleTips.text = text;
        }
        NGUITools.SetActive(_objSimpleTips, true);
        // Cancelling the pending hide restarts the timer, so each new tip stays up for the full
        // _tipsTime (2 s by default).
        CancelInvoke("HideSimpleTips");
        Invoke("HideSimpleTips", _tipsTime);
    }

    void HideSimpleTips()
    {
        NGUITools.SetActive(_objSimpleTips, false);
    }

    public void ShowKillTips(GeneralUnitInfo killer, GeneralUnitInfo victim)
    {
        // A kill with no victim shows nothing; a missing killer shows a blank name and icon.
        if (victim == null)
        {
            return;
        }
        if (_labelKiller != null)
        {
            _labelKiller.text = killer != null ? killer._name : string.Empty;
        }
        if (_iconKiller != null)
        {
            _iconKiller.spriteName = killer != null ? killer._icon : string.Empty;
        }
        if (_labelVictim != null)
        {
            _labelVictim.text = victim._name;
        }
        if (_iconVictim != null)
        {
            _iconVictim.spriteName = victim._icon;
        }
        NGUITools.SetActive(_objKillTips, true);
        CancelInvoke("HideKillTips");
        Invoke("HideKillTips", _tipsTime);
    }

    void HideKillTips()
    {
        NGUITools.SetActive(_objKillTips, false);
    }
    #endregion

    #region generals
    UIBattleGroupItem FindItem(string tag)
    {
        // Own items are searched first, so a tag used on both sides resolves to the own general.
        foreach (UIBattleGroupItem item in _selfItems)
        {
            if (item._tag == tag)
            {
                return item;
            }
        }
        foreach (UIBattleGroupItem item in _enemyItems)
        {
            if (item._tag == tag)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Compares references, so only an object from the own array counts as own.
    /// </summary>
    bool IsSelf(UIBattleGroupItem item)
    {
        foreach (UIBattleGroupItem i in _selfItems)
        {
            if (i == item)
            {
                return true;
            }
        }
        return false;
    }

    public void UpdateGeneralHP(string tag, float value)
    {
        UIBattleGroupItem item = FindItem(tag);
        if (item == null || item._go == null || item._go._sliderHp == null)
        {
            return;
        }
        // The slider value is the bar's fill, from 0 to 1.
        item._go._sliderHp.value = value;
    }

    // a full morale bar makes an own general's skill ready
    public void UpdateGeneralMorale(string tag, float value)
    {
        UIBattleGroupItem item = FindItem(tag);
        // Dead generals ignore morale, so a late update cannot bring the skill-ready mark back.
        if (item == null || item._go == null || item._generalsStatus == E_BattleGeneralsStatus.Death)
        {
            return;
        }
        item._morale = value;
        if (item._go._sliderMorale != null)
        {
            item._go._sliderMorale.value = value;
        }
        if (!IsSelf(item))
        {
            return;
        }
        // For own generals, morale reaching 1 enters ActiveSkill once, and falling below 1 leaves
        // it: 1.0 and then 0.4 shows the mark and then stops it.
        if (value >= 1f)
        {
            if (item._generalsStatus != E_BattleGeneralsStatus.ActiveSkill)
            {
                item._generalsStatus = E_BattleGeneralsStatus.ActiveSkill;
                // The item's status guard keeps UpdateStatus from being called again on every
                // update while morale stays full.
                item._go.UpdateStatus(E_BattleGeneralsStatus.ActiveSkill);
            }
        }
        else if (item._generalsStatus == E_BattleGeneralsStatus.ActiveSkill)
        {
            item._generalsStatus = E_BattleGeneralsStatus.Normal;
            item._go.StopStatus(E_BattleGeneralsStatus.ActiveSkill);
        }
    }

    public void UpdateGeneralStatus(string tag, E_BattleGeneralsStatus status)
    {
        UIBattleGroupItem item = FindItem(tag);
        if (item == null || item._go == null || item._generalsStatus == E_BattleGeneralsStatus.Death)
        {
            return;
        }
        // Only Death and ActiveSkill are stored on the item; other states are only passed on to
        // the cell. Once Death is stored, the guard above blocks any later update.
        if (status == E_BattleGeneralsStatus.Death || status == E_BattleGeneralsStatus.ActiveSkill)
        {
            item._generalsStatus = status;
        }
        item._go.UpdateStatus(status);
    }

    public void StopGeneralStatus(string tag, E_BattleGeneralsStatus status)
    {
        UIBattleGroupItem item = FindItem(tag);
        if (item == null || item._go == null || item._generalsStatus == E_BattleGeneralsStatus.Death)
        {
            return;
        }
        item._go.StopStatus(status);
    }

    public void PlayReleaseSkillEffect(string tag)
    {
        UIBattleGroupItem item = FindItem(tag);
        if (item == null || item._go == null)
        {
            return;
        }
        // After a skill, the cell shows its cooldown and the ready state drops to Normal; a later
        // morale update can raise it again.
        item._go.ShowCd();
        if (item._generalsStatus == E_BattleGeneralsStatus.ActiveSkill)
        {
            item._generalsStatus = E_BattleGeneralsStatus.Normal;
        }
    }

    public Vector3 GetGeneralPos(string tag)
    {
        UIBattleGroupItem item = FindItem(tag);
        if (item == null || item._go == null)
        {
            return Vector3.zero;
        }
        return item._go.transform.position;
    }

    void OnGeneralPress(GameObject cell)
    {
        _pressedTag = cell.name;
        if (_skillPressDel != null)
        {
            _skillPressDel(cell.name);
        }
    }

    void OnGeneralRelease(GameObject cell)
    {
        // A different name counts as a drag off the cell: the press is dropped and the drag-out
        // callback runs instead of the release.
        if (_pressedTag != cell.name)
        {
            // the finger left the cell it pressed
            _pressedTag = string.Empty;
            if (_skillDragOutDel != null)
            {
                _skillDragOutDel();
            }
            return;
        }
        _pressedTag = string.Empty;
        if (_skillReleaseDel != null)
        {
            _skillReleaseDel(cell.name);
        }
    }
    #endregion

    #region combo
    public void UpdateComboMorale(int morale)
    {
        if (_comboUI != null)
        {
            _comboUI.UpdateMorale(morale);
        }
    }

    public void UpdateComboMoraleByGuide(float value)
    {
        if (_comboUI != null)
        {
            _comboUI.UpdateComboMoraleByGuide(value);
        }
    }

    // a combo is asked for once; the next waits for the server's answer
    void OnComboClick(int skillId)
    {
        // Clicks are dropped while the lock is set; only UnLockCombo or a new SetCombo allows the
        // next request.
        if (_comboLock || _comboDel == null)
        {
            return;
        }
        _comboLock = true;
        // The lock is set before the callback, so a click raised from inside it is dropped too.
        _comboDel(skillId);
    }

    public void UnLockCombo()
    {
        _comboLock = false;
    }
    #endregion

    #region buttons
    void OnAutoFightClick(GameObject obj)
    {
        if (_autoFightLocked)
        {
            return;
        }
        // the state changes when the server agrees (SetAutoFightState)
        if (_autoFightDel != null)
        {
            // Asks for the opposite of the shown state; pressing twice before SetAutoFightState is
            // called asks for the same state twice.
            _autoFightDel(!_autoFightOn);
        }
    }

    void OnGiveUpClick(GameObject obj)
    {
        if (_giveUpDel != null)
        {
            _giveUpDel();
        }
    }
    #endregion

    #region guide
    // the guide darkens the screen and points at one button: these lift it above the mask
    public void ShowTopGeneral(string tag)
    {
        UIBattleGroupItem item = FindItem(tag);
        if (item != null && item._go != null)
        {
            ShowTop(item._go.gameObject);
        }
    }

    public void ResetTopGeneral(string tag)
    {
        UIBattleGroupItem item = FindItem(tag);
        if (item != null && item._go != null)
        {
            ResetTop(item._go.gameObject);
        }
    }

    public void ShowTopCombo()
    {
        if (_comboUI != null)
        {
            ShowTop(_comboUI.gameObject);
        }
    }

    public void ResetTopCombo()
    {
        if (_comboUI != null)
        {
            ResetTop(_comboUI.gameObject);
        }
    }

    void ShowTop(GameObject go)
    {
        // Without a top parent nothing moves; an object already lifted is not lifted again, so the
        // parent restored later is its first one.
        if (_topParent == null || _topObjects.ContainsKey(go))
        {
            return;
        }
        _topObjects[go] = go.transform.parent;
        Vector3 pos = go.transform.position;
        // The world position is saved and set back, so the object stays in place on screen while
        // its parent changes.
        go.transform.parent = _topParent.transform;
        go.transform.position = pos;
    }

    void ResetTop(GameObject go)
    {
        Transform parent;
        // Only objects lifted by ShowTop are moved back; any other object is left where it is.
        if (!_topObjects.TryGetValue(go, out parent))
        {
            return;
        }
        _topObjects.Remove(go);
        Vector3 pos = go.transform.position;
        go.transform.parent = parent;
        go.transform.position = pos;
    }
    #endregion
}
