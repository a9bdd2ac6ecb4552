/*
 * On an NGUI click, reads the URL under the last hit point on this object's UILabel and passes it
 * to the callback set by Init. Clicks on plain text do nothing.
 */
using UnityEngine;

public class LinkURL : MonoBehaviour
{
    private OnDelegateWithStr _clickDel;

    public void Init(OnDelegateWithStr clickDel)
    {
        _clickDel = clickDel;
    }

    void OnClick()
    {
        UILabel label = GetComponent<UILabel>();
        if (label != null)
        {
            string str = label.GetUrlAtPosition(UICamera.lastHit.point);
            if (!string.IsNullOrEmpty(str) && _clickDel != null)
            {
                _clickDel(str);
            }
        }
    }
}
