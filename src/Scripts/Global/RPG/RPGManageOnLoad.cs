/*
 * Loads the RPG city scene behind the loading screen, then builds the rpgManage object. Start
 * reads the current progress and this step's share, opening the loading screen only when progress
 * is zero or less. Init reports 40% of the share before the scene load, the other 60% scaled by
 * the async progress, then adds the managers and destroys its own object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RPGManageOnLoad : MonoBehaviour
{	
	
    private AsyncOperation _async;
	float _nextProgress=0.0f;float _curProgress=0.0f;
	private void Start() 
	{	
        // Kept across the level load so the Init coroutine keeps running after the scene switch.
        DontDestroyOnLoad(gameObject);
        _curProgress=Loading.Instance.CurProgress;
		_nextProgress=GameProgress.GetStep(GameProgress.GameProgressStep.Step_rpg_res);

		if(_curProgress<=0)
			Loading.Instance.StartLoading("UGUI/bg_orange_fade2");
		StartCoroutine(Init());
	}
	
	IEnumerator Init()
	{
		Loading.Instance.UpdateLoadProgress(_curProgress+_nextProgress*0.4f);
		Debuger.Log("RPGManageOnLoad Init begin "+Time.realtimeSinceStartup);
        // 加载城市信息
        WSRpgCityInfo rpgCity = Game.getGame()._wsrpgCityInfoContainer.getMajorCityInfo(Game.getGame()._playerInfo._rpgCity);
        if (rpgCity == null)
        {
            yield return false;
        }
        // 加载场景
        string scenePath = "scene_RpgCity/scene_rpg";

        if (!scenePath.EndsWith(".unity"))
        {
            scenePath += ".unity";
        }
        
        // 加载场景
        if (Global.IsDynamicLoad())
        {
			yield return StartCoroutine(PackageLoader.Instance.LoadSceneAsyn(scenePath, null));
        }
		
        Debuger.Log("RPGManageOnLoad Init Load level Resource Finish " + Time.realtimeSinceStartup);
		AsyncOperation asy=Game.LoadLevelAsync(PackageLoader.Instance.GetSceneNameShare(scenePath));
		if(asy!=null)
		{
			while(!asy.isDone)
			{
				// With current 0.2, share 0.5 and asy.progress 0.5, this reports
				// 0.2+0.2+0.15=0.55.
				Loading.Instance.UpdateLoadProgress(_curProgress+_nextProgress*0.4f+_nextProgress*0.6f * asy.progress);
				yield return null;//返回不等
			}
			if(asy.isDone)
			{
				Loading.Instance.UpdateLoadProgress(_curProgress+_nextProgress);
				yield return null;
			}
		}

		GameObject rpgMangageObject = new GameObject();
		rpgMangageObject.name = "rpgManage";
		RPGManage om = rpgMangageObject.AddComponent<RPGManage>();
		rpgMangageObject.AddComponent<CameraLimitSum>();
		yield return null;
        // Runs only after rpgManage exists, removing this loader once its work is done.
        Destroy(gameObject);
    }
}
