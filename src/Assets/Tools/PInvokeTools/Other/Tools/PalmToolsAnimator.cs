/*
 * Draws a column of eight debug buttons, each 50 pixels below the last, that drive the Animator
 * found under every object in _list. Six buttons play an animator state by name; run and idle
 * instead set the isRun bool to true or false, so what those two show depends on the controller's
 * transitions. Each object in _list needs an Animator on itself or on a child.
 */
using UnityEngine;


/// <summary>
/// 动画播放工具
/// </summary>
public class PalmToolsAnimator : MonoBehaviour
{
    public GameObject[] _list;

    void OnGUI()
    {
        int top = 0;

        string aniNameAttack1 = "attack1";
        // GUI.Button returns true only on the frame the button is clicked, so each action runs
        // once per click.
        if (GUI.Button(new Rect(0, top, 100, 50), aniNameAttack1))
        {
            foreach (GameObject g in _list)
            {
                g.GetComponentInChildren<Animator>().Play(aniNameAttack1);
            }
        }
        aniNameAttack1 = "attack2";
        top += 50;
        if (GUI.Button(new Rect(0, top, 100, 50), aniNameAttack1))
        {
            foreach (GameObject g in _list)
            {
                g.GetComponentInChildren<Animator>().Play(aniNameAttack1);
            }
        }
        aniNameAttack1 = "skill";
        top += 50;
        if (GUI.Button(new Rect(0, top, 100, 50), aniNameAttack1))
        {
            foreach (GameObject g in _list)
            {
                g.GetComponentInChildren<Animator>().Play(aniNameAttack1);
            }
        }
        aniNameAttack1 = "beAttack";
        top += 50;
        if (GUI.Button(new Rect(0, top, 100, 50), aniNameAttack1))
        {
            foreach (GameObject g in _list)
            {
                g.GetComponentInChildren<Animator>().Play(aniNameAttack1);
            }
        }
        aniNameAttack1 = "run";
        top += 50;
        if (GUI.Button(new Rect(0, top, 100, 50), aniNameAttack1))
        {
            foreach (GameObject g in _list)
            {
                // Play would jump straight to a named state, while setting the bool leaves the
                // switch to the controller's transitions.
                g.GetComponentInChildren<Animator>().SetBool("isRun", true);
            }
        }
        aniNameAttack1 = "idle";
        top += 50;
        if (GUI.Button(new Rect(0, top, 100, 50), aniNameAttack1))
        {
            foreach (GameObject g in _list)
            {
                g.GetComponentInChildren<Animator>().SetBool("isRun", false);
            }
        }
        aniNameAttack1 = "die";
        top += 50;
        if (GUI.Button(new Rect(0, top, 100, 50), aniNameAttack1))
        {
            foreach (GameObject g in _list)
            {
                g.GetComponentInChildren<Animator>().Play(aniNameAttack1);
            }
        }
        aniNameAttack1 = "happy";
        top += 50;
        if (GUI.Button(new Rect(0, top, 100, 50), aniNameAttack1))
        {
            foreach (GameObject g in _list)
            {
                g.GetComponentInChildren<Animator>().Play(aniNameAttack1);
            }
        }
    }
}
