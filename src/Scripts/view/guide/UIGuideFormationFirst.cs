/*
 * Shows a one-off formation hint: a label, a finger moved by iTween and an optional guide sound.
 * Init starts the finger animation, sets the text and starts the sound coroutine. Close destroys
 * the whole object.
 */
using UnityEngine;
using System;
using System.Collections;

public class UIGuideFormationFirst : MonoBehaviour 
{
    public UILabel _label;
    public GameObject _finger;

    public void Init(Vector3 from, Vector3 to, string text, string sound)
    {
        InitAnim(from, to);
        _label.text = text;

        StartCoroutine(PlayGuideSound(sound));
    }

    void InitAnim(Vector3 from, Vector3 to)
    {
        // Stops any running tween first, so calling Init again does not stack movements on the
        // finger.
        iTween.Stop(_finger);
        _finger.transform.position = from;

        Hashtable h1 = new Hashtable();
        h1.Add("islocal", false);
        h1.Add("easetype", iTween.EaseType.linear);
        // When the start and end points are equal, the finger bobs between the start and 0.03
        // units above it, taking 0.5 s each way. Otherwise it moves from start to end over 2 s,
        // then jumps back and repeats.
        if (from.Equals(to))
        {
            h1.Add("time", 0.5f);
            h1.Add("position", from + new Vector3(0, 0.03f, 0));
            h1.Add("loopType", iTween.LoopType.pingPong);
        }
        else
        {
            h1.Add("time", 2.0f);
            h1.Add("position", to);
            h1.Add("loopType", iTween.LoopType.loop);
        }
        iTween.MoveTo(_finger, h1);
    }

    public void Close()
    {
        PGResouceManage.Instance.DestroyRes(gameObject);
    }

    /// <summary>
    /// Same load, play and timed destroy sequence as the formation guide; an empty path ends the
    /// coroutine at once.
    /// </summary>
    public IEnumerator PlayGuideSound(string soundPath)
    {
        if (String.IsNullOrEmpty(soundPath))
        {
            yield break;
        }

        PGResultObject refClipRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refClipRes, soundPath, ".mp3", typeof(AudioClip), true));
        AudioClip clip = (AudioClip)refClipRes.Obj;
        SoundManage.PlaySound(clip);
        PGResouceManage.Instance.DestroyRes(refClipRes.Obj, clip.length);
    }
}
