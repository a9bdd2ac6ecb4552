// Replacement for NGUI: UIAtlas, a texture atlas that lists its sprites by name.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    /// <summary>Names of the sprites this atlas holds (empty for a placeholder atlas).</summary>
    public List<string> spriteNames = new List<string>();

    public bool HasSprite(string name)
    {
        return name != null && spriteNames != null && spriteNames.Contains(name);
    }
}
