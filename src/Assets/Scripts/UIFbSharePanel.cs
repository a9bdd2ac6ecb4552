/*
 * Runs the Facebook share reward panel. On Start it sends a share check to the server and, when no
 * share config entry is available, downloads the config behind a waiting indicator. Server replies
 * arrive through OnReceiveEvent, which is registered only while the panel is enabled. A successful
 * check builds the reward slots, and share-success or award replies refresh the claim button.
 * ClickShare packs a random config entry into JSON for the share call, and ClickAward asks the
 * server for the reward.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;
using System.IO;
using LitJson;


public class UIFbSharePanel : MonoBehaviour {

    public GameObject _btnGet;
    public UILabel _labelGet;

    public TweenScale _tweenScale;

    public List<UISquareItem> _itemList = new List<UISquareItem>();
    public List<WSItemShared> _dataList = new List<WSItemShared>();

    public void Init()
    { }

    void Start()
    {

        Game.getGame().SendFbCheck();

        // A null entry means no share config is available yet, which triggers the download.
        LCFacebookConfig.FacebookInfo info = LCFacebookConfig.Instance.RandomInfo();

        if (info == null)
        {
            StartCoroutine(DownLoadConfig());
        }
    }

    IEnumerator DownLoadConfig()
    {
        WSWaiting.Instance.Init();

        GameObject obj = new GameObject();
        obj.name = "downLoadfacebook";
        // The download runs on a new GameObject carrying LCClientConfigMrg. The loop polls the
        // returned PGResult until it succeeds or fails, and closes the waiting indicator in both
        // cases.
        LCClientConfigMrg configMrg = obj.AddComponent<LCClientConfigMrg>();

        List<string> arrUrl = new List<string>();
        arrUrl.Add(LCClientConfig.Instance.GetFacebookPath());
        PGResult result = configMrg.Init(arrUrl, LCClientConfigMrg.EConfigFileType.EConfigType_Facebook);

        while (true)
        {
            if (result.Status == PGResult.EStatus.ESuccess)
            {
				LCFacebookConfig.FacebookInfo info = LCFacebookConfig.Instance.RandomInfo();

                WSWaiting.Instance.Close();
                yield break;
            }
            else if (result.Status == PGResult.EStatus.EFail)
            {
                // 拿不到数据
                WSWaiting.Instance.Close();
                yield break;
            }

            // Yielding a plain value waits one frame before polling again.
            yield return -1;
        }

    }

    void InitUI()
    {
        List<DropItem> list = Game.getGame().GetItemSharedListByDropId(Game.getGame()._playerInfo._shareFbDropId);

        List<GameObject> listObj = new List<GameObject>();

        int index = 0;
        // Fills slots in order and stops when they run out, so seven drops with five slots shows
        // the first five; the loop below hides any unused slots.
        for (int i = 0; i < list.Count; ++i)
        {
            if (index >= _itemList.Count)
            {
                break;
            }
            UISquareItem item = _itemList[index];
            item.gameObject.SetActive(true);
            index++;

            DropItem refData = list[i];
            item._icon.atlas = refData._atlas;
            item._frame.atlas = refData._atlas;
            item._background.atlas = refData._atlas;
            item._icon.spriteName = refData.icon;
            item._frame.spriteName = refData.frame;
            item._background.spriteName = refData.background;
            item._name.text = "x" + refData.count.ToString();
            // Appended in slot order; OnLongPressBegin reads it by the pressed slot's index in
            // _itemList.
            _dataList.Add(refData._baseItem);
            listObj.Add(item.gameObject);
        }

        Global.CenterAlignment(listObj, 5);

        for (int i = index; i < _itemList.Count; ++i)
        {
            UISquareItem item = _itemList[i];
            item.gameObject.SetActive(false);
        }

        RefreshUI();
    }

    void RefreshUI()
    {
        PlayerInfo info = Game.getGame()._playerInfo;

        // Once the award is claimed, the label shows claimed and the button stays grey. Otherwise
        // the button is enabled only if the player shared today.
        if (info._isShareFbAward)
        {
            _labelGet.text = Language.Get("已领");
            NGUITools.SetGrey(_btnGet, true, true);
            return;
        }

        _labelGet.text = Language.Get("领取");
        if (info._isShareFbToday)
        {
            NGUITools.SetGrey(_btnGet, false, true);
        }
        else
        {
            NGUITools.SetGrey(_btnGet, true, true);
        }
    }

    void OnLongPressBegin(GameObject sender)
    {
        UISquareItem squareItem = sender.GetComponent<UISquareItem>();
        int index = _itemList.IndexOf(squareItem);
        WSItemShared refData = _dataList[index];
        if (refData != null)
        {
            UILongPressTip.Show(refData, sender);
        }
    }

    void OnLongPressEnd()
    {
        UILongPressTip.DestroyInstance();
    }

    public void ClickShare()
    {
		LCFacebookConfig.FacebookInfo info = LCFacebookConfig.Instance.RandomInfo();

        if (info != null)
        {
            // The four config strings become the share payload's app name, message, share link and
            // picture link.
            JsonData json = new JsonData();
            json["appName"] = info._strVaule1;
            json["message"] = info._strVaule2;
            json["shareLink"] = info._strVaule3;
            json["picLink"] = info._strVaule4;
			VTCSDK.ShareToFacebook(json.ToJson());
        }
    }

    public void ClickAward()
    {
        Game.getGame().SendFbShareAward();
    }

    public void Close()
    {
        StartCoroutine(CloseDelay());
    }

    /// <summary>
    /// Plays the scale tween in reverse and waits 0.3 s for it before destroying the panel.
    /// </summary>
    IEnumerator CloseDelay()
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }

    public void OnEnable()
    {
        // Registered on enable and removed on disable, so replies that arrive while the panel is
        // disabled are not handled here.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        CMD command = (CMD)cmd;
        Stream datastream = Game.BytesToStream(data);
        switch (command)
        {
            // Each reply is acted on only when its state is 0. A passing check builds the slots,
            // while the other two replies only refresh the button.
            case CMD.VIETNAM_FB_SHARE_CHECK:
                {
                    VietnamFbCheckResponse response = ProtoBuf.Serializer.Deserialize<VietnamFbCheckResponse>(datastream);
                    if (response.messageResponse.state == 0)
                    {
                        InitUI();
                    }
                }
                break;
            case CMD.VIETNAM_FB_SHARE_SUCCESS:
                {
                    VietnamFbShareSuccessResponse response = ProtoBuf.Serializer.Deserialize<VietnamFbShareSuccessResponse>(datastream);
                    if (response.messageResponse.state == 0)
                    {
                        RefreshUI();
                    }
                }
                break;
            case CMD.VIETNAM_FB_SHARE_AWARD:
                {
                    VietnamFbShareAwardResponse response = ProtoBuf.Serializer.Deserialize<VietnamFbShareAwardResponse>(datastream);
                    if (response.messageResponse.state == 0)
                    {
                        RefreshUI();
                    }
                }
                break;
        }
    }

}
