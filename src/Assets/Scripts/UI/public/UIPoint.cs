/*
 * Holds a single public UISprite reference and has no behaviour.
 */
using UnityEngine;

public class UIPoint : MonoBehaviour
{
    public UISprite sprite;
}
