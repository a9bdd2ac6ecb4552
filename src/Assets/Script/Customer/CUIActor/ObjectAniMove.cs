/*
 * Holds the inspector settings for one path-following step. ObjectAniQueue copies these fields
 * into iTween move arguments, and Paths fetches the points of the iTweenPath registered under
 * _pathName.
 */
using UnityEngine;

/// <summary>
/// 移动动画
/// </summary>
public class ObjectAniMove : ObjectAniBase
{
    /// <summary>
    /// Loop类型
    /// </summary>
    public enum ITweenLoopType
    {
        LOOP_TYPE_NONE = 1,
        LOOP_TYPE_LOOP = 2,
        LOOP_TYPE_PINGPONG = 3,
    }
    public string _pathName;//路径名称
    public float _delayTime;//延迟时间
    public float _time = 1;//时间
    public iTween.EaseType _easeType = iTween.EaseType.linear;//EaseType类型
    public ITweenLoopType _loopType = ITweenLoopType.LOOP_TYPE_NONE;//循环类型
    public bool _movetopath = true;//是否移动到路径

    public Vector3[] Paths()
    {
        return iTweenPath.GetPath(_pathName);
    }
}
