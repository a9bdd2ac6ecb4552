/*
 * A purchase confirmation dialog for one product. init fills the item icon, name, description,
 * purchase quantity and discounted price. It counts how many of the item the player already owns.
 * Sure passes the stored cell index to the delegate, then closes with a reverse scale tween and a
 * delayed destroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;
using ProtoBuf;

public class UIStoreConfirm : MonoBehaviour
{

    public GameObject _btnSure;
    public UISprite _icon;
    public UISprite _frame;
    public UISprite _iconBackground;
    public UISprite _nameBorder;
    public UILabel _name;
    public UILabel _ownCountLabel;
    public UILabel _describe;
    public UILabel _countLabel;
    public UILabel _priceLabel;
    public UISprite _priceIcon;

    OnDelegateWithInt _delegate;
    int _cellIndex;
    public TweenScale _tweenScale;
    void Start()
    {

    }

    #region mono
    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);

        PGResouceManage.Instance.DestroyRes(gameObject);
    }
    public void OnScaleAniFinished(Transform target)
    {
    }
    public void init(ProductInfo info, int cellIndex, OnDelegateWithInt del)
    {
        _delegate = del;
        _cellIndex = cellIndex;


        // Binds Sure by name on the confirm button.
        WSUITools.GetOrAddUIButtonMessage(_btnSure, gameObject, "Sure");

        DropItem dropInfo = Game.getGame().GetItemDisplayInfo(info.itemId);
        _nameBorder.spriteName = Global.GetNameBorderSpriteName(dropInfo._quality);
        _name.text = dropInfo._baseItem._name;
        _describe.text = dropInfo._baseItem._intro;

        _icon.atlas = dropInfo._atlas;
        _icon.spriteName = dropInfo.icon;

        _frame.atlas = dropInfo._atlas;
        _frame.spriteName = dropInfo.frame;

        _iconBackground.atlas = dropInfo._atlas;
        _iconBackground.spriteName = dropInfo.background;

        // The quantity is wrapped in NGUI colour markup before the localized text is formatted and
        // passed to Global.Black.
        _countLabel.text = Global.Black(Language.Get("购买 {0} 件", string.Format("[008400]{0}[-]", info.count)));
        _priceIcon.spriteName = Global.GetMoneyIconSpriteName(info.mType);
        _priceLabel.text = info.discountPrice.ToString();
		PlayerInfo player = Game.getGame()._playerInfo;
		int count = 0;
		
		// Equipment counts each owned instance. Other items use the stack count, and a missing
		// item leaves 0.
		if (dropInfo._itemType == ItemType.equip)
		{
			List<CEquipInfo> equipList = player.GetEquipByItemId(info.itemId);
			count = equipList.Count;
		}
		else
		{
			CItem item = player.GetCItemInfoByItemId(info.itemId);
			if (item != null)
			{
				count = item._count;
			}
		}
		
		//拥有数量
		string countString = string.Format("[008400]{0}[-]", count);
        string labelString = Global.Black(Language.Get("拥有 {0} 件", countString));
        _ownCountLabel.text = labelString;
    }

    void Sure()
    {
        if (_delegate != null)
        {
            _delegate(_cellIndex);
        }
        // The dialog closes whether or not a delegate was given.
        Close();
    }
    #endregion
	
}
