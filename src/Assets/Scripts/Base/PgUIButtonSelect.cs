/*
 * Shows or hides a cover sprite for a button's selected state and, when _changeLabelColor is set,
 * turns its label yellow when selected and white otherwise.
 */
using UnityEngine;

/// <summary>
/// Button选中效果
/// </summary>
public class PgUIButtonSelect : MonoBehaviour
{
    public UISprite _coverSprite;

    public UILabel _label;

    public bool _changeLabelColor = true;

    private bool selected = false;

    public bool Select
    {
        get
        {
            return selected;
        }
        set
        {
            this.selected = value;
            // The flag is stored even without a cover sprite, but then neither the sprite nor the
            // label color changes.
            if (_coverSprite == null)
            {
                return;
            }

            if (selected)
            {
                _coverSprite.gameObject.SetActive(true);
                if (_changeLabelColor)
                {
                    _label.color = Color.yellow;
                }
            }
            else
            {
                _coverSprite.gameObject.SetActive(false);
                if (_changeLabelColor)
                {
                    _label.color = Color.white;
                }
            }
        }
    }
}
