/*
 * Keeps instances of prefabs in stacks keyed by name so that UI cells can be reused instead of
 * instantiated again. GetPrefab pops a hidden instance for the path, or else calls Instance, which
 * names the new object after the path. ReturnPrefab hides an object and pushes it under its name,
 * so reuse depends on that naming.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class InstanceCellPool
{
	private Dictionary<string, Stack<GameObject> > _pools = new Dictionary<string, Stack<GameObject>>();
	private Vector3 _hidePos = new Vector3(10000,0,0);

	public GameObject GetPrefab(string prefabPath, GameObject parent)
	{
		if (_pools.ContainsKey(prefabPath) && _pools[prefabPath].Count > 0)
		{
			GameObject itemObj = _pools[prefabPath].Pop();
			itemObj.transform.parent = parent.transform;
			itemObj.transform.localPosition = Vector3.zero;
			NGUITools.SetActive(itemObj, true);
			return itemObj;
		}
		
		return Instance(prefabPath, parent);
	}
	
	public void ReturnPrefab(GameObject prefabObj)
	{
		if( null != prefabObj)
		{

			NGUITools.SetActive(prefabObj, false);

			if (_pools.ContainsKey(prefabObj.name))
			{
				_pools[prefabObj.name].Push(prefabObj);
			}
			else
			{
				Stack<GameObject> tempItemStack = new Stack<GameObject>();
				tempItemStack.Push(prefabObj);
				_pools.Add(prefabObj.name, tempItemStack);
			}
		}
	}

    public GameObject Instance(string prefabPath,  GameObject parent)
	{
		GameObject item = (GameObject)PGResouceManage.Instance.InstantiateRes(prefabPath, ".prefab", typeof(GameObject));
		item.name = prefabPath;
		GameObject itemObj = UIRootManage.AddChild(parent, item);
		
		itemObj.name = prefabPath;
		
		return itemObj;
	}

	public void Reset()
	{
		// Only the stacks are dropped; pooled objects are not destroyed here and stay hidden under
		// their last parent.
		_pools.Clear();
	}
}
