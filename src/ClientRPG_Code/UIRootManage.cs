/*
 * Holds the 2D UI root: nine anchor nodes, a registry of named pages and depth handling for NGUI
 * panels. Instance finds an existing root or instantiates one from a prefab and keeps it across
 * scenes. AddChild attaches a UI object, lifts its panel depths above the current ones or into a
 * fixed band, and can record it in _viewList. After a scene load, anchor children are deactivated
 * if registered and destroyed otherwise, unless they carry the DontDestroyOnLoad component.
 * CleanNode destroys all anchor children and clears the registry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class UIRootManage : MonoBehaviour
{
	public UIAnchor _anchorCenter = null;
	public UIAnchor _anchorBottom = null;
	public UIAnchor _anchorBottomLeft = null;
	public UIAnchor _anchorBottomRight = null;
	public UIAnchor _anchorLeft = null;
	public UIAnchor _anchorRight = null;
	public UIAnchor _anchorTop = null;
	public UIAnchor _anchorTopLeft = null;
	public UIAnchor _anchorTopRight = null;
	
	public GameObject _3DNode = null;
	
	/// <summary>
	/// Filled by AddChild when a page name is given; lookups scan linearly, and the first match
	/// wins if entries repeat.
	/// </summary>
	public List<ResetViewInfo> _viewList = new List<ResetViewInfo>();

	/// <summary>
	/// Panels below UI_TYPE_DEFAULT_MAX (100) are renumbered by GetUIPanelDepthMax; the higher
	/// values are fixed bases for overlay bands.
	/// </summary>
	public enum  UIType
	{
		UI_TYPE_DEFAULT = -1,
		UI_TYPE_DEFAULT_MAX = 100,
		UI_TYPE_CHAT_SMALL = 200,
		UI_TYPE_CHAT = 210,
		UI_TYPE_ROLE_CARD = 300,
		UI_TYPE_MONEY = 400,
		UI_TYPE_MASK = 500,
		UI_TYPE_GAME_DIALOG = 550,
		UI_TYPE_PROGRESS_BAR = 600,
		UI_TYPE_LOADING = 700,
		UI_TYPE_DIALOG = 800,
		UI_TYPE_ALERT = 900,
		UI_TYPE_TOP = 1000,
	}
	
	public class ResetViewInfo
	{
		public GameObject _obj = null;
		public UIPageName _pageType = 0;
		/// <summary>
		/// Records whether the page was active when SetViewStatus(false) hid it.
		/// </summary>
		public bool _active = true;
	}
	
	private static UIRootManage _instance = null;
	/// <summary>
	/// The prefab is created only when no UIRootManage is in the scene; it is placed at y=1000 and
	/// kept across scene loads.
	/// </summary>
	public static UIRootManage Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof (UIRootManage)) as UIRootManage;
				if(_instance == null)
				{
					GameObject go = (GameObject) PGResouceManage.Instance.InstantiateRes("/package_UI/UIRoot_2D", ".prefab", typeof(GameObject), false);
					go.transform.position = new Vector3( 0f, 1000f, 0f );
					_instance = go.GetComponent<UIRootManage>();
					DontDestroyOnLoad( go );
				}
			}
			
			return _instance;
		}
	}
	
	public void Init()
	{

	}

	/// <summary>
	/// Renumbers every panel under the root below depth 100, inactive ones included, keeping their
	/// order, to 2, 3, 4 and so on, and returns one past the last. Panels at 5, 7 and 40 become 2,
	/// 3 and 4, and the result is 5; with no panels the result is 2.
	/// </summary>
	public static int GetUIPanelDepthMax()
	{
		List<UIPanel> panelList = new List<UIPanel>();
		UIRootManage uiRoot = UIRootManage.Instance;
		foreach(UIPanel panel in uiRoot.GetComponentsInChildren<UIPanel>(true))
		{
			if(panel.depth >= (int)UIType.UI_TYPE_DEFAULT_MAX)
				continue;
			
			panelList.Add(panel);

		}
		
		panelList.Sort(SortUIDepth);
		
		int depth = 1;
		foreach(UIPanel panel in panelList)
		{
			panel.depth = ++depth;
		}
		depth++;
		
		return depth;
	}
	
	static int SortUIDepth(UIPanel a, UIPanel b)
	{
		return a.depth.CompareTo(b.depth);
	}

	
	public static ResetViewInfo FindChild(GameObject obj)
	{
		List<ResetViewInfo> viewList = Instance._viewList;
		foreach(ResetViewInfo b in viewList)
		{
			if(b._obj == obj)
			{
				return b ;
			}
		}
		
		return null;
	}
	
	public static ResetViewInfo GetChild(UIPageName rt)
	{
		List<ResetViewInfo> viewList = Instance._viewList;
		foreach(ResetViewInfo b in viewList)
		{
			if(b._pageType == rt)
			{
				return b ;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Removes the first registry entry for obj, then releases obj whether or not it was
	/// registered.
	/// </summary>
	public static void DelChild(GameObject obj)
	{
		ResetViewInfo temp = null;
		List<ResetViewInfo> viewList = Instance._viewList;
		foreach(ResetViewInfo b in viewList)
		{
			if(b._obj == obj)
			{
				temp = b ;
				break;
			}
		}
		
		if(temp != null)
		{
			viewList.Remove(temp);
		}
		
		PGResouceManage.Instance.DestroyRes(obj, 0f);
	}	
		
	/// <summary>
	/// Returns null when uiObj is null or attaching fails; soundPath is not used here.
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject uiObj, string soundPath = null, UIType type = UIType.UI_TYPE_DEFAULT, UIPageName rt = UIPageName.None)
	{
		if(uiObj == null)
			return null;
		
		GameObject go = WSTools.AddChild(parent, uiObj);
		if(go == null)
			return null;
		
		int depth = (int)UIType.UI_TYPE_DEFAULT;
		if(type == UIType.UI_TYPE_DEFAULT)
		{
			depth = GetUIPanelDepthMax();
		}
		else
		{
			depth = (int)type;
		}
		
		foreach(UIPanel panel in go.GetComponentsInChildren<UIPanel>(true))
		{
			// Depths are offset, not replaced: a prefab panel at 3 added as UI_TYPE_DIALOG ends at
			// 800+3+1 = 804, which keeps the prefab's internal order.
			panel.depth = depth + panel.depth + 1;		

		}
		
		if(rt != UIPageName.None)
		{
			ResetViewInfo rv = new ResetViewInfo();
			rv._obj = go;
			rv._pageType = rt;
			List<ResetViewInfo> viewList = Instance._viewList;
			viewList.Add(rv);
		}
		
		return go;
	}
	
	/// <summary>
	/// An empty path ends at once; otherwise the clip is loaded, played, and its release is
	/// scheduled after the clip's length.
	/// </summary>
	public IEnumerator PlaySound(string soundPath)
	{
		if(string.IsNullOrEmpty(soundPath))
			yield break;
		
		PGResultObject refClipRes = new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refClipRes, soundPath, ".mp3", typeof(AudioClip), true));
		AudioClip clip = (AudioClip) refClipRes.Obj;
		SoundManage.PlaySound(clip);
		PGResouceManage.Instance.DestroyRes(refClipRes.Obj, clip.length);
	}
	
	/// <summary>
	/// Calling with false saves each live page's activeSelf and hides it; calling with true
	/// restores the saved state, so calls should alternate false then true. Entries whose object is
	/// gone are skipped.
	/// </summary>
	public void SetViewStatus(bool status)
	{
		List<ResetViewInfo> viewList = Instance._viewList;
		if(status)
		{
			foreach(ResetViewInfo viewInfo in viewList)
			{
				if(viewInfo._obj == null)
				{
					continue;
				}
				
				viewInfo._obj.SetActive(viewInfo._active);
			}
		}
		else
		{
			
			foreach(ResetViewInfo viewInfo in viewList)
			{
				if(viewInfo._obj == null)
				{
					continue;
				}
				
				viewInfo._active = viewInfo._obj.activeSelf;
				viewInfo._obj.SetActive(status);
			}
		}
	}
	
	/// <summary>
	/// Destroy is deferred to the end of the frame, so childCount stays stable while each loop
	/// runs.
	/// </summary>
	void OnLevelWasLoaded(int nLevel)
	{
		for(int i = 0; i < _anchorCenter.transform.childCount; i ++)
		{
			DestroyUI(_anchorCenter.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0; i < _anchorBottom.transform.childCount; i ++)
		{
			DestroyUI(_anchorBottom.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0; i < _anchorBottomLeft.transform.childCount; i ++)
		{
			DestroyUI(_anchorBottomLeft.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0; i < _anchorBottomRight.transform.childCount; i ++)
		{
			DestroyUI(_anchorBottomRight.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0; i < _anchorLeft.transform.childCount; i ++)
		{
			DestroyUI(_anchorLeft.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0; i < _anchorRight.transform.childCount; i ++)
		{
			DestroyUI(_anchorRight.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0; i < _anchorTop.transform.childCount; i ++)
		{
			DestroyUI(_anchorTop.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0; i < _anchorTopLeft.transform.childCount; i ++)
		{
			DestroyUI(_anchorTopLeft.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0; i < _anchorTopRight.transform.childCount; i ++)
		{
			DestroyUI(_anchorTopRight.transform.GetChild(i).gameObject);
		}
		
	}
	
	/// <summary>
	/// Registered pages are only deactivated so they can be shown again; unregistered ones are
	/// destroyed. An entry whose object reference is null is dropped from the registry.
	/// </summary>
	void DestroyUI (GameObject ui)
	{
		if(ui.GetComponent<DontDestroyOnLoad>() == null)
		{
			ResetViewInfo rv = FindChild(ui);
			if(rv != null)
			{
				if(rv._obj == null)
				{
					_viewList.Remove(rv);
				}
				else
				{
					ui.SetActive(false);
				}
			}
			else
			{
				Destroy(ui);
			}
		}
	}
	
	/// <summary>
	/// Unlike the scene-load path, this resets the window counter and destroys every anchor child,
	/// even those marked to survive scene loads.
	/// </summary>
	public void CleanNode()
	{
		Game.getGame()._windowCount = 0;
		_viewList.Clear();
		for(int i = 0; i < _anchorCenter.transform.childCount; i ++)
		{
			Destroy(_anchorCenter.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0; i < _anchorBottom.transform.childCount; i ++)
		{
			Destroy(_anchorBottom.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0; i < _anchorBottomLeft.transform.childCount; i ++)
		{
			Destroy(_anchorBottomLeft.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0; i < _anchorBottomRight.transform.childCount; i ++)
		{
			Destroy(_anchorBottomRight.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0; i < _anchorLeft.transform.childCount; i ++)
		{
			Destroy(_anchorLeft.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0; i < _anchorRight.transform.childCount; i ++)
		{
			Destroy(_anchorRight.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0; i < _anchorTop.transform.childCount; i ++)
		{
			Destroy(_anchorTop.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0; i < _anchorTopLeft.transform.childCount; i ++)
		{
			Destroy(_anchorTopLeft.transform.GetChild(i).gameObject);
		}
		
		for(int i = 0; i < _anchorTopRight.transform.childCount; i ++)
		{
			Destroy(_anchorTopRight.transform.GetChild(i).gameObject);
		}
	}
	
	/// <summary>
	/// Marks a UI object so scene-load cleanup leaves it in place.
	/// </summary>
	public static void SetDontDestroyOnLoad(GameObject ui)
	{
		WSUITools.GetOrAddComponent<DontDestroyOnLoad>(ui);
	}
} 
