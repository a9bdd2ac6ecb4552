/*
 * Plays animation-driven effects on a model. Init gathers the model's role nodes and the animation
 * data for modelPath, then subscribes to events from a child WiAniEventProxy. Each event finds the
 * clip's entries with that event index. Every effect-type entry is loaded asynchronously, attached
 * to or placed at its role node, played, and destroyed after the longest EffectItem time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GeneralModelEffect : MonoBehaviour 
{
	public PGAni _pgAni;
	public List<RoleNode> _roleNodeList = new List<RoleNode>();
	public void Init(string modelPath)
	{
		InitRoleNode();	
		_pgAni = PGAniTool.Instance.GetPGAni(modelPath);
		WiAniEventProxy aniEvent = gameObject.GetComponentInChildren<WiAniEventProxy>();
		aniEvent.EvtHandle += OnAniEvent;
	}
	
	void OnAniEvent(string clipName, int i)
	{
		if(_pgAni == null)
			return;
		
		PGAni.PGAniClip clip = _pgAni.GetClip(clipName);
		
		if(clip == null)
			return;
		
		// Several entries may share one event index, and each matching effect starts its own
		// coroutine.
		foreach(PGAni.PGAniEvent e in clip._list)
		{
			if(e._index == i && e._type == WiEffectType.T_EFFECT)
			{
				StartCoroutine(PlayEffectBase(e._effectPath,e._enumType));
			}
		}	
	}
	
	IEnumerator PlayEffectBase(string effectPath,int effectNode)
	{
		if(!string.IsNullOrEmpty(effectPath))
		{
			RoleNode roleNode = GetRoleNode(effectNode);
			
			// An effect whose node type is not found on this model is skipped.
			if(roleNode == null)
				yield break;
			
			PGResultObject refRes = new PGResultObject();

			yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, effectPath, ".prefab", typeof(GameObject),true));

			GameObject obj = refRes.Obj as GameObject;
			
			// FOOT_STAY effects sit at the node's position under this object's parent, so they do
			// not move with the model.
			if(roleNode._type == RoleNodeType.FOOT_STAY)
			{
				obj.transform.parent = gameObject.transform.parent;
				obj.transform.position = roleNode._tranform.position;
				obj.transform.eulerAngles = Vector3.zero;
				obj.transform.localScale = Vector3.one;
			}
			else if(roleNode._follow)
			{
				// Following effects are parented to the node with scale divided by the node's
				// world scale. For example, a node scale of 2 gives local scale 0.5, so the effect
				// keeps a world scale of 1.
				obj.transform.parent = roleNode._tranform;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.eulerAngles = Vector3.zero;
				Vector3 globalScale = roleNode._tranform.lossyScale;
				obj.transform.localScale = new Vector3(1 / globalScale.x, 1 / globalScale.y, 1 / globalScale.z);
			}
			else
			{
				
				// Other effects start at the node's world position; reparenting beside the model
				// keeps that position, so they stay put afterwards.
				obj.transform.position = roleNode._tranform.position;
				obj.transform.parent = gameObject.transform.parent;
				obj.transform.localEulerAngles = new Vector3(0,0,0);
				obj.transform.localScale = Vector3.one;
            }
			obj.SetActive(true);
			// Copies this object's layer onto the effect and all its children.
			NGUITools.SetLayer(obj , gameObject.layer);
			EffectManage em = obj.GetComponent<EffectManage>();
			
			if(em != null)
				em.Play(null , 0);

			//遍历下面的孩子找到最长的设置为删除时间
			EffectItem[] items = obj.GetComponentsInChildren<EffectItem>();
			// Lifetime is the largest EffectItem time. With no items, or none above 0, the effect
			// is destroyed after 10 seconds.
			float time = 0;
			
			foreach( EffectItem ei in items )
			{
				if(ei._time > time)
				{
					time = ei._time;
				}
			}
			
			//设置个默认时间
			if(time==0)
			{
				time = 10;
			}
			
			Destroy(obj , time);
		}
	}

	void InitRoleNode()
	{
		RoleNodeManage rnm = gameObject.GetComponentInChildren<RoleNodeManage>();
		if(rnm == null)
		{
			Debug.LogError("find scrpit RoleNodeManage fail !");
			return;
		}
		
		// Probes role-node type values 0 to 101 and keeps each node the manager returns.
		for(int i = 0 ; i < 102;i++)
		{
			RoleNode rn = rnm.GetRoleNode((RoleNodeType)i);
			if(rn != null)
				_roleNodeList.Add(rn);
		}
	}

	public RoleNode GetRoleNode( int type )
	{

		// Linear search that returns the first node of the given type, or null if there is none.
		foreach( RoleNode rn in _roleNodeList )
		{
			if(rn._type == (RoleNodeType)type)
			{	
				return rn;
			}
		}


		return null;
	}

}
