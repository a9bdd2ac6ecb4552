/*
 * A large map node. After the shared star setup, it switches between a lock marker and a boss
 * portrait. For non-Normal stages with a boss, it loads the boss texture in a coroutine and
 * releases it when the node is destroyed.
 */
using UnityEngine;
using System.Collections;

public class UITaskMapElementBig : UITaskMapElement
{
    public UITexture _bossIcon;
    public GameObject _lock;

    private Object refRes;

    public void Init(PGStageInfo stage, bool isEnable, bool showArrow, OnDelegateWithInt clickDel)
    {
        base.Init(stage, isEnable, showArrow, clickDel);

        // The stage is dereferenced here without a check, so this Init needs a non-null stage.
        WSStageInfo stageInfo = stage._baseInfo;

        if(isEnable)
        {
            this._lock.SetActive(false);
            this._bossIcon.gameObject.SetActive(true);
            if (stageInfo != null && stageInfo._stageType != WSStageType.Normal)
            {
                WSGeneralNpcInfo boss = stageInfo.GetBossInfo();
                if(boss != null)
                {
                    // A boss icon "abc" loads "/package_image_icon/abc_2".
                    string textureName = boss._icon + "_2";
                    StartCoroutine(LoadTexture("/package_image_icon/" + textureName));
                }
            }
        }
        else
        {
            this._bossIcon.gameObject.SetActive(false);
            this._lock.SetActive(true);
        }
    }

    IEnumerator LoadTexture(string textureName)
    {
        PGResultObject result = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(result, textureName, ".png", 
            typeof(Texture2D), true));
        // result is filled by the inner coroutine, so Obj is read only after that coroutine has
        // finished.
        _bossIcon.mainTexture = (Texture2D)result.Obj;
        // The reference is kept so OnDestroy can hand the texture back to the resource manager.
        refRes = result.Obj;
    }

    void OnDestroy()
    {
        // No release is attempted while the resource manager itself is being torn down.
        if(!PGResouceManage.IsDestroying && refRes != null)
        {
            PGResouceManage.Instance.DestroyRes(refRes);
        }
    }
}
