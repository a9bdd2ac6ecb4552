using UnityEngine;

/// <summary>
/// 旋转动画
/// </summary>
public class ObjectAniRotate : ObjectAniBase
{
    public iTween.EaseType _rotateEaseType = iTween.EaseType.linear;//EaseType 类型
    public Vector3 _rotate;//旋转度数
    public float _rotateTime = 0.1f;//时间
    public float _rotateDelayTime;//延迟时间
}
