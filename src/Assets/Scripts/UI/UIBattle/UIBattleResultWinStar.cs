/*
 * Reveals the earned stars one by one. Separately, it turns on every empty-star object after a
 * fixed delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIBattleResultWinStar : MonoBehaviour
{
    public List<Animator> _starList = new List<Animator>();
    public List<GameObject> _emptyStarList = new List<GameObject>();

    public void Init(int star)
    {
        foreach (Animator starBg in _starList)
        {
            starBg.gameObject.SetActive(false);
        }
        foreach (GameObject starEmpty in _emptyStarList)
        {
            starEmpty.SetActive(false);
        }
        // Both coroutines start together; the empty stars do not wait for the star reveal.
        StartCoroutine(PlayAnim(star));
        StartCoroutine(ShowEmpty(1.0f));
    }

    IEnumerator PlayAnim(int star)
    {
        // Stars appear 0.3 s apart and the loop stops at the first index not below star. Example:
        // with 2 stars, they appear at 0 s and 0.3 s, and the coroutine ends when it reaches index
        // 2.
        for (int i = 0; i < _starList.Count; ++i)
        {
            if (i < star)
            {
                _starList[i].gameObject.SetActive(true);
            }
            else
            {
                yield break;
            }
            yield return new WaitForSeconds(0.3f);
        }
    }

    IEnumerator ShowEmpty(float time)
    {
        yield return new WaitForSeconds(time);
        foreach (GameObject emptyStar in _emptyStarList)
        {
            emptyStar.SetActive(true);
        }
    }
}
