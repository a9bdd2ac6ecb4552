/*
 * Turns a requested attachment kind into a RoleNode that pairs one of the character's assigned
 * transforms with a follow flag. Several kinds share one transform and differ only in that flag,
 * so a caller asks GetRoleNode for a type and gets a fresh node on each call.
 */
using UnityEngine;

public class RoleNode
{
	public RoleNodeType _type;

	public Transform _tranform;

	public bool _follow;
}
public class RoleNodeManage : MonoBehaviour
{
	public Transform _head;

	public Transform _body;

	public Transform _hand_l;

	public Transform _hand_r;

	public Transform _foot;

	public Transform _armL;

	public Transform _armR;

	public Transform _headTop;

	/// <summary>
	/// Builds a new RoleNode on every call, so changing a returned node does not affect later
	/// results.
	/// </summary>
	public RoleNode GetRoleNode(RoleNodeType type)
	{
		RoleNode roleNode = new RoleNode();
		// Stays null for any type the switch does not list, which leads to the null return below.
		Transform transform = null;
		switch (type)
		{
		case RoleNodeType.ROLE_NODE_HEAD:
			transform = _head;
			roleNode._follow = false;
			break;
		case RoleNodeType.ROLE_NODE_BODY:
			transform = _body;
			roleNode._follow = false;
			break;
		case RoleNodeType.ROLE_NODE_HAND_L:
			transform = _hand_l;
			roleNode._follow = false;
			break;
		case RoleNodeType.ROLE_NODE_HAND_R:
			transform = _hand_r;
			roleNode._follow = false;
			break;
		case RoleNodeType.ROLE_NODE_FOOT:
			transform = _foot;
			roleNode._follow = false;
			break;
		case RoleNodeType.ROLE_NODE_FOLLOW_HEAD:
			transform = _head;
			roleNode._follow = true;
			break;
		case RoleNodeType.ROLE_NODE_FOLLOW_BODY:
			transform = _body;
			roleNode._follow = true;
			break;
		case RoleNodeType.ROLE_NODE_FOLLOW_HAND_L:
			transform = _hand_l;
			roleNode._follow = true;
			break;
		case RoleNodeType.ROLE_NODE_FOLLOW_HAND_R:
			transform = _hand_r;
			roleNode._follow = true;
			break;
		case RoleNodeType.ROLE_NODE_FOLLOW_FOOT:
			transform = _foot;
			roleNode._follow = true;
			break;
		// FOOT_STAY yields the same transform and flag as ROLE_NODE_FOOT; only the stored type
		// differs.
		case RoleNodeType.FOOT_STAY:
			transform = _foot;
			roleNode._follow = false;
			break;
		case RoleNodeType.ARM_L_FOLLOW:
			transform = _armL;
			roleNode._follow = true;
			break;
		case RoleNodeType.ARM_R_FOLLOW:
			transform = _armR;
			roleNode._follow = true;
			break;
		case RoleNodeType.HEAD_TOP:
			transform = _headTop;
			roleNode._follow = false;
			break;
		}
		// Returns null for an unlisted type or an unassigned field. Unity's overloaded equality
		// also treats a destroyed transform as null here.
		if (transform == null)
		{
			return null;
		}
		roleNode._type = type;
		roleNode._tranform = transform;
		return roleNode;
	}
}
