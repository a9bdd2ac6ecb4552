/*
 * Static helper that tracks one long-press tip through _instance. Each Show overload destroys the
 * current tip, instantiates a prefab chosen by the data type and initialises its tip component.
 * Given an anchor, it moves the tip to that object's position under the centre anchor.
 * DestroyInstance plays the tip's scale tween in reverse and forgets the reference.
 */
using System;
using ixteTro;
using UnityEngine;

public class UILongPressTip : MonoBehaviour
{
	public static GameObject _instance = null;

	public UILongPressTip()
	{
	}

	public static void Show(WSGeneralBaseInfo info, GameObject anchorTarget = null)
	{
		if (info == null)
		{
			return;
		}
		// Null info returns before the old tip is touched.
		if (UILongPressTip._instance != null)
		{
			UnityEngine.Object.Destroy(UILongPressTip._instance);
		}
		// This overload always uses layout 1, the same prefab the item overload uses for generals.
		GameObject resObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UI_Long_Press_Tip_1", ".prefab", typeof(GameObject), false);
		UILongPressTip._instance = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, resObj, null, UIRootManage.UIType.UI_TYPE_DIALOG, UIPageName.None);
		UILongPressTip1 component = UILongPressTip._instance.GetComponent<UILongPressTip1>();
		component.Init(info);
		if (anchorTarget != null)
		{
			// The tip is reparented to the centre anchor and placed at the anchor object's world
			// position.
			UILongPressTip._instance.transform.parent = UIRootManage.Instance._anchorCenter.transform;
			UILongPressTip._instance.transform.position = anchorTarget.transform.position;
		}
	}

	public static void Show(WSItemShared info, GameObject anchorTarget = null, bool showEquipChipTarget = false)
	{
		if (info == null)
		{
			return;
		}
		if (UILongPressTip._instance != null)
		{
			UnityEngine.Object.Destroy(UILongPressTip._instance);
		}
		// Generals use tip layout 1 and suit equipment (suit id above 0) uses layout 3. All other
		// items, including equipment without a suit or without a found prototype, use layout 2.
		UILongPressTip.TipType tipType = UILongPressTip.TipType.OTHER;
		if (info._iType == ItemType.general)
		{
			tipType = UILongPressTip.TipType.GENERAL;
		}
		else if (info._iType == ItemType.equip)
		{
			// Equipment is classed by looking up its prototype in the game's equipment container
			// by the item's unique id.
			WSEquipInfo prototypeByItmeId = Game.getGame()._wsEquipInfoContainer.GetPrototypeByItmeId(info._uniqueId);
			if (prototypeByItmeId != null && prototypeByItmeId._suitId > 0)
			{
				tipType = UILongPressTip.TipType.EQUIP_SUIT;
			}
		}
		switch (tipType)
		{
		case UILongPressTip.TipType.GENERAL:
		{
			GameObject resObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UI_Long_Press_Tip_1", ".prefab", typeof(GameObject), false);
			UILongPressTip._instance = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, resObj, null, UIRootManage.UIType.UI_TYPE_DIALOG, UIPageName.None);
			UILongPressTip1 component = UILongPressTip._instance.GetComponent<UILongPressTip1>();
			component.Init(info);
			break;
		}
		case UILongPressTip.TipType.EQUIP_SUIT:
		{
			GameObject resObj2 = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UI_Long_Press_Tip_3", ".prefab", typeof(GameObject), false);
			UILongPressTip._instance = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, resObj2, null, UIRootManage.UIType.UI_TYPE_DIALOG, UIPageName.None);
			UILongPressTip3 component2 = UILongPressTip._instance.GetComponent<UILongPressTip3>();
			component2.Init(info);
			break;
		}
		case UILongPressTip.TipType.OTHER:
		{
			GameObject resObj3 = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UI_Long_Press_Tip_2", ".prefab", typeof(GameObject), false);
			UILongPressTip._instance = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, resObj3, null, UIRootManage.UIType.UI_TYPE_DIALOG, UIPageName.None);
			UILongPressTip2 component3 = UILongPressTip._instance.GetComponent<UILongPressTip2>();
			// Only layout 2 receives the equip-chip flag.
			component3.Init(info, showEquipChipTarget);
			break;
		}
		}
		// Positioning applies to whichever layout was built.
		if (anchorTarget != null)
		{
			UILongPressTip._instance.transform.parent = UIRootManage.Instance._anchorCenter.transform;
			UILongPressTip._instance.transform.position = anchorTarget.transform.position;
		}
	}

	public static void Show(ArenaPlayerInfo arenaPlayerInfo, GameObject anchorTarget = null)
	{
		if (arenaPlayerInfo == null)
		{
			return;
		}
		if (UILongPressTip._instance != null)
		{
			UnityEngine.Object.Destroy(UILongPressTip._instance);
		}
		// Arena players get their own prefab from the PVP package.
		GameObject resObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/PVP/UI_Long_Press_Tip_Arena", ".prefab", typeof(GameObject), false);
		UILongPressTip._instance = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, resObj, null, UIRootManage.UIType.UI_TYPE_DIALOG, UIPageName.None);
		UILongPressTipArena component = UILongPressTip._instance.GetComponent<UILongPressTipArena>();
		component.Init(arenaPlayerInfo);
		if (anchorTarget != null)
		{
			UILongPressTip._instance.transform.parent = UIRootManage.Instance._anchorCenter.transform;
			UILongPressTip._instance.transform.position = anchorTarget.transform.position;
		}
	}

	public static void DestroyInstance()
	{
		if (UILongPressTip._instance != null)
		{
			TweenScale componentInChildren = UILongPressTip._instance.GetComponentInChildren<TweenScale>();
			if (componentInChildren != null)
			{
				// Play(false) runs the scale tween in reverse to shrink the tip away.
				componentInChildren.Play(false);
			}
			// The reference is cleared even when no tween exists.
			UILongPressTip._instance = null;
		}
	}

	private enum TipType
	{
		/// <summary>
		/// GENERAL starts at 1, so EQUIP_SUIT is 2 and OTHER is 3.
		/// </summary>
		GENERAL = 1,
		EQUIP_SUIT,
		OTHER
	}
}
