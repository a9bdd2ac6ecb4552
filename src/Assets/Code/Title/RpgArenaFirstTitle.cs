/*
 * Name plate for a role that follows another GameObject, with no title texture and no visibility
 * switch. UpdateInfo stores the target and fills the name and VIP labels. LateUpdate keeps the
 * plate at the target's position and, every tenth frame, sets the label depth from the plate's
 * local z.
 */
using UnityEngine;

using ixteTro;

public class RpgArenaFirstTitle : MonoBehaviour {
    private GameObject _followObject;
    public UILabel _label;
    public UILabel _vipLabel;

    private int _curCount;
    private int _depthOffset = 600;

    //初始化
    public void UpdateInfo(RoleCardInfo info, GameObject follow)
    {
        _followObject = follow;
        UpdateName(info);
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

        _label.text = string.Format("{0} Lv{1}", info.roleName, info.roleLevel);

        // While _isAppleCheck is set, the VIP block is hidden, but its text is still written.
        NGUITools.SetActive(_vipLabel.transform.parent.gameObject, !LCClientConfig.Instance._clientConfig._isAppleCheck);
        _vipLabel.text = info.vipLevel.ToString();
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
        if (_curCount > 0)
        {
            return;
        }
        _curCount = 10;

        // For example, local z 30 gives depth 570, so a higher z means a lower depth.
        _label.depth = _depthOffset - (int)gameObject.transform.localPosition.z;
    }
}
