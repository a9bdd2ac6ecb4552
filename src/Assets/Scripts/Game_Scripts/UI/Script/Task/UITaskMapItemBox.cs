/*
 * The star progress bar and three reward chests for one instance. RefreshUI reads the current star
 * total, shows it against the perfect target, and fills the bar across the range from the common
 * threshold to the perfect one. It then gives each chest one of three states. Closed chests get a
 * long press that shows a tip while held. OnBoxClick sends 1, 2 or 3 to the callback only for an
 * unclaimed chest whose threshold is met.
 */
using UnityEngine;

public class UITaskMapItemBox : MonoBehaviour
{
    public UILabel _labelStar;
    public UISprite _progress;

    public UISprite _boxSmall;
    public GameObject _boxSmallAnim;

    public UISprite _boxMedium;
    public GameObject _boxMediumAnim;

    public UISprite _boxBig;
    public GameObject _boxBigAnim;

    private OnDelegateWithInt _boxCallback;

    private PGInstanceInfo _instanceInfo;

    private UITaskBoxTip _boxInfoScript;

    public void Init(PGInstanceInfo info, OnDelegateWithInt boxDel)
    {
        _instanceInfo = info;
        _boxCallback = boxDel;

        RefreshUI();
    }

    public void RefreshUI()
    {
        int curStar = _instanceInfo.GetStar();
        // For example, 12 stars with a perfect target of 30 shows "12/30".
        _labelStar.text = curStar.ToString() + "/" + _instanceInfo._baseInfo._perfectNeedNum.ToString();

        // The bar only counts stars above the common threshold, and counts below it are clamped to
        // 0.
        int progessCur = curStar - _instanceInfo._baseInfo._commonNeedNum;
        if(progessCur < 0)
        {
            progessCur = 0;
        }
        // With a common threshold of 10 and a perfect threshold of 30, 20 stars give (20 - 10) /
        // (30 - 10) = 0.5.
        _progress.fillAmount = (progessCur*1.0f)/((_instanceInfo._baseInfo._perfectNeedNum-_instanceInfo._baseInfo._commonNeedNum));

        // Each chest has three states. Claimed shows "baoxiangkong" with no animation. Unclaimed
        // and below its threshold shows "baoxianghe" and gets the long-press tip. Unclaimed and at
        // or above its threshold shows "baoxiangkai" with its animation on. The medium and big
        // chests repeat this with the advance and perfect thresholds.
        if (_instanceInfo._commonAward)
        {
            _boxSmall.spriteName = "baoxiangkong";
            _boxSmallAnim.SetActive(false);
        }
        else
        {
            if (curStar < _instanceInfo._baseInfo._commonNeedNum)
            {
                _boxSmall.spriteName = "baoxianghe";
                SetBoxLongPress(_boxSmall.gameObject);
                _boxSmallAnim.SetActive(false);
            }
            else
            {
                _boxSmall.spriteName = "baoxiangkai";
                _boxSmallAnim.SetActive(true);
            }
        }

        if (_instanceInfo._advanceAward)
        {
            _boxMedium.spriteName = "baoxiangkong";
            _boxMediumAnim.SetActive(false);
        }
        else
        {
            if (curStar < _instanceInfo._baseInfo._advanceNeedNum)
            {
                _boxMedium.spriteName = "baoxianghe";
                SetBoxLongPress(_boxMedium.gameObject);
                _boxMediumAnim.SetActive(false);
            }
            else
            {
                _boxMedium.spriteName = "baoxiangkai";
                _boxMediumAnim.SetActive(true);
            }
        }
            

        if (_instanceInfo._prefectAward)
        {
            _boxBig.spriteName = "baoxiangkong";
            _boxBigAnim.SetActive(false);
        }
        else
        {
            if (curStar < _instanceInfo._baseInfo._perfectNeedNum)
            {
                _boxBig.spriteName = "baoxianghe";
                SetBoxLongPress(_boxBig.gameObject);
                _boxBigAnim.SetActive(false);
            }
            else
            {
                _boxBig.spriteName = "baoxiangkai";
                _boxBigAnim.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The long-press component calls back by method name on the target object. OnBoxPress and
    /// OnBoxRelease must keep these exact names, or the tip stops working. Objects without the
    /// component are left as they are.
    /// </summary>
    void SetBoxLongPress(GameObject obj)
    {
        UIButtonLongPress longPress = obj.GetComponent<UIButtonLongPress>();
        if (longPress != null)
        {
            longPress.enabled = true;
            longPress.target = this.gameObject;
            longPress.pressCallback = "OnBoxPress";
            longPress.releaseCallback = "OnBoxRelease";
        }
    }

    /// <summary>
    /// Each press creates a new tip under the centre anchor, at its origin, and remembers it so the
    /// matching release can close it.
    /// </summary>
    void OnBoxPress(GameObject parentNode)
    {
        GameObject one = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Task/UI_Task_Box_Tip", ".prefab", typeof(GameObject));
        GameObject info = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, one, null);
        info.transform.localPosition = Vector3.zero;
        UITaskBoxTip infoScript = info.GetComponent<UITaskBoxTip>();
        infoScript.Init(_instanceInfo);
        _boxInfoScript = infoScript;
    }

    /// <summary>
    /// Only the most recently opened tip is closed.
    /// </summary>
    void OnBoxRelease()
    {
        if (_boxInfoScript != null)
        {
            _boxInfoScript.Close();
        }
    }

    public void OnBoxClick(GameObject obj)
    {
        PGGuideManage _guideMgr = Game.getGame()._playerInfo._guideManage;
        // During the stage-box guide, the small chest is handed to the guide manager, whichever
        // chest was clicked.
        if (_guideMgr.NeedStageBoxGuide())
        {
            UIGuideNewManage.ResetParent(_boxSmall.gameObject);
        }

        int star = _instanceInfo.GetStar();
        // These checks repeat the RefreshUI thresholds, so clicks on claimed or still-closed
        // chests do nothing. _boxCallback is called with no null check, so Init must have been
        // given one.
        if(_boxSmall.gameObject == obj)
        {
            // 小宝箱
            if (!_instanceInfo._commonAward && star >= _instanceInfo._baseInfo._commonNeedNum)
            {
                _boxCallback(1);
            }
        }
        else if(_boxMedium.gameObject == obj)
        {
            // 中宝箱
            if (!_instanceInfo._advanceAward && star >= _instanceInfo._baseInfo._advanceNeedNum)
            {
                _boxCallback(2);
            }
        }
        else if (_boxBig.gameObject == obj)
        {
            // 大宝箱
            if (!_instanceInfo._prefectAward && star >= _instanceInfo._baseInfo._perfectNeedNum)
            {
                _boxCallback(3);
            }
        }
        
    }

}
