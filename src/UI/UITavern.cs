/*
 * Tavern draw popups. UITavernPop and UITavernPopHoly each look up a one-draw and a ten-draw entry
 * in the game's draw container during init, fill price labels from the player's pub info, and
 * route both buttons to Draw. Draw passes the chosen entry's id to the caller's delegate and then
 * closes the popup. Opening and closing use a TweenScale, and OnScaleAniFinished only acts when
 * the scale ends above 0.8, that is, after opening. The holy variant also fills UITavernSquare
 * cells from the player's holy item list, and each square shows a long-press tip for its item.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ixteTro;
using ProtoBuf;

/// <summary>
/// Popup for a draw type chosen by the caller; init must run before any button press, because Draw
/// reads the entries and the delegate that init stores.
/// </summary>
public class UITavernPop:MonoBehaviour
{
    public UILabel _name;
    public UILabel _description;
    public UISprite _icon1;
    public UISprite _icon10;
    public UILabel _label1;
    public UILabel _label10;
    public GameObject _btn1;
    public GameObject _btn10;
    public UILabel _labelDiscount;
    /// <summary>
    /// Entries for one draw and ten draws of the chosen type, filled by init; Draw sends the id of
    /// one of them to the delegate.
    /// </summary>
    WSPubDrawInfo pubDrawInfo1         = null;
    WSPubDrawInfo pubDrawInfo10        = null;

    OnDelegateWithInt _delegate;
    public TweenScale _tweenScale;
	void Start ()
	{	
	}

    public void Close()
    {
        StartCoroutine(CloseViewDelay());
    }

    /// <summary>
    /// Plays the scale tween in reverse, waits 0.3 s for it to finish, then destroys the popup
    /// through the resource manager; both Close and Draw end here.
    /// </summary>
    IEnumerator CloseViewDelay(int btIndex = 0)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(gameObject);
    }

    /// <summary>
    /// End-of-tween callback. Closing plays the tween in reverse, so a final x scale above 0.8
    /// marks the open state; only then, during either card-draw guide step, the guide points at the
    /// one-draw button.
    /// </summary>
    public void OnScaleAniFinished(Transform target)
    {
        if(target == null)
        {
            return ;
        }

        if ( target.localScale.x > 0.8f )
        {
            PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
            if (guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_1) ||
                    guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_2))
            {
                UIGuideNewManage.Show(string.Empty, _btn1 , null , true);
            }
        }

    }

    /// <summary>
    /// cellIndex picks the currency icon: 0 gives money and 1 gives diamond; any other value leaves
    /// the prefab's sprites.
    /// </summary>
    public void init( DrawType dt, int cellIndex, OnDelegateWithInt del )
    {
        _delegate = del;
        WSUITools.GetOrAddUIButtonMessage( _btn1, gameObject, "Draw" );
        WSUITools.GetOrAddUIButtonMessage( _btn10, gameObject, "Draw" );
        WSPubDrawContainer drawContainer = Game.getGame()._wsPubDrawContainer;
        pubDrawInfo1 = drawContainer.GetPrototypeByDrawType(dt, 1);
        pubDrawInfo10 = drawContainer.GetPrototypeByDrawType(dt, 10);
        _name.text = pubDrawInfo1._name;
        // The description depends on the cost type of the one-draw entry; any cost type other than
        // money or diamond clears it.
        if ( pubDrawInfo1._costType == DrawCostType.MONEY )
        {
            _description.text = Language.Get("可以获得武将碎片");
        }
        else if(pubDrawInfo1._costType == DrawCostType.DIAMOND)
        {
            _description.text = Language.Get("十连抽必得名将");
        }
        else
        {
            _description.text = string.Empty;
        }

        if ( cellIndex == 0 )
        {
            _icon1.spriteName = "sp_money";
            _icon10.spriteName = "sp_money";
        }
        else if ( cellIndex == 1 )
        {
            _icon1.spriteName = "sp_diamond";
            _icon10.spriteName = "sp_diamond";
        }
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        // The discount is read from the player's pub record for the ten-draw entry, so only the
        // ten-draw price can show a discount.
        ixteTro.PubInfo pubInfo = playerInfo.GetPubInfo(pubDrawInfo10._id);
        _labelDiscount.text = pubInfo.discountPrice.ToString();
        _label10.text = pubDrawInfo10._costNum.ToString();
        // When the discount price equals the list price (e.g. both 90), the parent of the
        // list-price label is hidden and the ten-draw icon and discount label move to the one-draw
        // positions, so a single price shows.
        if (pubInfo.discountPrice == pubDrawInfo10._costNum)
        {
            NGUITools.SetActive(_label10.transform.parent.gameObject, false);
            _icon10.transform.localPosition = _icon1.transform.localPosition;
            _labelDiscount.transform.localPosition = _label1.transform.localPosition; 
        }
    }

    void Draw( GameObject sender )
    {
        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
        if(sender == _btn1)
        {
            if (guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_1) ||
                    guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_2))
            {
                UIGuideNewManage.ResetParent(_btn1);
            }

            if ( _delegate != null )
            {
                _delegate.Invoke( pubDrawInfo1._id );
            }
        }
        else if( sender == _btn10 )
        {
            // While a card-draw guide step is active, the ten-draw button does nothing; the early
            // return also skips Close, so the popup stays open for the guided single draw.
            if (guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_1) ||
                    guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_2))
            {
                return;
            }

            if (_delegate != null)
            {
                _delegate.Invoke( pubDrawInfo10._id );
            }
        }
        // Every other press closes the popup after the delegate runs, including a press from a
        // sender that matches neither button.
        Close();
    }

}



/// <summary>
/// Holy-item draw popup; it always uses DrawType.Holy and also previews the player's holy items in
/// squares.
/// </summary>
public class UITavernPopHoly:MonoBehaviour
{
    public UILabel _label1;
    public UILabel _label10;
    public GameObject _icon1;
    public GameObject _icon10;
    public GameObject _btn1;
    public GameObject _btn10;
    public UILabel _labelDiscount;
    WSPubDrawInfo pubDrawInfo1         = null;
    WSPubDrawInfo pubDrawInfo10        = null;

    OnDelegateWithInt _delegate;
    /// <summary>
    /// Panel whose CheckSecretCornerState gates every draw; set by init.
    /// </summary>
    UITavernPanel _tavernDelegate = null;

    public List<UITavernSquare> _squareList = new List<UITavernSquare>();

    public TweenScale _tweenScale;
    void Start()
    {
        
    }

    public void Close()
    {
        StartCoroutine(CloseViewDelay());
    }

    IEnumerator CloseViewDelay(int btIndex = 0)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(gameObject);
    }

    public void OnScaleAniFinished( Transform target)
    {
        if (target == null)
        {
            return;
        }
        // Squares are filled only once the popup is open: square i shows holy item i, and squares
        // past the end of the list are hidden, so 3 items and 5 squares hide squares 3 and 4.
        if (target.localScale.x > 0.8f)
        {
            PlayerInfo playerInfo = Game.getGame()._playerInfo;
            for (int i = 0; i < _squareList.Count; i ++)
            {
                UITavernSquare square = _squareList[i];
                if (i < playerInfo._holyItemIdList.Count)
                {
                    DropItem item = Game.getGame().GetItemDisplayInfo(playerInfo._holyItemIdList[i]);
                    
                    NGUITools.SetActive(square.gameObject, true);


                    square.init(item);
                }
                else
                {
                    NGUITools.SetActive(square.gameObject, false);
                }
            }
        }

    }

    public void init(OnDelegateWithInt del, UITavernPanel del2)
    {
        _delegate = del;
        _tavernDelegate = del2;
        WSUITools.GetOrAddUIButtonMessage(_btn1, gameObject, "Draw");
        WSUITools.GetOrAddUIButtonMessage(_btn10, gameObject, "Draw"); WSPubDrawContainer drawContainer = Game.getGame()._wsPubDrawContainer;
        pubDrawInfo1 = drawContainer.GetPrototypeByDrawType( DrawType.Holy, 1);
        pubDrawInfo10 = drawContainer.GetPrototypeByDrawType( DrawType.Holy, 10);

        _label1.text = pubDrawInfo1._costNum.ToString();

        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        ixteTro.PubInfo pubInfo = playerInfo.GetPubInfo(pubDrawInfo10._id);
        _labelDiscount.text = pubInfo.discountPrice.ToString();
        _label10.text = pubDrawInfo10._costNum.ToString();
        // Same no-discount layout as UITavernPop: hide the list-price group and move the icon and
        // discount label into the one-draw slot.
        if (pubInfo.discountPrice == pubDrawInfo10._costNum)
        {
            NGUITools.SetActive(_label10.transform.parent.gameObject, false);
            _icon10.transform.localPosition = _icon1.transform.localPosition;
            _labelDiscount.transform.localPosition = _label1.transform.localPosition;
        }
        // All squares start hidden; OnScaleAniFinished shows and fills them when the opening tween
        // ends.
        for (int i = 0; i < _squareList.Count; i++)
        {
            UITavernSquare square = _squareList[i];
            NGUITools.SetActive(square.gameObject, false);
        }
    }

    void Draw(GameObject sender)
    {
        // If the panel reports the secret corner state as not ready, the press is ignored and the
        // popup stays open.
        if (!_tavernDelegate.CheckSecretCornerState())
        {
            return;
        }
        PlayerInfo playerInfo = Game.getGame()._playerInfo;

        if (sender == _btn1)
        {
            if (_delegate != null)
            {
                _delegate.Invoke(pubDrawInfo1._id);
            }
        }
        else if (sender == _btn10)
        {
            if (_delegate != null)
            {
                _delegate.Invoke(pubDrawInfo10._id);
            }
        }
        Close();
    }



}



/// <summary>
/// One preview cell for a drop item; init copies its atlas and its background, icon and frame
/// sprites.
/// </summary>
public class UITavernSquare : MonoBehaviour
{
    public UISprite _background;
    public UISprite _icon;
    public UISprite _frame;
    DropItem _dropItem;
    void Start()
    {

    }

    public void init(DropItem item)
    {
        _dropItem = item;

        _background.atlas = item._atlas;
        _background.spriteName = item.background;

        _icon.atlas = item._atlas;
        _icon.spriteName = item.icon;
        _frame.atlas = item._atlas;
        _frame.spriteName = item.frame;
    }

    /// <summary>
    /// Pressing starts a tip only for drops that carry a base item; OnPressedEnd removes the shared
    /// tip instance.
    /// </summary>
    void OnPressedBegin(GameObject sender)
    {
        if (_dropItem._baseItem != null)
        {
            UILongPressTip.Show(_dropItem._baseItem, sender, false);
        }
    }

    void OnPressedEnd()
    {
        UILongPressTip.DestroyInstance();
    }
}
