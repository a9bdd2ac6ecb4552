/*
 * Raises a cell to local y 10 over 0.15 s with iTween, then lowers it back to y 0 over another
 * 0.15 s. When a finish callback was given, it is called 0.6 s after the cell lands. Each
 * PlayUpAnim call replaces the stored callback and stops any running tween first.
 */
using UnityEngine;
using System.Collections;

public class UIRpgAutoRoutingCell : MonoBehaviour {

	public void PlayUpAnim(OnDelegateWithNoArgs del = null)
    {
        _finishDel = del;
        iTween.Stop(gameObject);
        Vector3 oriPos = gameObject.transform.localPosition;
        transform.localPosition = new Vector3(oriPos.x, 0, oriPos.z);

        Hashtable args = new Hashtable();
        args.Add("time", 0.15f);
        args.Add("easeType", iTween.EaseType.easeOutCubic);
        args.Add("position", new Vector3(oriPos.x, 10, oriPos.z));
        args.Add("islocal", true);
        args.Add("oncompletetarget", gameObject);
        // iTween calls PlayDownAnim by name on this object when the rise ends; PlayFinish is
        // chained the same way.
        args.Add("oncomplete", "PlayDownAnim");
        iTween.MoveTo(gameObject, args);
    }

    private OnDelegateWithNoArgs _finishDel;

    void PlayDownAnim()
    {
        Vector3 oriPos = gameObject.transform.localPosition;
        transform.localPosition = new Vector3(oriPos.x, 10, oriPos.z);

        Hashtable args = new Hashtable();
        args.Add("time", 0.15f);
        args.Add("easeType", iTween.EaseType.easeInCubic);
        args.Add("position", new Vector3(oriPos.x, 0, oriPos.z));
        args.Add("islocal", true);
        args.Add("oncompletetarget", gameObject);
        args.Add("oncomplete", "PlayFinish");
        iTween.MoveTo(gameObject, args);
    }

    void PlayFinish()
    {
        if (_finishDel != null)
        {
            // Without a callback the cycle simply ends; with one, Invoke delays it by 0.6 s.
            Invoke("PlayFinished", 0.6f);
        }
    }

    void PlayFinished()
    {
        _finishDel();
    }

}
