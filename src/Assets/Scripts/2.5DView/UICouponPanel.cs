/*
 * Sends a typed gift code to the server and handles the reply. Sure rejects an empty code with a
 * message; otherwise it serializes a GiftBagAttachmentRequest and sends it as COUPON_EXCHANGE.
 * OnReceiveEvent is registered only while the panel is enabled. On success it adds the drop to the
 * player's items, shows the award and closes; otherwise it shows the server's message. Close plays
 * the scale tween in reverse and destroys the panel 0.3 seconds later.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using ixteTro;
using ProtoBuf;

/// <summary>
/// The gift-code exchange, opened by the gift messenger NPC (UI3dNpcDetail): the typed code goes to the server
/// (COUPON_EXCHANGE), whose answer shows its gift or its message.
/// </summary>
public class UICouponPanel : MonoBehaviour
{
    public UIInput _code;
    public GameObject _btnSure;
    public GameObject _btnClose;
    public TweenScale _tweenScale;

    void Awake()
    {
        _code.defaultText = Language.Get("请输入兑换码");
        WSUITools.GetOrAddUIButtonMessage(_btnSure, this.gameObject, "Sure");
        WSUITools.GetOrAddUIButtonMessage(_btnClose, this.gameObject, "Close");
    }

    public void OnEnable()
    {
        // Paired with the removal in OnDisable, so a hidden or destroyed panel no longer handles
        // replies.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    private void Sure()
    {
        if (string.IsNullOrEmpty(_code.value))
        {
            WSMessageDlg.DoModal(Language.Get("兑换码不能为空"), true);
            return;
        }
        GiftBagAttachmentRequest request = new GiftBagAttachmentRequest();
        request.giftCode = _code.value;

        Stream stream = new MemoryStream();
        Serializer.Serialize<GiftBagAttachmentRequest>(stream, request);
        // Rewinds after writing so that Send reads the message from its start.
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send(CMD.COUPON_EXCHANGE, stream, true);
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        if ((CMD)cmd == CMD.COUPON_EXCHANGE)
        {
            GiftBagAttachmentResponse response = Serializer.Deserialize<GiftBagAttachmentResponse>(Game.BytesToStream(data));
            Game.DebugPort(CMD.COUPON_EXCHANGE, response, 1);
            // State 0 alone is not enough: a null drop list falls through to the message dialog.
            if (response.messageResponse.state == 0 && response.dropResults != null)
            {
                Game.getGame()._playerInfo.UpdateItemsByDropresult(response.dropResults);
                Game.getGame().ShowAwardUI(Language.Get("领取奖励"), response.dropResults);
                Close();
            }
            else
            {
                WSMessageDlg.DoModal(response.messageResponse.msg, true);
            }
        }
    }

    public void Close()
    {
        StartCoroutine(CloseViewDelay());
    }

    private IEnumerator CloseViewDelay()
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(this.gameObject);
    }
}
