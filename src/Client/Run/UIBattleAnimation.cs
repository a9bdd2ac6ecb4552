/*
 * Plays battle camera sequences and tells the caller when each one ends. PlaySkill stores a
 * callback and asks the main camera's CameraFinger to move its shot toward a point; the stored
 * callback runs when that move finishes. In parallel, a coroutine waits and then spawns a pooled
 * skill effect on the camera. PlayBattleEnd stores its callback in the same _delegate field, so a
 * newer sequence replaces a pending one's callback. The skip button is separate: InitSkipDel
 * registers its callback before OnClickSkip relays a click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBattleAnimation : MonoBehaviour
{
    public GameObject _skipObj;
    OnDelegateWithNoArgs _skipDel;
    OnDelegateWithNoArgs _delegate;

    public void PlaySkill(Vector3 tp, bool left, GeneralManage g, OnDelegateWithNoArgs del = null)
    {
        _delegate = del;

        // With no main camera nothing plays, and the stored callback is never invoked.
        if (Camera.main != null)
        {
            CameraFinger cf = Camera.main.gameObject.GetComponent<CameraFinger>();
            if (cf != null)
            {
                // The caller's callback is reached only through this camera move; without a
                // CameraFinger the effect still plays, but the callback never fires.
                cf.MoveShot(tp, PlaySkillFinished, 0.5f, 1.2f, 0.5f);
            }
            // The effect gets a null finish callback, so only the camera move signals that the
            // skill has ended.
            StartCoroutine(PlayFrameAnim(0.7f, g.ActiveSkill._name, "/package_Effect_tongyongjineng/Prefabs/tongyongjineng", null));
        }
    }

    void PlaySkillFinished(GameObject obj)
    {
        if (_delegate != null)
        {
            _delegate();
        }
    }

    public IEnumerator PlayFrameAnim(float delayTime, string skillName, string pathName, OnDelegateWithNoArgs finishCallback)
    {
        yield return new WaitForSeconds(delayTime);
        PreLoadResources.ResObjectItem resObject = PreLoadResources.Instance.GetObject(pathName);
        resObject._object.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
        // Assigning the parent keeps the world position, so local position and rotation are zeroed
        // afterwards to pin the effect to the camera's origin and facing.
        resObject._object.transform.parent = Camera.main.transform;
        resObject._object.transform.localPosition = new Vector3(0, 0, 0);
        resObject._object.transform.localEulerAngles = new Vector3(0, 0, 0);

        SkillEffectController con = resObject._object.GetComponent<SkillEffectController>();
        if (con != null)
        {
            con._MCamera = Camera.main;
            // Copying the viewport rect makes the effect camera draw over the same screen area as
            // the main camera.
            con._camera.rect = Camera.main.rect;
            con.Play(resObject, finishCallback);
        }
        else
        {
            Debug.LogError("cannot find SkillEffectController in " + pathName);
        }
    }

    public void PlayBattleEnd(bool win, OnDelegateWithNoArgs del)
    {
        _delegate = del;

        // Only a camera with a GrasslandScene gets an animated ending; otherwise the callback
        // follows a plain two-second wait.
        GrasslandScene gs = Camera.main.gameObject.GetComponent<GrasslandScene>();
        if (gs != null)
        {
            if (win)
            {
                // Invoke finds the method by its name string, so renaming PlayBattleEndFinished
                // would stop this call.
                Invoke("PlayBattleEndFinished", 2.0f);
            }
            else
            {
                // On a loss, a camera path prefab plays on the main camera while the scene's Shot
                // reports completion.
                GameObject anim = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/CameraMovePath/MPGrasslandToSelf", ".prefab", typeof(GameObject), true);
                ObjectAniQueue objAniQueue = anim.GetComponent<ObjectAniQueue>();
                objAniQueue.Play(Camera.main.gameObject, true, null, null, null);
                gs.Shot(PlayBattleEndFinished);
            }
        }
        else
        {
            Invoke("PlayBattleEndFinished", 2.0f);
        }
    }

    void PlayBattleEndFinished()
    {
        if (_delegate != null)
        {
            _delegate();
        }
    }

    public void InitSkipDel(OnDelegateWithNoArgs del)
    {
        _skipDel = del;
    }

    public void ShowSkip(bool show)
    {
        _skipObj.SetActive(show);
    }

    public void OnClickSkip()
    {
        if (_skipDel != null)
        {
            _skipDel();
        }
        // The button hides after the callback runs, so a further click needs ShowSkip(true) first.
        ShowSkip(false);
    }

    void OnGUI()
    {
    }
}
