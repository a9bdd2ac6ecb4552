/*
 * A skip overlay with two looks, simple and story, chosen by which Init is called. Both store a
 * callback that ClickSkip runs once before the panel destroys itself.
 */
using UnityEngine;

public class UISkipPanel : MonoBehaviour
{
    public GameObject _skipSimple;
    public GameObject _skipStory;
    private OnDelegateWithNoArgs _skipDel;
    public void InitSimple(OnDelegateWithNoArgs skipDel)
    {
        _skipSimple.SetActive(true);
        _skipStory.SetActive(false);
        _skipDel = skipDel;
    }

    public void InitStory(OnDelegateWithNoArgs skipDel)
    {
        _skipSimple.SetActive(false);
        _skipStory.SetActive(true);
        _skipDel = skipDel;
    }

    /// <summary>
    /// Calling Close on its own destroys the panel without running the callback.
    /// </summary>
    public void ClickSkip()
    {
        if (_skipDel != null)
        {
            _skipDel();
        }
        Close();
    }

    public void Close()
    {
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }
}
