/*
 * Fills a fixed pool of grid views in order and hides views beyond the item count, so 5 views and
 * 3 items leaves the last two hidden.
 */
using UnityEngine;

public class UIGridContainer : MonoBehaviour
{
	public UIGridContainer()
	{
	}

	public void UpdateView(UIGridViewItem[] itemList)
	{
		int num = 0;
		foreach (UIGridView uigridView in this._gridViewList)
		{
			if (num >= itemList.Length)
			{
				NGUITools.SetActive(uigridView.gameObject, false);
			}
			else
			{
				NGUITools.SetActive(uigridView.gameObject, true);
				uigridView.UpdateView(itemList[num]);
				num++;
			}
		}
	}

	public UIGridView[] _gridViewList;
}
