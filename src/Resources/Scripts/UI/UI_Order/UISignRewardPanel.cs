/*
 * Popup that shows the reward of one sign-in entry. It looks up the entry's drop prototype and
 * shows its first item and count. The second square and the VIP label appear only when the entry
 * has a VIP level above zero. Closing shrinks the popup and destroys it after 0.3 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UISignRewardPanel : MonoBehaviour {

    public List<UISquareItem> _squares = new List<UISquareItem>();
    public UILabel _vipLabel;

    public TweenScale _tweenScale;

    void Start()
    {

    }

    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    /// <summary>
    /// Unlike the sign panel, this popup has no base close to call and only destroys its
    /// GameObject.
    /// </summary>
    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);

        PGResouceManage.Instance.DestroyRes(gameObject, 0);

    }

    public void OnScaleAniFinished(Transform target)
    {
    }

    public void init(ixteTro.SignDataInfo info)
    {
        WSDropInfoContainer c = Game.getGame()._wsDropInfoContainer;
        WSDropInfo proto = c.GetPrototype(info.dropId);

        // Only the first drop item id and its first count are used.
        DropItem displayInfo = Game.getGame().GetItemDisplayInfo(proto._dropItemIds[0]);

        // Every square gets the same item art and the same name text.
        foreach (UISquareItem sq in _squares)
        {
            sq._background.atlas = displayInfo._atlas;
            sq._icon.atlas = displayInfo._atlas;
            sq._frame.atlas = displayInfo._atlas;

            sq._background.spriteName = displayInfo.background;
            sq._icon.spriteName = displayInfo.icon;
            sq._frame.spriteName = displayInfo.frame;

            sq._name.text = displayInfo._baseItem._name + " x" + proto._dropItemNums[0];
        }

        // Square 1 serves as the doubled copy, so the prefab needs at least two squares.
        if (info.vipLevel > 0)
        {
            _squares[1].gameObject.SetActive(true);
            _vipLabel.gameObject.SetActive(true);
            _vipLabel.text = Language.Get("{0}领取双倍奖励", "VIP" + info.vipLevel);
        }
        else
        {
            _squares[1].gameObject.SetActive(false);
            _vipLabel.gameObject.SetActive(false);
        }
    }
}
