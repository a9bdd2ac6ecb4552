using ixteTro;
using UnityEngine;
using Xunit;

// J6 / issue 5: the channel SDK bridge (SDKManage) with the payment stand-in, which answers unpaid
public class SdkTests
{
    [Fact]
    public void PurchaseFromTheRechargePageEndsUnpaidAndKeepsTheDiamonds()
    {
        GameWorld.Reset();
        SDKAccount.Account = "alice";
        SDKAccount.Password = "secret1";
        try
        {
            // signed in with the game's own account: the SDK answers come back to LoginController.PlatformCallback
            GameDontDestroy.Instance.Init();
            LoginController.Instance.Init(LoginController.LoginType.Login_type_nomral);
            GameWorld.RunFrames(3);
            Assert.True(LoginController.Instance.IsSDKLoginSuccess);
            Game game = Game.getGame();
            game.CreatePlayerInfo(77);
            game._playerInfo._diamond = 120;
            game._wsIAPItemContainer = WSIAPItemContainer.LoadData(new TextAsset(
                "<list><item id=\"1\" type=\"0\" identifier=\"diamond_60\" name=\"60 diamonds\" price=\"600\" itemCount=\"60\"/></list>"));

            // the recharge page gets the server's transaction id for the product it asked for and hands it to the SDK
            new GameObject("UIVIPPanel").AddComponent<UIVIPPanel>();
            game.OnSocketReceive((int)CMD.IAP_SDK_GET_TRANSACTION_ID, TestServer.Frame(0, new SDKVerifyResponse
            {
                messageResponse = new MessageResponse(), itemMsg = "diamond_60", transactionId = 9001
            })[8..]);
            GameWorld.RunFrames(3);

            WSMessageBox box = (WSMessageBox)Object.FindObjectOfType(typeof(WSMessageBox));
            Assert.NotNull(box);
            Assert.Equal(Language.Get("支付失败"), box._lbTitle.text);
            Assert.Equal(120, game._playerInfo._diamond);
        }
        finally
        {
            SDKAccount.Account = null;
            SDKAccount.Password = null;
        }
    }
}
