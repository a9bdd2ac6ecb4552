/*
 * Name and title plate that follows another GameObject. UpdateInfo stores the target and title ID,
 * fills the name and VIP labels, and starts loading the title texture asynchronously. Each
 * LateUpdate the plate moves to the target's world position. Every tenth frame the label and
 * texture depths are recomputed from the plate's local z, so plates with smaller z get a higher
 * depth.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using ixteTro;

public class PlayerTitle : MonoBehaviour {
    private GameObject _followObject;
    public UILabel _label;
    public UILabel _vipLabel;
    public UITexture _titleTex;
    /// <summary>
    /// Last title ID given to UpdateInfo; UpdateTitle() with no argument reapplies it.
    /// </summary>
    private int _curTitleID;

    /// <summary>
    /// Frame countdown for UpdateTitleDepth. Because it starts at 0, the first LateUpdate
    /// recomputes depth at once.
    /// </summary>
    private int _curCount;
    private int _depthOffset = 600;

    //初始化
    public void UpdateInfo(RoleCardInfo info, GameObject follow, int titleID, bool isSelf)
    {
        _followObject = follow;
        _curTitleID = titleID;
        UpdateName(info);
        UpdateTitle(titleID);
        // The plate is shown only when isSelf is true, but the labels and title are filled either
        // way.
        NGUITools.SetActive(gameObject, isSelf);
    }

    public void UpdateName(RoleCardInfo info)
    {
        if (LCClientConfig.Instance._clientConfig._isAppleCheck)
        {
            _label.pivot = UIWidget.Pivot.Center;
        }
        else
        {
            _label.pivot = UIWidget.Pivot.Left;
        }

        // For example, name "Hero" at level 12 becomes "Hero Lv12".
        _label.text = string.Format("{0} Lv{1}", info.roleName, info.roleLevel);

        // While _isAppleCheck is set, the VIP label's parent is hidden, but its text is still
        // updated.
        NGUITools.SetActive(_vipLabel.transform.parent.gameObject, !LCClientConfig.Instance._clientConfig._isAppleCheck);
        _vipLabel.text = info.vipLevel.ToString();
    }

    public void UpdateTitle(int titleID)
    {
        //加载图片
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        // Without player info the title texture keeps whatever state it already had.
        if (playerInfo == null)
            return;

        CUITitleData cuiData = playerInfo._playerTitleMG.GetCUITitleData(titleID);
        // A title ID of 0, or an ID with no title data, hides the texture.
        if (cuiData != null && titleID != 0)
        {
            NGUITools.SetActive(_titleTex.gameObject, true);
            // The texture takes the label's depth so both draw at the same depth until
            // UpdateTitleDepth next runs.
            _titleTex.depth = _label.depth;
            StartCoroutine(LoadTexture(cuiData._wdTitleInfo._texName));
        }
        else
        {
            NGUITools.SetActive(_titleTex.gameObject, false);
        }

    }

    public void UpdateTitle()
    {
        UpdateTitle(_curTitleID);
    }


    IEnumerator LoadTexture(string path)
    {
		PGResultObject refRes = new PGResultObject();
		
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, path, ".png", typeof(Texture2D),true));
		
		// The plate may be destroyed while the load is pending; Unity's null check then skips the
		// assignment.
		if (_titleTex != null)
		{
			_titleTex.mainTexture = refRes.Obj as Texture2D;
		}
    }

    void LateUpdate()
    {
        if (gameObject == null || _followObject == null)
            return;

        gameObject.transform.position = _followObject.transform.position;
        UpdateTitleDepth();
    }

    void UpdateTitleDepth()
    {
        _curCount--;
        // Runs once every 10 LateUpdates: the counter is reset to 10 and counted down to 0.
        if (_curCount > 0)
        {
            return;
        }
        _curCount = 10;

        // Depth falls as local z rises: z 50 gives depth 550, and z -20 gives 620.
        _label.depth = _depthOffset - (int)gameObject.transform.localPosition.z;
        _titleTex.depth = _label.depth;
    }
}
