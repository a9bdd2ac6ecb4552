/*
 * Holds one sprite and one label reference, with no behavior.
 */
using UnityEngine;
using ixteTro;

public class UITreasureBoxCell : MonoBehaviour
{
    public UISprite _sprite;
    public UILabel _label;

	public UITreasureBoxCell() {}
}
