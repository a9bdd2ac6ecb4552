/*
 * Runs the discounted-item offer popup. When the explore data holds a product, Start wires the
 * confirm button to Sure and fills the item picture, name, both prices and a tip chosen by how the
 * run ended. Sure asks for confirmation, and the dialog callback sends a protobuf buy request.
 * OnReceiveEvent, subscribed only while the popup is enabled, applies the reply, refreshes items
 * and money, runs the delegate set by SetDelegate and closes the popup.
 */
using UnityEngine;
using System.Collections;

using ixteTro;

public class UIExploreDiscount : MonoBehaviour {
	
	public GameObject _btnSure;
	
	//文字
	public UILabel _tips;
	
	//物品图标
	public UISprite _icon;
	public UISprite _background;
	public UISprite _frame;
	public UILabel _name;
	//物品价钱
	public UILabel _price1;
	public UILabel _price2;
	
	//确定回调
	private OnDelegateWithNoArgs _delegate;
	
	public TweenScale _tweenScale;
	
	/// <summary>
	/// 设置确定回调
	/// </summary>
	public void SetDelegate(OnDelegateWithNoArgs del)
	{
		// UIExploreOperate passes its SetEffect here, so its button effect is updated after a
		// purchase.
		_delegate = del;
	}
	
	/// <summary>
	/// 关闭
	/// </summary>
	public void Close()
	{
		StartCoroutine(CloseViewDelay(0));
	}
	
	IEnumerator CloseViewDelay(int btIndex)
	{
		_tweenScale.Play(false);
		
		yield return new WaitForSeconds(0.3f);
			
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// 关闭动画回调
	/// </summary>
	public void OnScaleAniFinished(Transform target)
	{
		if (target == null)
		{
			return;
		}
		
		if (target.localScale.x > 0.8f)
		{
		}
	}
	
	void Start()
	{
		WSUITools.GetOrAddUIButtonMessage(_btnSure, this.gameObject, "Sure");
		
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		
		if (playerInfo._exploreInfo._productInfo != null)
		{
			UILabel label = _btnSure.GetComponentInChildren<UILabel>();
			// A buyCount above zero marks the offer as used. The button turns grey and reads as
			// bought, and Sure will not open the dialog.
			if (playerInfo._exploreInfo._productInfo.buyCount > 0)
			{
				NGUITools.SetGrey(_btnSure, true);
				label.text = Language.Get("已购买");
			}
			else
			{
				NGUITools.SetGrey(_btnSure, false);
				label.text = Language.Get("购买");
			}
			
			DropItem dropItem = Game.getGame().GetItemDisplayInfo(playerInfo._exploreInfo._productInfo.itemId);
			if(dropItem != null)
			{
				_icon.atlas = dropItem._atlas;
				_frame.atlas = dropItem._atlas;
				_background.atlas = dropItem._atlas;
				_icon.spriteName = dropItem.icon;
				_frame.spriteName = dropItem.frame;
				_background.spriteName = dropItem.background;
				_name.text = dropItem._baseItem._name + "x" + playerInfo._exploreInfo._productInfo.itemNum;
				// Concatenating with an empty string turns the numbers into text. price1 shows
				// shouldPrice and price2 shows currPrice.
				_price1.text = string.Empty + playerInfo._exploreInfo._productInfo.shouldPrice;
				_price2.text = string.Empty + playerInfo._exploreInfo._productInfo.currPrice;
			}
			
			// When the run is both finished and all generals have died, the finished message wins.
			if (playerInfo._exploreInfo.IsFinish())
			{
				_tips.text = Language.Get("恭喜你打通过关斩将，为了奖励你，我们精心为你准备了特别优惠");
			}
			else if (playerInfo._exploreInfo._isAllDie)
			{
				_tips.text = Language.Get("您的武将已经全部阵亡，无法继续征战。为了尽快提升您的实力，我们给您准备了特别优惠");
			}
			else
			{
				_tips.text = string.Empty;
			}
		}
	}
	
	private void Sure()
	{
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		
		if (playerInfo._exploreInfo._productInfo.buyCount < 1)
		{
			string content = Language.Get("是否确认购买?");
			// userData 0 tags this dialog so that MessageBoxCallback can recognise it.
			WSMessageBox.DoModal(MessageBoxCallback, 0, Language.Get("提示"), content, Language.Get("确定"), Language.Get("取消"), false);
		}
	}
	
	public void MessageBoxCallback(int userData, int btIndex)
	{
		if (userData == 0)
		{
			if (btIndex == 1)
			{
				PlayerInfo playerInfo = Game.getGame()._playerInfo;
		
				// buyCount is checked again at confirmation time, so no request is sent for an
				// offer already marked bought.
				if (playerInfo._exploreInfo._productInfo.buyCount < 1)
				{
					SendRequestBuyItem(playerInfo._exploreInfo._productInfo.productId);
				}
			}
		}
	}
	
#region net
	void SendRequestBuyItem(int productId)
	{
        ixteTro.ExploreBuyItemRequest cmd = new ixteTro.ExploreBuyItemRequest();
        cmd.productId = productId;

        System.IO.Stream memStream = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<ixteTro.ExploreBuyItemRequest>(memStream, cmd);
        // The stream is rewound to the start so that Send reads the serialized request from its
        // first byte.
        memStream.Seek(0, System.IO.SeekOrigin.Begin);
		
		Game.getGame().Send((int)CMD.EXPLORE_BUY_ITEM, memStream);
	}
	
	/// <summary>
	/// The receive delegate is registered only while the popup is enabled and removed in OnDisable,
	/// so a disabled popup handles no replies.
	/// </summary>
	void OnEnable()
    {
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    void OnDisable()
    {
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }
	
	//-------------------------event-------------------------
	public void OnReceiveEvent(int cmd, byte[] data)
    {
        CMD msg = (CMD)cmd;
        if (msg == CMD.EXPLORE_BUY_ITEM)
        {
			ixteTro.ExploreBuyItemResponse response = ProtoBuf.Serializer.Deserialize<
                ixteTro.ExploreBuyItemResponse>(Game.BytesToStream(data));
			
			Game.DebugPort(CMD.EXPLORE_BUY_ITEM, response, 1);
			
			if (response.messageResponse.state == 0)
			{
				PlayerInfo playerInfo = Game.getGame()._playerInfo;
				
				if (playerInfo._exploreInfo._productInfo.productId == response.productId)
				{
					// buyCount is copied only when the reply names the same product. The item
					// refresh, money request, delegate and close below run for any successful
					// reply.
					playerInfo._exploreInfo._productInfo.buyCount = response.buyCount;
				}
				
				{
					//协议通过后更新掉落物品的显示
					playerInfo.UpdateItemsByDropresult(response.dropResult, true);

					Game.getGame().SendRequestPlayerMoney(true);
		
					if (_delegate != null)
					{
						_delegate();
					}
					Close();
				}
			}
			else
			{
	            WSMessageDlg.DoModal(response.messageResponse.msg);
			}
		}
	}
#endregion
}
