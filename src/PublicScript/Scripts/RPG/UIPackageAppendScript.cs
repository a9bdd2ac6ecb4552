/*
 * Item detail side panel for the package screen. Start wires the two buttons and parks the panel
 * _appearDistance units left of its placed position. UpdateInfo fills the name, art, price, count
 * and description for the item type, resizes the description box, and calls Appear, which slides
 * the panel back with iTween. The buttons invoke the delegates given to Init, so Init must run
 * before any click. DisAppear slides the panel out again, and _appear keeps a repeated Appear or
 * DisAppear from restarting the tween.
 */
using System;
using System.Collections;
using ixteTro;
using UnityEngine;

// 道具详细信息界面
public class UIPackageAppendScript : MonoBehaviour {


    public UISprite _icon;
    public UISprite _frame;
    public UISprite _iconBackground;
    public UILabel _name;
    public UISprite _nameBackground;
    public UILabel _count;
    public UISprite _destriptionBackground;
    public UILabel _destription;
    public UILabel _price;

    public GameObject _buttonLeft;
    public GameObject _buttonRight;

    private CItem _itemInfo;
    private OnDelegateWithNoArgs _delegate1;
    private OnDelegateWithNoArgs _delegate2;
    /// <summary>
    /// The shown position captured in Start. The hidden position is the same point shifted left by
    /// _appearDistance, so x 100 hides at -1100.
    /// </summary>
    private Vector3 _appearPosition;
    /// <summary>
    /// True while the panel is shown or sliding in.
    /// </summary>
    private bool _appear;
    private float _appearDistance = 1200f;

    #region initialize

    // Use this for initialization
    void Start() {
        WSUITools.GetOrAddUIButtonMessage(_buttonLeft, gameObject, "ClickLeftButton");
        WSUITools.GetOrAddUIButtonMessage(_buttonRight, gameObject, "ClickRightButton");
        // Appear tweens back to this captured position, so UpdateInfo's call to Appear relies on
        // Start having run first.
        _appearPosition = gameObject.transform.localPosition;
        gameObject.transform.localPosition = new Vector3(_appearPosition.x - _appearDistance, _appearPosition.y, _appearPosition.z);
        _appear = false;
    }

    public void Init(OnDelegateWithNoArgs del1, OnDelegateWithNoArgs del2) {
        _delegate1 = del1;
        _delegate2 = del2;
    }

    private void ClickLeftButton() {
        _delegate1();
    }

    private void ClickRightButton() {
        _delegate2();
    }

    public void UpdateInfo(CItem info) {
        _itemInfo = info;
        PlayerInfo playerInfo = Game.getGame()._playerInfo;

        _name.text = _itemInfo._baseItemInfo._name;
        _destription.text = _itemInfo._baseItemInfo._intro;
        _price.text = _itemInfo._baseItemInfo._sellValue.ToString();

        // Atlas, quality, background, icon and frame come from the item's unique id, and all three
        // sprites share that atlas.
        DropItem resultItemInfo = Game.getGame().GetItemDisplayInfo(info._baseItemInfo._uniqueId);
        _nameBackground.spriteName = Global.GetNameBorderSpriteName(resultItemInfo._quality);
        _iconBackground.atlas = resultItemInfo._atlas;
        _icon.atlas = resultItemInfo._atlas;
        _frame.atlas = resultItemInfo._atlas;
        _iconBackground.spriteName = resultItemInfo.background;
        _icon.spriteName = resultItemInfo.icon;
        _frame.spriteName = resultItemInfo.frame;

        // The left label is set once for every type and replaced only in the equip case.
        UILabel labelLeft = _buttonLeft.GetComponentInChildren<UILabel>();
        labelLeft.text = Language.Get("出售");

        UILabel labelRight = _buttonRight.GetComponentInChildren<UILabel>();

        // The right label and the count line depend on the item type. Any type without its own
        // case falls to the default branch, which shows the quantity.
        switch (_itemInfo._itemType) {
            case ItemType.equip: {
                    // Equip items are cast to CEquipInfo and WSEquipInfo, so an item typed as
                    // equip must be both of those.
                    CEquipInfo equipInfo = (CEquipInfo)info;
                    WSEquipInfo temp = (WSEquipInfo)info._baseItemInfo;
                    labelLeft.text = Language.Get("回收");
                    labelRight.text = Language.Get("详情");
                    // The required level is shown in red when it is above the player's level and
                    // in green otherwise. A level 20 player facing a requirement of 25 sees red.
                    if (playerInfo._level < temp._limitLevel) {
                        _count.text = Global.RedBrown(Language.Get("限制君主等级:{0}", Global.Red(temp._limitLevel)));
                    } else {
                        _count.text = Global.RedBrown(Language.Get("限制君主等级:{0}", Global.Green(temp._limitLevel)));
                    }
                    string destriptionString = string.Empty;
                    GeneralValueFloat generalValue = equipInfo.GetValue();
                    // Only positive stats are appended, truncated to int, so a force of 12.7 shows
                    // +12.
                    if (generalValue._force > 0) {
                        destriptionString += (Language.Get("武力") + " +" + (int)generalValue._force);
                    }
                    if (generalValue._intellect > 0) {
                        destriptionString += (Language.Get("智力") + " +" + (int)generalValue._intellect);
                    }
                    if (generalValue._troops > 0) {
                        destriptionString += (Language.Get("兵力") + " +" + (int)generalValue._troops);
                    }
                    if (equipInfo._talentList.Count > 0) {
                        var temp1 = equipInfo.GetCurTalentsIntro(true);
                        foreach (var one in temp1) {
                            destriptionString += Environment.NewLine;
                            destriptionString += one;
                        }
                    }
                    // A _suitId of -1 adds no set description.
                    if (temp._suitId != -1) {
                        destriptionString += Environment.NewLine;
                        destriptionString += temp.GetSuitDescription();
                    }

                    _destription.text = Global.Green(destriptionString);
                } break;
            case ItemType.equipChip: {
                    labelRight.text = Language.Get("详情");
                    WSEquipChipInfo temp = (WSEquipChipInfo)info._baseItemInfo;
                    WSEquipInfo tempEquip = temp._targetEquipInfo;
                    // Chip names append the owned count, and the level check uses the target
                    // equipment's requirement.
                    _name.text = _itemInfo._baseItemInfo._name + "(" + Global.Green(_itemInfo._count) + ")";
                    if (playerInfo._level < tempEquip._limitLevel) {
                        _count.text = Global.RedBrown(Language.Get("限制君主等级:{0}", Global.Red(tempEquip._limitLevel)));
                    } else {
                        _count.text = Global.RedBrown(Language.Get("限制君主等级:{0}", Global.Green(tempEquip._limitLevel)));
                    }
                } break;
            case ItemType.soulChip: {
                    labelRight.text = Language.Get("使用");
                    _count.text = Global.RedBrown(Language.Get("数量:{0}", _itemInfo._count.ToString()));
                } break;
            case ItemType.commonBox: {
                    labelRight.text = Language.Get("打开");
                    _count.text = Global.RedBrown(Language.Get("数量:{0}", _itemInfo._count.ToString()));
                } break;
            case ItemType.recoverUse: {
                    labelRight.text = Language.Get("使用");
                    _count.text = Global.RedBrown(Language.Get("数量:{0}", _itemInfo._count.ToString()));
                } break;
            default: {
                    labelRight.text = Language.Get("详情");
                    _count.text = Global.RedBrown(Language.Get("数量:{0}", _itemInfo._count.ToString()));
                } break;
        }

        UIDragScrollView _dsv = _destriptionBackground.GetComponent<UIDragScrollView>();
        // A description taller than 100 grows the box to the text height plus 20, capped at 254,
        // and enables drag scrolling. A height of 150 gives 170 and 300 gives 254. Otherwise the
        // box is fixed at 120 and dragging is off.
        if (_destription.height > 100) {
            int newH = _destription.height + 20;
            if (newH >= 254) {
                newH = 254;
            }
            _destriptionBackground.height = newH;
            if (_dsv != null) {
                _dsv.enabled = true;
            }
        } else {
            _destriptionBackground.height = 120;
            if (_dsv != null) {
                _dsv.enabled = false;
            }
        }
        // Resets the scroll panel's clip offset and position, so each new item starts from the
        // same scroll position.
        UIPanel _panel = _destriptionBackground.GetComponentInChildren<UIPanel>();
        if (_panel != null) {
            _panel.clipOffset = Vector2.zero;
            _panel.transform.localPosition = Vector3.zero;
        }


        Appear();
    }

    #endregion

    #region 添加动画

    public void Appear( ) {
        if (!_appear) {
            _appear = true;
            Hashtable hash = new Hashtable();
            hash.Add("time", 0.5f);
            hash.Add("position", _appearPosition);
            hash.Add("islocal", true);
            iTween.MoveTo(gameObject, hash);
        }
    }

    public void DisAppear() {
        if (_appear) {
            _appear = false;
            Hashtable hash = new Hashtable();
            hash.Add("time", 0.5f);
            hash.Add("position", new Vector3(_appearPosition.x - _appearDistance, _appearPosition.y, _appearPosition.z));
            hash.Add("islocal", true);
            iTween.MoveTo(gameObject, hash);
        }
    }

    #endregion







}
