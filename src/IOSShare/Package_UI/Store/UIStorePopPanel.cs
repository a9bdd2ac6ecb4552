/*
 * A popup that offers to sell, in one request, every held item whose id is in StoreSellItemIds.
 * Once the opening scale tween ends, it collects those items, shows their total sell value and
 * fills the table. The confirm button sends their ids. The reply removes them locally, refreshes
 * money and closes the popup with a reverse tween.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using ixteTro;


public class UIStorePopPanel : MonoBehaviour, OWTableViewDelegate
{
	public GameObject _btnSure;

	public OWTableView _tableView;

	public UILabel _valueLabel;

	public TweenScale _tweenScale;

	private List<CItem> _sellItems = new List<CItem>();

	/// <summary>
	/// Serves as the tween's finish callback. A scale above 0.8 counts as opened, so the closing
	/// tween does not rebuild the list. Example: three items worth 10 each add up to 30.
	/// </summary>
	public void OnScaleAniFinished(Transform target)
	{
		if (target == null)
		{
			return;
		}
        
		if (target.localScale.x > 0.8f)
		{
			_sellItems.Clear();
			PlayerInfo pi = Game.getGame()._playerInfo;
			List<CItem> items = pi.GetPlayerItemList();
			Config cf = Game.getGame()._config;
			int value = 0;
			foreach(CItem item in items)
			{
				foreach(int itemid in cf.StoreSellItemIds)
				{
					if(item._itemId == itemid)
					{
						value += (item._baseItemInfo._sellValue * item._count);
						_sellItems.Add(item);
					}
				}
			}
            
			_valueLabel.text = string.Empty + value;
            
			// The table is set up here, after _sellItems is filled, so rows are built from the
			// current items.
			_tableView.Init(this);
			_tableView.UpdateTable();
		}
	}

	void Start()
	{
		WSUITools.GetOrAddUIButtonMessage(_btnSure, this.gameObject, "Sure");
	}

	#region OWTableViewDelegate
	public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
	{
		if (index < _sellItems.Count)
		{
			GameObject rule = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Store/UIStorePopCell", ".prefab", typeof(GameObject));
			GameObject go = UIRootManage.AddChild(table._uiTable.gameObject, rule);
			UIStorePopCell _cell = go.GetComponent<UIStorePopCell>();
			_cell.UpdateInfo(_sellItems[index]);

			return _cell;
		}

		return null;
	}
	#endregion


	/// <summary>
	/// With nothing to sell, the button just closes the popup.
	/// </summary>
	private void Sure()
	{
		if (_sellItems.Count > 0)
		{
			List<int> ids = new List<int>();
			foreach (CItem item in _sellItems)
			{
				ids.Add(item._itemId);
			}
			SendReqeustSellAll(ids);
		}
		else
		{
			Close();
		}
	}

	// 发送出售协议
	private void SendReqeustSellAll(List<int> ids)
	{
		ItemSellYiJianRequest itemSellRequest = new ItemSellYiJianRequest();
		foreach(int id in ids)
		{
			itemSellRequest.itemDataId.Add(id);
		}
		
		Stream stream = new MemoryStream();
		Serializer.Serialize(stream, itemSellRequest);
		stream.Seek (0, SeekOrigin.Begin);
		Game.getGame().Send((int)CMD.CMD_SELL_ALL, stream, false);
	}

	#region 消息处理
	void OnEnable()
	{
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}

	void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}
	
	/// <summary>
	/// The popup closes whether or not the server accepted the sale.
	/// </summary>
	public void OnReceiveEvent(int cmd, byte[] data)
	{
		switch ((CMD)cmd)
		{
		case CMD.CMD_SELL_ALL:
			{
				ItemSellYiJianResponse sellResponse = ProtoBuf.Serializer.Deserialize<ItemSellYiJianResponse>(Game.BytesToStream(data));
				Game.DebugPort((CMD)cmd, sellResponse);
				if (sellResponse.messageResponse.state == 0)
				{
					PlayerInfo pi = Game.getGame()._playerInfo;

					foreach (int id in sellResponse.itemDataId)
					{
						pi.RemovePlayerItem(id);
					}
					
					Game.getGame().SendRequestPlayerMoney(true);
				}

				Close();
			}
			break;
		}
	}
	#endregion

	public void Close()
	{
		StartCoroutine(CloseViewDelay(0));
	}
	
	/// <summary>
	/// Plays the scale tween backwards and destroys the popup after 0.3 seconds, which gives the
	/// tween time to run.
	/// </summary>
	IEnumerator CloseViewDelay(int btIndex)
	{
		_tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);
		Destroy(this.gameObject);
	}
}
