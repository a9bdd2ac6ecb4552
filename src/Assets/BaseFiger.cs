using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleManageBaseFiger
{
	
}

public class BattleManageOnLoad : MonoBehaviour
{
    void Start()
	{
        Loading.Instance.StartLoading(null);
		// With dynamic loading on, the battle sound package (plus the first-battle one while that
		// guide step is current) must load first, and Init runs from the loader callback;
		// otherwise Init starts at once.
		if (Global.IsDynamicLoad())
		{
			List<string> fileList = new List<string>();
			fileList.Add("package_Sound_battle");
			
			PGGuideManage gm = Game.getGame()._playerInfo._guideManage;
			bool isFirstBattle = gm.CheckCurGuide(WSGuideType.FIRST_BATTLE);
			if(isFirstBattle == true)
			{
				fileList.Add("package_Sound_first");
			}
			
			PackageLoader.Instance.LoadInitPackage(fileList.ToArray(), StartInit);
		}
		else
		{
			StartCoroutine(Init());
		}
	}

	/// <summary>
	/// Loader callback; its arguments are ignored.
	/// </summary>
	void StartInit(object sender, PackageLoader.InitPackageArgs args)
	{
		StartCoroutine(Init());
	}

	IEnumerator Init() {
		GameObject obj = new GameObject();
		PGGuideManage gm = Game.getGame()._playerInfo._guideManage;
		// The first-battle guide step picks which manager component the new object gets.
		bool isFirstBattle = gm.CheckCurGuide(WSGuideType.FIRST_BATTLE);
		if(isFirstBattle == true)
		{
			obj.name = "BattleManageGuide";
			obj.AddComponent<BattleManageGuide>();
		}
		else
		{
			obj.name = "BattleManage";
			obj.AddComponent<BattleManage>();
		}
		// Waits one frame, then destroys only this loader's object; the new manager object is
		// separate and stays.
		yield return null;

		Destroy(this.gameObject);
	}
	
}

public class CurBuffInfo
{
	public int _count;							//当前状态次数
	public WSBuffInfo _baseInfo;			//战斗状态基础数据
	public float _startTime;					//这个状态开始的时间
	public List<EffectManage> _effectManageList=new List<EffectManage>();	//这个状态所创建的特效
}
