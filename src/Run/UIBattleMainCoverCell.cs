/*
 * Runs a sprite wipe: StartAnim shows the object at full fill, and Update lowers the fill each
 * frame until it hits zero, then calls back and hides.
 */
using UnityEngine;

public class UIBattleMainCoverCell : MonoBehaviour
{
    UISprite _sp;
    OnDelegateWithNoArgs _finishCallback;

    /// <summary>
    /// At 0.05 per frame, a full wipe takes about twenty frames.
    /// </summary>
    public float speed = 0.05f;

    public void StartAnim(OnDelegateWithNoArgs del)
    {
        _finishCallback = del;
        gameObject.SetActive(true);
        _sp = gameObject.GetComponent<UISprite>();
        _sp.fillAmount = 1;
    }

    void Disappear()
    {
        Debuger.Log("Disappear-------------------------------");
        _finishCallback();
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (_sp.fillAmount > 0)
        {
            _sp.fillAmount -= speed;
        }
        else
        {
            Disappear();
        }
    }
}
