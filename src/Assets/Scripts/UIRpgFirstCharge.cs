/*
 * Shows the first-charge button and hides it entirely when the client config's Apple check flag is
 * set. The button shows one sprite once the first charge is finished and another before it. It
 * also loads an effect prefab under _posEffect once.
 */
using UnityEngine;
using System.Collections;

public class UIRpgFirstCharge : MonoBehaviour {

    public UISprite _spFirstCharge;
    public UIButton _btnFirstCharge;

    public GameObject _posEffect;
    private GameObject _objEffect;

    private bool _isLoadEffect = false;

	public void RefreshUI()
    {
        if (LCClientConfig.Instance._clientConfig._isAppleCheck)
        {
            NGUITools.SetActive(_btnFirstCharge.gameObject, false);
            return;
        }

        if (Game.getGame()._playerInfo._activityInfo.isFirstChargeFinish())
        {
            _spFirstCharge.spriteName = "sp_chongzhi";
            _btnFirstCharge.normalSprite = "sp_chongzhi";
        }
        else
        {
            _spFirstCharge.spriteName = "shouchong2";
            _btnFirstCharge.normalSprite = "shouchong2";
        }

        // _isLoadEffect blocks a second load while one is running, and the _objEffect check stops
        // any reload after a load has completed.
        if (!_isLoadEffect)
        {
            StartCoroutine(LoadEffect());
        }
	}

    IEnumerator LoadEffect()
    {
        if (_objEffect != null)
        {
            yield break;
        }

        _isLoadEffect = true;
        
        PGResultObject refRes = new PGResultObject();

        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, "/package_Effect_shouchong/Prefabs/shouchong", ".prefab", typeof(GameObject), true));

        _objEffect = (GameObject)refRes.Obj;
        // The effect is parented to the anchor, reset to zero offset, no rotation and unit scale,
        // and moved with its children onto the anchor's layer.
        _objEffect.transform.parent = _posEffect.transform;

        _objEffect.transform.localPosition = Vector3.zero;
        _objEffect.transform.localRotation = Quaternion.identity;
        _objEffect.transform.localScale = Vector3.one;
        NGUITools.SetLayer(_objEffect, _posEffect.layer);

        _isLoadEffect = false;
    }
}
