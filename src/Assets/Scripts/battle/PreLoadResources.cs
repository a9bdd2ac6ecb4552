/*
 * Keeps one hidden template per prefab path under an object that survives scene loads, and hands
 * out pooled clones of those templates. PreLoadPrefab queues the new paths, and a coroutine loads
 * them one at a time, updating _progress and setting _loadResFinish at the end. GetObject reuses
 * an idle copy of the same path, or else clones the template, loading it synchronously if it was
 * not preloaded. Callers keep the returned handle and pass it to RemoveObject, which hides the
 * copy and parks it under the pool root. ReleaseAll stops pending loads and destroys all copies
 * and templates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Loads the battle's prefabs (models, effects, bullets) before the fight starts and hands out
// copies of them while it runs: GetObject gives a copy with a handle (a free pooled copy when
// there is one), RemoveObject takes it back by that handle, ReleaseAll drops everything at the end.
public class PreLoadResources : MonoBehaviour
{
    public class ResObjectItem
    {
        public int _handle;
        public string _path;
        public GameObject _object;
        public bool _inUse;
    }

    static PreLoadResources _instance;

    public bool _loadResFinish = true;
    public float _progress = 1f;

    /// <summary>
    /// Handles start at 1 and only grow, ReleaseAll included, so a handle is never given out twice
    /// and 0 never names an item.
    /// </summary>
    int _nextHandle = 1;
    Transform _poolRoot;
    // one loaded copy per path, kept hidden, that the others are cloned from
    Dictionary<string, GameObject> _templates = new Dictionary<string, GameObject>();
    List<ResObjectItem> _items = new List<ResObjectItem>();

    public static PreLoadResources Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject obj = new GameObject("PreLoadResources");
                DontDestroyOnLoad(obj);
                _instance = obj.AddComponent<PreLoadResources>();
                _instance._poolRoot = obj.transform;
            }
            return _instance;
        }
    }

    /// <summary>
    /// Gives every key a leading slash, so "a/b" and "/a/b" share one template; null or empty
    /// becomes empty, which callers treat as nothing to load.
    /// </summary>
    static string NormalPath(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return string.Empty;
        }
        return path.StartsWith("/") ? path : "/" + path;
    }

    #region preload
    public void PreLoadPrefab(List<string> list)
    {
        List<string> toLoad = new List<string>();
        foreach (string p in list)
        {
            string path = NormalPath(p);
            // Skips empty paths, paths already loaded and repeats within the same list: ["x",
            // "/x"] loads once.
            if (path.Length > 0 && !_templates.ContainsKey(path) && !toLoad.Contains(path))
            {
                toLoad.Add(path);
            }
        }
        // Set before the coroutine starts. With nothing to load, the coroutine runs to its end
        // inside StartCoroutine, so progress is already back at 1 when this method returns.
        _loadResFinish = false;
        _progress = 0f;
        StartCoroutine(LoadList(toLoad));
    }

    IEnumerator LoadList(List<string> list)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            string path = list[i];
            if (!_templates.ContainsKey(path))
            {
                PGResultObject result = new PGResultObject();
                yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(result, path, ".prefab", typeof(GameObject), true));
                GameObject obj = result.Obj as GameObject;
                if (obj == null)
                {
                    Debug.LogError("preload fail : " + path);
                }
                else
                {
                    AddTemplate(path, obj);
                }
            }
            // Progress counts finished paths, failed ones included: three paths give 0.33, 0.67
            // and then 1.
            _progress = 1f * (i + 1) / list.Count;
        }
        _progress = 1f;
        _loadResFinish = true;
    }

    void AddTemplate(string path, GameObject obj)
    {
        // The template itself is never handed out; it stays hidden under the pool root, and copies
        // are cloned from it.
        obj.SetActive(false);
        obj.transform.parent = _poolRoot;
        _templates[path] = obj;
    }
    #endregion

    #region objects
    public ResObjectItem GetObject(string path)
    {
        path = NormalPath(path);
        if (path.Length == 0)
        {
            return null;
        }
        foreach (ResObjectItem item in _items)
        {
            if (!item._inUse && item._path == path && item._object != null)
            {
                return TakeItem(item);
            }
        }

        GameObject template;
        if (!_templates.TryGetValue(path, out template) || template == null)
        {
            // not preloaded: load it now
            template = PGResouceManage.Instance.InstantiateRes(path, ".prefab", typeof(GameObject), true) as GameObject;
            if (template == null)
            {
                Debug.LogError("load fail : " + path);
                return null;
            }
            AddTemplate(path, template);
        }

        GameObject copy = Instantiate(template) as GameObject;
        if (copy == null)
        {
            return null;
        }
        // Keeps the template's name, without the "(Clone)" suffix that Instantiate adds.
        copy.name = template.name;
        ResObjectItem newItem = new ResObjectItem();
        newItem._handle = _nextHandle++;
        newItem._path = path;
        newItem._object = copy;
        _items.Add(newItem);
        return TakeItem(newItem);
    }

    ResObjectItem TakeItem(ResObjectItem item)
    {
        item._inUse = true;
        item._object.transform.parent = null;
        // Scale is set back to one, so a reused copy does not keep a scale that its previous user
        // set.
        item._object.transform.localScale = Vector3.one;
        item._object.SetActive(true);
        return item;
    }

    /// <summary>
    /// An unknown handle is ignored; passing the same handle twice just hides and parks the copy
    /// again.
    /// </summary>
    public void RemoveObject(int handle)
    {
        foreach (ResObjectItem item in _items)
        {
            if (item._handle == handle)
            {
                item._inUse = false;
                if (item._object != null)
                {
                    item._object.SetActive(false);
                    item._object.transform.parent = _poolRoot;
                }
                return;
            }
        }
    }

    public void ReleaseAll()
    {
        StopAllCoroutines();
        foreach (ResObjectItem item in _items)
        {
            if (item._object != null)
            {
                Destroy(item._object);
            }
        }
        _items.Clear();
        foreach (GameObject obj in _templates.Values)
        {
            if (obj != null)
            {
                // Templates are released through the resource manager that loaded them, while the
                // copies made here with Instantiate are destroyed directly.
                PGResouceManage.Instance.DestroyRes(obj, 0);
            }
        }
        _templates.Clear();
        _loadResFinish = true;
        _progress = 1f;
    }
    #endregion
}
