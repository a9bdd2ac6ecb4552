/*
 * Shows one loading panel, fills its progress bar and holds the latest progress value so that
 * other code can read it and build on it. A single Loading component is found or created and kept
 * across scene loads. StartLoading builds the panel once and sets a random tip. UpdateLoadProgress
 * moves the bar. LoadingFinished destroys the panel and resets the progress to zero.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

	private static Loading _instance = null;
    private AsyncOperation _async;
    private GameObject _loadingPrefab;
    private UILoadingPanel _loadingPanel;
	
	public float CurProgress { get { return _curProgress; } }
	
	void Start() 
	{
	}
	
    /// <summary>
    /// Reuses any Loading already in the scene; otherwise creates one on a new GameObject that is
    /// kept across scene loads.
    /// </summary>
    public static Loading Instance
	{ 
		get  
		{ 
            if (_instance == null)
			{ 
                _instance = FindObjectOfType(typeof(Loading)) as Loading; 
                if (_instance == null)
				{ 
                    GameObject go = new GameObject("Loading"); 
                    DontDestroyOnLoad(go); 
                    _instance = go.AddComponent<Loading>(); 
				} 
				} 
			return _instance; 
		} 
	}
	
    /// <summary>
    /// The prefab is cached after the first load and the panel is built only if none is open, so
    /// calling again only replaces the tip; the background path is applied only when the panel is
    /// created.
    /// </summary>
    public void StartLoading(string backgroundTexturePath = null)
    {
        if (_loadingPrefab == null)
        {
            _loadingPrefab = PGResouceManage.Instance.InstantiateRes("/package_UI/public/UILoadingPanel", ".prefab", typeof(GameObject), false) as GameObject;
        }

        if (_loadingPanel == null)
        {
            GameObject loadObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, _loadingPrefab, null, UIRootManage.UIType.UI_TYPE_PROGRESS_BAR);
            UIRootManage.SetDontDestroyOnLoad(loadObj);
            _loadingPanel = loadObj.GetComponent<UILoadingPanel>();
            _loadingPanel.SetTexturePath(backgroundTexturePath);
            UpdateLoadProgress(0);
        }

		//随机Tips
		_loadingPanel._tips.text = LoginController.Instance.GetOneTips();
    }
		
	/// <summary>
	/// Keeps the cached prefab, so the next StartLoading only has to build a new panel.
	/// </summary>
	public void LoadingFinished()
    {
        if (_loadingPanel != null)
        {
            _curProgress = 0;
            Destroy(_loadingPanel.gameObject);
            _loadingPanel = null;
        }
    }

    private float _curProgress = 0.0f;
    /// <summary>
    /// Progress is stored only while a panel exists, so CurProgress stays at 0 between
    /// LoadingFinished and the next StartLoading.
    /// </summary>
    public void UpdateLoadProgress(float progress)
    {
        if (_instance == null)
        {
            return;
        }

        if (_loadingPanel != null)
        {
            _curProgress = progress;
            _loadingPanel.UpdateLoadProgress(progress);
        }
    }
}
