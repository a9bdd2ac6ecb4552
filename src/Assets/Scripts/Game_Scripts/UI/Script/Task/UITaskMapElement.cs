/*
 * A map node for one stage. For an enabled stage it shows zero to three filled stars and can
 * attach a selection arrow. On click it passes the stage id to a callback. Init must run before
 * OnItemClick, because the click reads the stored stage and callback. The small, medium and big
 * nodes call this Init first, then add their own visuals.
 */
using UnityEngine;

public class UITaskMapElement : MonoBehaviour
{
    public GameObject _starUI;
    public UISprite _star1;
    public UISprite _star2;
    public UISprite _star3;

    public PGStageInfo _stageInfo;

    private OnDelegateWithInt _clickDel;

    public void Init(PGStageInfo stage, bool isEnable, bool showArrow, OnDelegateWithInt clickDel)
    {
        _stageInfo = stage;
        _clickDel = clickDel;

        if (stage != null)
        {
            if(isEnable)
            {
                _starUI.gameObject.SetActive(true);
                // The star count picks which sprite each star slot uses. For example, _star 2
                // fills the first two with "guanka_star" and leaves the third as "guanka_star2".
                // Any value outside 1–3, including 0 or negatives, falls to default and shows no
                // filled star.
                switch(stage._star)
                {
                    case 1:
                        this._star1.spriteName = "guanka_star";
                        this._star2.spriteName = "guanka_star2";
                        this._star3.spriteName = "guanka_star2";
                        break;
                    case 2:
                        this._star1.spriteName = "guanka_star";
                        this._star2.spriteName = "guanka_star";
                        this._star3.spriteName = "guanka_star2";
                        break;
                    case 3:
                        this._star1.spriteName = "guanka_star";
                        this._star2.spriteName = "guanka_star";
                        this._star3.spriteName = "guanka_star";
                        break;
                    default:
                        this._star1.spriteName = "guanka_star2";
                        this._star2.spriteName = "guanka_star2";
                        this._star3.spriteName = "guanka_star2";
                        break;
                }

                if(showArrow)
                {
                    // Every Init call with showArrow on an enabled stage creates a new arrow and
                    // adds it as a child of this node.
                    GameObject arrow = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UI_Select_Arrow", ".prefab", typeof(GameObject));
                    UIRootManage.AddChild(this.gameObject, arrow, null);
                }
            }
            else
            {
                _starUI.gameObject.SetActive(false);
            }
        }
    }

    public void OnItemClick()
    {
        PGGuideManage _guideMgr = Game.getGame()._playerInfo._guideManage;
        // While one of these four guide steps is current, the node is handed to the guide manager
        // before the click is forwarded.
        if (_guideMgr.CheckCurGuide(WSGuideType.MISSION_BATTLE) || _guideMgr.CheckCurGuide(WSGuideType.STAGE_2) ||
                _guideMgr.CheckCurGuide(WSGuideType.STAGE_3) || _guideMgr.CheckCurGuide(WSGuideType.STAGE_4))
        {
            UIGuideNewManage.ResetParent(this.gameObject);
        }

        // The callback is optional, so a node built without one still reacts to guide steps.
        if (_clickDel != null)
            _clickDel(_stageInfo._id);
    }
}
