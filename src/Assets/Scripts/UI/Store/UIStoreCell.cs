/*
 * A store product cell. init stores the cell index and the click callback, and fills the icon,
 * name, count and discounted price. It shows an experience requirement when the player has less
 * than the product needs. The product type decides the badge and whether the original price shows.
 * A sold-out product greys the cell and shows the sold-out badge. Clicking reports the cell index,
 * not the item id.
 */
using UnityEngine;
using ixteTro;
using ProtoBuf;

public class UIStoreCell : OWTableViewCell
{
    public UILabel _name;
    public UISprite _icon;
    public UISprite _frame;
    public UISprite _iconBackground;
    public UISprite _state;
    public UILabel _originalPriceLabel;
    public UISprite _priceIcon;
    public UILabel _priceLabel;
    public UILabel _experienceLabel;

    OnDelegateWithInt _delegate;
    int _cellIndex = 0;

    public void init(ProductInfo info, int cellIndex, OnDelegateWithInt del)
    {
        _delegate = del;
        _cellIndex = cellIndex;

        // The whole cell is the click target, bound by method name.
        WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "ClickCell");
        DropItem dropInfo = Game.getGame().GetItemDisplayInfo(info.itemId);


         _icon.atlas = dropInfo._atlas;
         _icon.spriteName = dropInfo.icon;

         _frame.atlas = dropInfo._atlas;
         _frame.spriteName = dropInfo.frame;

         _iconBackground.atlas = dropInfo._atlas;
         _iconBackground.spriteName = dropInfo.background;

        _name.text = dropInfo._baseItem._name + "x" + info.count;
        _priceIcon.spriteName = Global.GetMoneyIconSpriteName(info.mType);
        // The price label always shows the discounted price; the original price goes to a separate
        // label.
        _priceLabel.text = info.discountPrice + "";
        //历练值
		PlayerInfo player = Game.getGame()._playerInfo;
        // Cast to uint to compare with the requirement, e.g. 300 against a need of 500 shows the
        // requirement label.
        uint nowExperience = (uint)player._skyladderExperience;
        if (info.experienceValue > nowExperience)
        {
            _experienceLabel.text = Language.Get("需要历练值{0}", info.experienceValue);
        }
        else
        {
            _experienceLabel.text = string.Empty;
        }

        ///产品类型
        if (info.state == ProductType.normal)
        {
            _state.gameObject.SetActive(false);
            _originalPriceLabel.gameObject.SetActive(false);
            // The original price is hidden, so the price label moves into its place.
            _priceLabel.transform.localPosition = _originalPriceLabel.transform.localPosition;
        }
        else if (info.state == ProductType.Discount)
        {
            _state.gameObject.SetActive(false);
            _originalPriceLabel.gameObject.SetActive(true);
            _originalPriceLabel.text = info.price + "";
        }
        else if (info.state == ProductType.Hot)
        {
            // Hot shows the hot-selling badge and the original price.
            _state.gameObject.SetActive(true);
            _state.spriteName = "sp_rexiao";
            _originalPriceLabel.gameObject.SetActive(true);
            _originalPriceLabel.text = info.price + "";
        }


        //商品是否已卖光
        if (info.soldOut)
        {
            // Applied after the type block, so a sold-out product's badge replaces any hot badge.
            NGUITools.SetGrey(this.gameObject, true);
            _state.gameObject.SetActive(true);
            _state.spriteName = "sp_shouqing";
        }
        else
        {
            NGUITools.SetGrey(this.gameObject, false);
        }
    }

    void ClickCell(GameObject sender)
    {
        if (_delegate != null)
        {
            _delegate(_cellIndex);
        }
    }
}
