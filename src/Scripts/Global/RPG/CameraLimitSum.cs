using System.Collections.Generic;
using UnityEngine;

// Added beside RPGManage in the city. Keeps the route points that players walk between
// (children of the scene's "SearchPos" object) and limits how many models the camera shows:
// every NPC in view, and at most MAX_SHOW_PLAYER other players.
public class CameraLimitSum : MonoBehaviour
{
    public static CameraLimitSum _Instance;

    public const int MAX_SHOW_PLAYER = 15;

    public List<Vector3> _lSearchPos = new List<Vector3>();

    List<RPGPlayerManage> _shownPlayers = new List<RPGPlayerManage>();
    List<RPGPlayerManage> _waitPlayers = new List<RPGPlayerManage>();

    void Awake()
    {
        _Instance = this;
        GameObject root = GameObject.Find("SearchPos");
        if (root != null)
        {
            Transform t = root.transform;
            for (int i = 0; i < t.childCount; ++i)
            {
                _lSearchPos.Add(t.GetChild(i).position);
            }
        }
    }

    void OnDestroy()
    {
        if (_Instance == this)
        {
            _Instance = null;
        }
    }

    public void CameraShowNPC(bool bShow, RPGNPCManage npc)
    {
        if (npc != null)
        {
            npc.SetShowModel(bShow);
        }
    }

    // a player came into view (bShow) or left it
    public void CameraShowPlayer(bool bShow, RPGPlayerManage player)
    {
        if (player == null)
        {
            return;
        }
        if (bShow)
        {
            if (_shownPlayers.Contains(player) || _waitPlayers.Contains(player))
            {
                return;
            }
            if (_shownPlayers.Count < MAX_SHOW_PLAYER)
            {
                _shownPlayers.Add(player);
                player.SetShowModel(true);
            }
            else
            {
                _waitPlayers.Add(player);
            }
        }
        else
        {
            _waitPlayers.Remove(player);
            if (_shownPlayers.Remove(player))
            {
                player.SetShowModel(false);
                // the first one waiting takes the free place
                while (_waitPlayers.Count > 0 && _shownPlayers.Count < MAX_SHOW_PLAYER)
                {
                    RPGPlayerManage next = _waitPlayers[0];
                    _waitPlayers.RemoveAt(0);
                    if (next != null)
                    {
                        _shownPlayers.Add(next);
                        next.SetShowModel(true);
                    }
                }
            }
        }
    }
}
