// Replacement for NGUI: UIFont, a bitmap font asset a label can use.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
