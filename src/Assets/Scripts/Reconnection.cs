/*
 * On start, opens the reconnect panel prefab under the UI center anchor.
 */
using UnityEngine;

public class Reconnection : MonoBehaviour {

    void Start()
    {
        GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UIReconnectPanel", ".prefab", typeof(GameObject));
        UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);
    }
}
