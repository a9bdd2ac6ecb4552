/*
 * Shows a returning-player rebate panel, where Init copies the intro, recharge amount and total
 * diamonds into labels. ClickGet serializes an empty GetWelcomeOldRequest with protobuf and sends
 * it under command 23017. The reply arrives in OnReceiveEvent, which is registered only while the
 * component is enabled. On state 0 the drop result is added to the player's items, the award UI
 * opens, and the button is relabeled and greyed. Any other state shows the server's message in a
 * dialog.
 */
using UnityEngine;
using System.IO;
using ixteTro;


public class UIActivityRightFanli : MonoBehaviour
{
    public UILabel _Info;
    public UILabel _recharge;
    public UILabel _totalDiamond;
    public UnityEngine.GameObject _btnGet;

    public void Init(PGActivityWelcomeOldInfo info)
    {
        _Info.text = info._baseInfo._intro;
        _recharge.text = info._welcomeOldInfo.recharge.ToString();
        _totalDiamond.text = info._welcomeOldInfo.totalDiamond.ToString();
    }

    public void ClickGet()
    {
        MemoryStream stream = new MemoryStream();
        GetWelcomeOldRequest request = new GetWelcomeOldRequest();
        ProtoBuf.Serializer.Serialize(stream, request);
        // Rewinds the stream so Send reads the serialized bytes from the start, since Serialize
        // leaves the position at the end.
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send(23017, stream, true);
        
    }
    //-------------------------------------
    // Network.
    public void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        CMD wsCmd = (CMD)cmd;
        switch (wsCmd)
        {
            case CMD.ACTIVITY_GET_WELCINE_OLD:
                {
                    GetWelcomeOldResponse response = ProtoBuf.Serializer.Deserialize<GetWelcomeOldResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.ACTIVITY_GET_WELCINE_OLD, response, 1);
                    if (response.messageResponse.state == 0)
                    {
                        PlayerInfo info = Game.getGame()._playerInfo;
                        info.UpdateItemsByDropresult(response.dropResult,true);
                        Game.getGame().ShowAwardUI(Language.Get("领取奖励"), response.dropResult);
                        _btnGet.transform.FindChild("Label_Btn").GetComponent<UILabel>().text=Language.Get("已领取");
						NGUITools.SetGrey(_btnGet,true,true);
                        
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
        }
    }
}
