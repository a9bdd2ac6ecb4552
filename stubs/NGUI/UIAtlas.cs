// Replacement for NGUI: UIAtlas, a texture atlas that lists its sprites by name.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
