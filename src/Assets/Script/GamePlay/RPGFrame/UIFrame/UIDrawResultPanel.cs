/*
 * Shows the outcome of a card draw one square at a time. init must run first: it stores each
 * square's laid-out position as its target, then parks every square, hidden, at the launch point.
 * UpdateView fetches the drop items, shuffles them, hides all three buttons and starts Step, which
 * fills square i from item i and animates it out through UIResultSquare.PlayTo. Each square's
 * OnAniFinished callback then either opens a card-show panel for a general, whose close resumes
 * stepping through CloseCardCallback, or schedules the next Step. Once every item has been
 * stepped, the buttons return and Close and Again accept clicks again.
 */
using UnityEngine;
using System.Collections.Generic;
using ixteTro;

/// 抽卡结果面板
public class UIDrawResultPanel : MonoBehaviour
{
	//三个按钮 关闭\ 确定 \ 再抽
	public GameObject _btnClose;
	public GameObject _btnSure;
	public GameObject _btnAgain;
	
	//再抽的文字描述
	public UILabel _title;
	
	//钱币的类型和数量
	public UISprite _costIcon;
	public UILabel _costLabel;
	
	//抽卡结果的方块
	public List<UIResultSquare> _squareList = new List<UIResultSquare>();
	
	//出生点信息
	public GameObject _launchPoint;
	
	//抽卡结果
	private List<DropItem> _items = new List<DropItem>();
	
	//ICON列表
	public List<Transform> _icons = new List<Transform>();
	
	//委托
	private OnDelegateWithNoArgs _delegateAgain;
	private OnDelegateWithNoArgs _delegateClose;
	
	private int _index;
	
	/// <summary>
	/// False while results are still animating; Close and Again ignore clicks until OnAniFinished
	/// sets it back after the last square.
	/// </summary>
	private bool _aniFinished = true;
	/// <summary>
	/// True while a card-show panel is open, so a general finishing meanwhile does not open a
	/// second one.
	/// </summary>
	private bool _isCardShow = false;

	private bool isGuide = false;

	void Close ()
	{
	
		if (!_aniFinished) {
			return;
		}

		if (_delegateClose != null) {
			_delegateClose();
		}
		
		// Any long-press tip opened from a square is removed before the panel goes away.
		UILongPressTip.DestroyInstance();

		GameObject.Destroy(this.gameObject);
	}
	
	void Again ()
	{
		if (!_aniFinished) {
			return;
		}

		// The panel stays open here; in UITavernPanel the again delegate sends a new draw, and
		// that reply calls UpdateView on this same panel.
		if (_delegateAgain != null) {
			_delegateAgain();
		}
		UILongPressTip.DestroyInstance();
	}

	void Start () {
		// Buttons are bound by method name, so Close and Again must keep these names; the close
		// and sure buttons both close the panel.
		WSUITools.GetOrAddUIEventTrigger(_btnClose, this, "Close");
		WSUITools.GetOrAddUIEventTrigger(_btnSure, this, "Close");
		WSUITools.GetOrAddUIEventTrigger(_btnAgain, this, "Again");
	}
	
	//give title and cost
	public void init(WSPubDrawInfo info, 
	                 OnDelegateWithNoArgs againDel = null, 
	                 OnDelegateWithNoArgs closeDel = null, bool guide = false)
	{
		_delegateAgain = againDel;
		_delegateClose = closeDel;

		_title.text = info._name;
		PlayerInfo player = Game.getGame()._playerInfo;
		PubInfo pubInfo = player.GetPubInfo(info._id);
		// The label shows the discounted price from the player's pub info for this draw id, not
		// the prototype's own cost.
		_costLabel.text = pubInfo.discountPrice.ToString();
		if (info._drawType == DrawType.Money) {
			_costIcon.spriteName = "sp_money";
		} else {
			_costIcon.spriteName = "sp_diamond";
		}

		//新手卡抽卡的特殊处理
		isGuide = guide;
		// In guide mode the sure button is moved to x = 0, since the again button stays hidden.
		if (guide) {
			Vector3 pos = _btnSure.transform.localPosition;
			pos.x = 0;
			_btnSure.transform.localPosition = pos;
		}

		//记录方块的初始化位置
		foreach (UIResultSquare item in _squareList) {
			// This must run while squares still sit at their layout positions; running init again
			// after they are parked would record the launch point as every target.
			item.targetPoint = item.transform.localPosition;
			item.transform.localPosition = _launchPoint.transform.localPosition;
			//方块不可见
			NGUITools.SetActive(item.gameObject, false);
		}
	}
	
	public void UpdateView(DropResult dropResult) 
	{
		//initialize variables
		_items = Game.getGame().GetDropList(dropResult, true, true, true, false);
		// With no items the buttons stay as they were and nothing animates.
		if (_items.Count < 1) { return; }
		_aniFinished = false;
		_btnAgain.SetActive(false);
		_btnSure.SetActive(false);
		_btnClose.SetActive(false);

		//根据排序，重置方块的位置信息
		foreach (var item in _squareList) {
			item.transform.localPosition = _launchPoint.transform.localPosition;
			NGUITools.SetActive(item.gameObject, false);
		}

		//将列表中的各项按照随机的方式进行排序
		int size = _items.Count;
		// Each pass moves a randomly chosen item to the front; for example, [A,B,C] with j=2
		// becomes [C,A,B].
		for (int i = 0; i < size; i++) {
			int j = UnityEngine.Random.Range(0, size);
			DropItem tmp = _items[j];
			_items.Remove(tmp);
			_items.Insert(0, tmp);
		}
	
		//delay to play
		_index = 0;
		// A zero-delay Invoke runs Step on a later update rather than inside this call.
		Invoke("Step", 0);
	}

	private void Step() {
		if (_index >= _items.Count) { return; }
		//get item ui and life begin position
		DropItem item = _items[_index];
		// Square i always shows item i; OnAniFinished and OnPressedBegin depend on this to map a
		// square back to its item by list index.
		UIResultSquare square = _squareList[_index];
		NGUITools.SetActive(square.gameObject, true);

		//单个的时候容错
		if (_items.Count == 1) {
			// A lone result flies to the parent's local origin instead of its own slot.
			square.targetPoint = Vector3.zero;
		}
		
		//update icon background
		square._background.atlas = item._atlas;
		square._icon.atlas = item._atlas;
		square._frame.atlas = item._atlas;
		square._background.spriteName = item.background;
		square._icon.spriteName = item.icon;
		square._frame.spriteName = item.frame;

		if (item._baseItem != null) {
			//for dropItem, update label
			square._label.text = item._baseItem._name;
			if (item.count > 0) {
				square._label2.text = item.count.ToString();
			} else {
				square._label2.text = string.Empty;
			}
			//清空
			Global.SetStar(square._star, 0);

			//update icon frame
			if (item._baseItem._order >= 4) {
				// Items with order 4 or more show _sprite and lower orders hide it, so a reused
				// square never keeps an earlier state.
				square._sprite.gameObject.SetActive(true);
			} else {
				square._sprite.gameObject.SetActive(false);
			}
		}
		
		//for portray, update label
		if (item._generalInfo != null) {
			// This block runs after the item block, so when both parts are set, the general's
			// name, star and _sprite state win.
			square._label.text = Global.GetPrefixByRankLevel(item._generalInfo._rankLevel) + item._generalInfo.Name;
			square._label2.text = string.Empty;
			//update star
			Global.SetStar(square._star, item._generalInfo._star);

			// Uses the same threshold as items, applied to the general's rank level cast to int.
			if ((int)item._generalInfo._rankLevel >= 4) {
				square._sprite.gameObject.SetActive(true);
			} else {
				square._sprite.gameObject.SetActive(false);
			}
		}
		
		//move step
		square.PlayTo(_launchPoint.transform.localPosition, square.targetPoint, 
	                  Vector3.zero, new Vector3(0, 0, 360), Vector3.zero, Vector3.one, 0.2f, 
		              OnAniFinished);
		
		// The square flies from the launch point while rotating 0 to 360 on z and scaling 0 to 1
		// over 0.2 s. The index advances as soon as the animation starts, so a callback that sees
		// _index equal to the item count knows the last square was launched.
		_index++;
	}

	public void OnAniFinished(GameObject sender) {
		//try to show card, else play next
		UIResultSquare sqr = sender.GetComponent<UIResultSquare>();
		// The sender's position in _squareList is also its item's index, matching the order Step
		// used.
		DropItem item = _items[_squareList.IndexOf(sqr)];
		if (item._generalInfo != null) {
			// If a card panel is already open, this call returns before the completion check
			// below.
			if (_isCardShow) {
				return;
			}
			
			UILongPressTip.DestroyInstance();

			// The card-show panel's close callback resumes stepping, so the next square waits
			// until this general has been viewed.
			GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes(
				"/package_UI/public/UICardShowPanel", ".prefab", 
				typeof(GameObject), false);
			
			GameObject panel = UIRootManage.AddChild( UIRootManage.Instance._anchorCenter.gameObject, go );
			
			UICardShowPanel card = panel.GetComponent<UICardShowPanel>();
			card.init(item._generalInfo, CloseCardCallback);
			
			_isCardShow = true;
		} else {
			// Non-general items chain to the next square after 0.1 s.
			Invoke("Step", 0.1f);
		}
		
		// After the last square, the buttons reappear and Close and Again are unlocked.
		if (_index >= _items.Count) {
			_aniFinished = true;
			_btnSure.SetActive(true);
			_btnClose.SetActive(true);

			//新手卡没有再抽按钮
			if (!isGuide) {
				_btnAgain.SetActive(true);
			}
		}
	}
	
	private void CloseCardCallback() {
		_isCardShow = false;
		Invoke("Step", 0.1f);
	}
	
	/// <summary>
	/// A long press on a square shows the general's base info in preference to the item.
	/// </summary>
	private void OnPressedBegin(GameObject sender)
	{		
		UIResultSquare sqr = sender.GetComponent<UIResultSquare>();
		DropItem item = _items[_squareList.IndexOf(sqr)];
		if (item._generalInfo != null) {
			UILongPressTip.Show(item._generalInfo._baseGeneralInfo, sender);
		} else if (item._baseItem != null) {
			UILongPressTip.Show(item._baseItem, sender);
		}
	}

	private void OnPressedEnd()
	{
		UILongPressTip.DestroyInstance();
	}
}
