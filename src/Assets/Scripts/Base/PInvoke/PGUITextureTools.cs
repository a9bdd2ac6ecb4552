/*
 * Loads a texture through PGResouceManage and assigns it to this object's UITexture, either at
 * Start from _textureName or later through InitTexture. _isSync chooses between a direct call and
 * waiting on a coroutine; IsLoadFinish turns true one frame after the texture is assigned.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;


/// <summary>
/// 贴图工具
/// </summary>
public class PGUITextureTools : MonoBehaviour
{
	public string _textureName= "/package_image";
	public string _extraName = ".jpg";
	public bool _isAuto = true;
	public bool _isSync = false;
	public bool _isAutoDestroy=true;
	
	private bool _isLoadFinish = false;
	
	public bool IsLoadFinish
	{
		get{return _isLoadFinish;}
	}
	
	private UnityEngine.Object refRes;
	
	void Start()
	{
		if(_isAuto)
		{
			StartCoroutine(LoadTexture(this._textureName));
		}
	}

	public void InitTexture(string path)
	{
		// StartCoroutine cannot run on an inactive object, so on an inactive object the load is
		// skipped.
		if(this.gameObject.activeInHierarchy)
		{
			StartCoroutine(LoadTexture(path));
		}
	}

	private IEnumerator LoadTexture(string path)
	{
		_isLoadFinish = false;
		if(_isSync)
		{
			refRes = PGResouceManage.Instance.InstantiateRes(path, _extraName, typeof(UnityEngine.Texture2D), _isAutoDestroy);
		}
		else
		{
			PGResultObject result = new PGResultObject();
	        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(result, path, _extraName, typeof(UnityEngine.Texture2D), _isAutoDestroy));
	        refRes = result.Obj;
		}
		
		UITexture uiTextrue = this.gameObject.GetComponent<UITexture>();
        if (uiTextrue != null)
        {
            uiTextrue.mainTexture = (UnityEngine.Texture2D)refRes;
        }
        
        yield return null;
        
        _isLoadFinish = true;
    }

	void OnDestroy()
	{
		// This component releases the texture itself only when _isAutoDestroy is off, and not
		// while the resource manager is being torn down.
		if(!PGResouceManage.IsDestroying && !_isAutoDestroy && refRes != null)
		{
			PGResouceManage.Instance.DestroyRes(refRes);
		}
	}
}
