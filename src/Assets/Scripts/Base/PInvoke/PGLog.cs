using UnityEngine;

/// <summary>
/// 日志
/// </summary>
public class PGLog : MonoBehaviour
{

}
