/*
 * Closes the daily ad window by destroying its own object.
 */
using UnityEngine;

/// <summary>
/// 七天活动每日广告窗
/// </summary>
public class UIActivitySevenAd : MonoBehaviour
{
    public void Close()
    {
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }
}
