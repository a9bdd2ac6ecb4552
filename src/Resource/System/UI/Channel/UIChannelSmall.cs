/*
 * Small chat entry widget: a label plus a clickable sprite that calls a no-argument delegate. It
 * is shown and hidden by moving it, and can carry a new-content marker.
 */
using UnityEngine;

public class UIChannelSmall : MonoBehaviour
{
    public UILabel _label;

    public UISprite _sprite;

    private OnDelegateWithNoArgs _del;

    /// <summary>
    /// Clears the label and binds the sprite's click to BtnClick by name.
    /// </summary>
    public void Init(OnDelegateWithNoArgs del)
    {
        this._del = del;
        this._label.text = string.Empty;
        WSUITools.GetOrAddUIEventTrigger(this._sprite.gameObject, this, "BtnClick");
    }

    public void BtnClick()
    {
        if (this._del != null)
        {
            this._del();
        }
    }

    public void SetLabel(string msg)
    {
        this._label.text = msg;
    }

    /// <summary>
    /// Hiding moves the object 1000 units down instead of deactivating it; showing returns it to
    /// its local origin.
    /// </summary>
    public void SetActive(bool b)
    {
        if (b)
        {
            base.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
        else
        {
            base.gameObject.transform.localPosition = new Vector3(0f, -1000f, 0f);
        }
    }

    public void SetNew(bool b)
    {
        Global.SetObjectUpdateState(this._sprite.gameObject, b);
    }
}
