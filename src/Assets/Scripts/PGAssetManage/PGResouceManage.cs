using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public class PGResouceManage : MonoBehaviour
{
    class PGResource
    {
        public Object _object;
        public ResourceRef _resouceRef;
        public bool _autoDestroy;
        Type _T;

        public PGResource()
        {
        }

        public void Init(Object obj, ResourceRef resouceRef, bool autoDes)
        {
            _object = obj;
            _resouceRef = resouceRef;
            _autoDestroy = autoDes;

            _T = _object.GetType();
        }

        public void Release()
        {
            if(Type == typeof(GameObject))
            {
                if(_object != null)
                {
                    GameObject.Destroy(_object);
                }
            }
            
            if(_resouceRef != null)
            {
                _resouceRef.Release();
            }
        }

        public Type Type{ get { return _T; } }
    }
    private static bool m_IsDestroying;
    private List<PGResource> _resList = new List<PGResource>();

    void AddPGResource(Object obj, ResourceRef resouceRef, bool autoDes)
    {
        if (FindPGResource(obj) == null)
        {
            var pgRes = new PGResource();
            pgRes.Init(obj, resouceRef, autoDes);
            _resList.Add(pgRes);
        }
    }

    PGResource FindPGResource(object obj)
    {
        for (int i = 0; i < _resList.Count; ++i)
        {
            PGResource pgRes = _resList[i];
            if ((object)pgRes._object == obj)
            {
                return pgRes;
            }
        }

        return null;
    }

    static PGResouceManage m_iInstance = null;
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
    public static PGResouceManage Instance
    {
        get
        {
            if(m_IsDestroying)
            {
                return null;
            }

            if(m_iInstance == null)
            {
                #if UNITY_EDITOR
                // 编辑器中进入Playmode的时候，不在Start状态创建。
                if (!Application.isPlaying)
                    return null;
                #endif

                Debuger.Log("new RPGResourceMange");

                GameObject obj = new GameObject("PGResourceManage");

                m_iInstance = obj.AddComponent<PGResouceManage>();
            }

            return m_iInstance;
        }
    }

    Object InterInstantiate(Type T, Object obj)
    {
        if(obj == null)
        { 
            return null;
        }
        Object sObj = null;
        if (T == typeof(GameObject))
        {
            sObj = GameObject.Instantiate(obj);
            //显示鬼影

            GameObject sobj = (GameObject)sObj;
            sobj.transform.position = new Vector3(1000, 1000, 1000);
        }
        else
        {
            sObj = obj;
        }

        return sObj;
    }

    //释放资源
    IEnumerator InterDestory(Object obj, float time)
    {
        yield return new WaitForSeconds(time);

        PGResource resource = FindPGResource(obj);
        if(resource == null)
        {
            if (obj.GetType() == typeof(GameObject))
            {
                GameObject.Destroy(obj);
            }
        }
        else
        {
            _resList.Remove(resource);
            resource.Release();
        }
    }

    public Object InstantiateRes(string path, string extraName, Type T, bool autoDestroy = true)
    {
        if (string.IsNullOrEmpty(path))
        {
            Debug.LogError("path is null or empty");
            return null;
        }

        Object sObj = null;

        if(!path.StartsWith("/"))
        {
            path = "/" + path;
        }

        string fullPath = string.Empty;
        //存在精灵的游戏里使用，用于分离图片和预设
        if (!Global.IsDynamicLoad(path,out fullPath))
        {
            //need enable AutoDestory/Array size 1
            Object obj = Game.LoadResourceFullPath(fullPath);
            sObj = InterInstantiate(T, obj);
        }
        else
        {
            ResourceRef resRef = PackageLoader.Instance.LoadResourceSync(path + extraName, true);

            sObj = resRef != null ? InterInstantiate(T, resRef.resource) : null;
            if (sObj != null)
            {
                AddPGResource(sObj, resRef, autoDestroy);
            }
        }

        return sObj;
    }

    // the short forms the panels use: a prefab, instantiated
    public GameObject InstantiateRes(string path, string extraName = ".prefab")
    {
        return InstantiateRes(path, extraName, typeof(GameObject)) as GameObject;
    }

    public Object InstantiateRes(string path, Type T, bool autoDestroy)
    {
        return InstantiateRes(path, ".prefab", T, autoDestroy);
    }

    public IEnumerator InstantiateRes(PGResultObject result, string path, string extraName, Type T, bool autoDestroy = true)
    {
        result.Reset();

        // 判断路径是否为空
        if (string.IsNullOrEmpty(path))
        {
            result.Error("path is null or empty");
            Debug.LogError("path is null or empty");
            yield break;
        }

        if (!path.StartsWith("/"))
        {
            path = "/" + path;
        }

        //判断是否是动态路径
        string fullPath = string.Empty;
        //存在精灵的游戏里使用，用于分离图片和预设
        if (!Global.IsDynamicLoad(path,out fullPath))
        {
            //need enable AutoDestory/Array size 1
            Object obj = Game.LoadResourceFullPath(fullPath);

            Object sObj = InterInstantiate(T, obj);
            if (sObj != null)
            {
                result.Success(sObj, string.Empty);
                yield break;
            }
            else
            {
                result.Error("object is null");
                yield break;
            }
        }

        ResourceRef resRef = PackageLoader.Instance.LoadResource(path + extraName,null);
        while (true)
        {
            if (resRef.error != 0
                || resRef.resource != null)
            {
                break;
            }
            yield return -1;
        }

        {
            Object obj = InterInstantiate(T, resRef.resource);
            if(obj == null)
            {
                Debug.LogError("obj is null : " + path + extraName);
                result.Error("obj is null : " + path + extraName);
                yield break;
            }

            //记录下需要卸载的资源
            AddPGResource(obj, resRef, autoDestroy);

            result.Success(obj, string.Empty);
        }
    }

    public void DestroyRes(Object obj, float time = 0)
    {
        //需要通过obj来取回对应的cache对象
        if (obj == null)
            return;

        StartCoroutine(InterDestory(obj, time));
    }

    public void AutoDestroy()
    {
        List<PGResource> destoryList = new List<PGResource>();

        for (int i = 0; i < _resList.Count; ++i)
        {
            PGResource pgRes = _resList[i];
            if (pgRes._autoDestroy)
            {
                destoryList.Add(pgRes);
            }
        }

        foreach (var des in destoryList)
        {
            _resList.Remove(des);
            des.Release();
        }
    }

    public static bool IsDestroying
    {
        get { return m_IsDestroying; }
    }

    void OnDestroy()
    {
        m_IsDestroying = true;
        //从mgr里shift掉该object
        m_iInstance = null;
    }
}
