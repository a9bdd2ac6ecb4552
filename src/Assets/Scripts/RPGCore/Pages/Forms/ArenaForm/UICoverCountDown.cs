using UnityEngine;

// A cover over a button that counts seconds down (the arena's "change opponents" waits):
// StartCountDown shows it with the seconds left, it empties its sprite as time runs and hides at 0.
public class UICoverCountDown : MonoBehaviour
{
    public UILabel _labelTime;
    public UISprite _spriteCover;

    float _total;
    float _left;

    public void StartCountDown(int seconds)
    {
        _total = seconds;
        _left = seconds;
        gameObject.SetActive(true);
        Show();
        if (_left <= 0f)
        {
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (_left <= 0f)
        {
            return;
        }
        _left -= Time.deltaTime;
        if (_left <= 0f)
        {
            _left = 0f;
            gameObject.SetActive(false);
            return;
        }
        Show();
    }

    void Show()
    {
        if (_labelTime != null)
        {
            _labelTime.text = ((int)System.Math.Ceiling(_left)).ToString();
        }
        if (_spriteCover != null)
        {
            _spriteCover.fillAmount = _total > 0f ? _left / _total : 0f;
        }
    }
}
