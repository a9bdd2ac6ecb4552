/*
 * Frame animation that shows one object per frame: each step hides all of _animGameObjects, then
 * activates the indexed one.
 */
using UnityEngine;

public class UIActiveUIAnim : FrameAnimationBase
{
    public GameObject[] _animGameObjects;

    void Start()
    {
        Init(_animGameObjects.Length);
    }

    public override void UpdateFrame(int ainmIndex)
    {
        foreach (GameObject g in _animGameObjects)
        {
            g.SetActive(false);
        }
        _animGameObjects[ainmIndex].SetActive(true);
    }
}
