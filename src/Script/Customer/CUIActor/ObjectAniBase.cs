using UnityEngine;

/// <summary>	
/// 动画基类
/// </summary>
public class ObjectAniBase : MonoBehaviour
{

    /// <summary>
    /// 动画类型
    /// </summary>
    public enum EAniType
    {
        OBJECT_ANI_TYPE_MOVE = 0,//移动
        OBJECT_ANI_TYPE_ROTATE = 1,//旋转
        OBJECT_ANI_TYPE_SCALE = 2,//缩放
    }
    public ObjectAniBase.EAniType _type;

}
