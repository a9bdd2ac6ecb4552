/*
 * Drives the society mine map scene. Init requests mine data from the server, opens the mine UI
 * panel, sets fog and ambient light and loads the lightmap texture. The server's init reply
 * triggers InitMine, which builds one MapSociatyMineCell per cell info under the gold, diamond or
 * chip parent. Taps are raycast against those cells, and collect replies re-initialize the
 * matching cell. Close releases the cells, the texture and this object, and calls the close
 * callback. OnEnable and OnDisable register and unregister the finger handler and the network
 * receiver, so both work only while this object is enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ixteTro;
using UnityEngine;
using ProtoBuf;

public class MapSociatyMine : FingerEvent
{
    public Camera _camera;
    public UIPanel _panel;
    public GameObject _pGold;
    public GameObject _pDiamond;
    public GameObject _pClip;

    UISocietyMine _operateUI;
    OnDelegateWithNoArgs _closeDel = null;
    /// <summary>
    /// The loaded lightmap, kept so Close or a reload can destroy it.
    /// </summary>
    UnityEngine.Object _bakeTexture = null;
    /// <summary>
    /// Cells from the latest InitMine; taps search it by object and collect replies search it by
    /// id.
    /// </summary>
    List<MapSociatyMineCell> _cellList = new List<MapSociatyMineCell>();

    public void Init(OnDelegateWithNoArgs closeDel)
    {
        Priority = FingerEvent.FingerEventProiority.FINGER_EVENT_PROIORITY_THREE;

        // No cells are built here; they are built when the reply reaches OnReceiveEvent.
        Game.getGame().SendSocietyInitRequest();

        GameObject uiObj = PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Mine", ".prefab", typeof(GameObject), false) as GameObject;
        var operateUIObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,uiObj);
        _operateUI = operateUIObj.GetComponent<UISocietyMine>();
        // The panel's close action calls Close on this object.
        _operateUI.Init(Close);

        _closeDel = closeDel;

        InitFog();
        // The texture loads asynchronously, and the lightmaps are replaced once it arrives.
        StartCoroutine(LoadBakeTexture("/package_map_share72/Lightmap_juntuankuang"));
    }

    public void RefreshUI()
    {
        // Each call starts a new InitMine coroutine that rebuilds the list from the player's
        // current mine info.
        StartCoroutine(InitMine());
    }

    /// <summary>
    /// Order: the cells first, then the callback, then the lightmap texture, and last this object.
    /// </summary>
    public void Close()
    {
        foreach (MapSociatyMineCell cell in _cellList)
        {
            cell.ClearRes();
        }

        if (_closeDel != null)
        {
            _closeDel();
        }

        if (_bakeTexture != null)
        {
            PGResouceManage.Instance.DestroyRes(_bakeTexture, 0.0f);
        }
        
        PGResouceManage.Instance.DestroyRes(gameObject, 0.0f);
    }

    IEnumerator InitMine()
    {
        PGSocietyMineInfo mineInfo = Game.getGame()._playerInfo._societyInfo._mineInfo;
        List<PGSocietyMineCellInfo> list = mineInfo._cellList;

        // Cleared before loading, so taps during the build find only cells already added.
        _cellList.Clear();

        for (int i = 0; i < list.Count; ++i)
        {
            PGSocietyMineCellInfo info = list[i];
            PGResultObject refRes = new PGResultObject();
            // Waits for each model in turn, so cells are added one by one in list order.
            yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, info.GetModelPath(), ".prefab", typeof(GameObject), true));
            GameObject obj = refRes.Obj as GameObject;

            GameObject parent = null;
            // Chip mines go under _pClip, Diamond mines under _pDiamond, and every other type
            // under _pGold.
            if (info._baseInfo._type == MineralType.Chip)
            {
                parent = _pClip;
            }
            else if (info._baseInfo._type == MineralType.Diamond)
            {
                parent = _pDiamond;
            }
            else
            {
                parent = _pGold;
            }
            
            obj.transform.parent = parent.transform;
            // The model takes the parent's layer, and its local transform is reset so it sits
            // exactly at the parent.
            NGUITools.SetLayer(obj, parent.layer);
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;

            // AddComponent runs the cell's Awake here, before Init is called.
            MapSociatyMineCell sc = obj.AddComponent<MapSociatyMineCell>();
            sc.Init(info, _camera, _panel.gameObject);
            _cellList.Add(sc);  
        }
    }

    IEnumerator LoadBakeTexture(string strPath)
    {
        // Destroys any previously loaded texture before loading the new one.
        if (_bakeTexture != null)
        {
            PGResouceManage.Instance.DestroyRes(_bakeTexture, 0.0f);
        }

        PGResultObject refRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, strPath, ".exr", typeof(Texture2D), true));
        _bakeTexture = refRes.Obj;

        // Replaces the whole scene lightmap array with this single texture as the far map of
        // lightmap 0.
        LightmapData[] mapdate = new LightmapData[1];
        mapdate[0] = new LightmapData();
        mapdate[0].lightmapFar = _bakeTexture as Texture2D;
        LightmapSettings.lightmaps = mapdate;
    }

    /// <summary>
    /// Sets global fog and ambient light; the fog color channels are 0-255 values scaled to 0-1, so
    /// 61 becomes about 0.239.
    /// </summary>
    void InitFog()
    {
        RenderSettings.fog = true;
        RenderSettings.fogColor = new Color(61.0f / 255.0f, 88.0f / 255.0f, 114.0f / 255.0f);
        RenderSettings.fogDensity = 0.015f;
        RenderSettings.fogStartDistance = 1.04f;
        RenderSettings.fogEndDistance = 276.9f;
        RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f);
    }

    /// <summary>
    /// Compares the hit collider's object with each cell's own object, so a collider on a child
    /// object does not count. Returns true when a cell handled the tap and false otherwise.
    /// </summary>
    public override bool OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        Ray ray = _camera.ScreenPointToRay(fingerPos);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            GameObject obj = hit.collider.gameObject;
            foreach (MapSociatyMineCell cell in _cellList)
            {
                if (obj == cell.gameObject)
                {
                    cell.ClickMine();
                    Debug.Log(cell.gameObject.name);
                    return true;
                }
            }
        }

        return false;
    }

    void OnEnable()
    {
        FingerEventManage.Instance.AddFingerEvent(this);
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    void OnDisable()
    {
        // Skips unregistering while FingerEventManage reports that it is being destroyed.
        if (!FingerEventManage.IsDestroying)
        {
            FingerEventManage.Instance.RemoveFingerEvent(this);
        }

        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    /// <summary>
    /// Handles two commands and ignores any other cmd; a response state of 0 counts as success.
    /// </summary>
    public void OnReceiveEvent(Int32 cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.SOCIETY_MINE_INIT:
                {
                    // Rebuilds the cells from the player's stored mine info, not from the response
                    // body.
                    SociatyMineInitResponse response = Serializer.Deserialize<SociatyMineInitResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        RefreshUI();
                    }
                    break;
                }
            case CMD.SOCIETY_MINE_COLLECT:
                {
                    SociatyMineCollectResponse response = Serializer.Deserialize<SociatyMineCollectResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        // Finds the cell with the response's dataId, looks up its info again and
                        // re-runs Init, so the label, countdown and effect show the new state;
                        // stops after the first match.
                        foreach (MapSociatyMineCell cell in _cellList)
                        {
                            if (response.mineInfo.dataId == cell.GetId())
                            {
                                PGSocietyMineInfo mineInfo = Game.getGame()._playerInfo._societyInfo._mineInfo;
                                PGSocietyMineCellInfo cellInfo = mineInfo.FindCell(response.mineInfo.dataId);
                                if (cellInfo != null)
                                {
                                    cell.Init(cellInfo, _camera, _panel.gameObject);
                                }
                                break;
                            }
                        }
                    }
                    break;
                }
        }
    }
}
