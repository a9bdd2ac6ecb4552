/*
 * Shows a list of drop results as table rows that appear one at a time, scrolling the table upward
 * as rows overflow its height. init stores the drops and the double-reward flag. When the opening
 * scale tween reports a near-full scale, OnScaleAniFinished builds the table and starts the Step
 * loop. Each Step reveals the next row, then either scrolls in LateUpdate or waits, and MoveEnd
 * then shows a card panel for a general or calls Step again. After the last row, dragging and the
 * close button come back, and Close is ignored until then.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ixteTro;

public class UITrophyScript : MonoBehaviour, OWTableViewDelegate {
	
	public GameObject _btnClose;
	
	
	public OWTableView _tableView;
	/// <summary>
	/// Copy of the drops passed to init; its indexes match the cell indexes in the table's cell
	/// list.
	/// </summary>
	List<DropResult> _infoList = new List<DropResult>(); 
	
	/// <summary>
	/// Index of the row being revealed; set to -1 before the first Step.
	/// </summary>
	int _slideIndex = 0;
	/// <summary>
	/// Running height of the revealed rows, compared with the table height to choose the scroll
	/// target.
	/// </summary>
	float _totalHeight = 0f;
	bool _moving = false;
	Vector3 _targetPoint = Vector3.zero;
	
	bool _isBox = false;
	bool _isDouble = false;
	/// <summary>
	/// True from the start of the reveal until the last row is shown, and Close is refused while it
	/// is set.
	/// </summary>
	bool _animation = false;
	
	public TweenScale _tweenScale;
	
	// Use this for initialization
	void Start () {
	}
	
	public void init(List<DropResult> drops, bool isBox = false, StageType st=StageType.noneStage) {
		_isBox = isBox;
		// Only these five stage types query a double flag; any other type leaves _isDouble as it
		// was, which is false on a fresh instance.
		if(st == StageType.commonStage) {
			_isDouble = Game.getGame().IsDoubleCommonStage();
		} else if(st == StageType.eliteStage) {
			_isDouble = Game.getGame().IsDoubleEliteStage();
		} else if(st == StageType.heroStage) {
			_isDouble = Game.getGame().IsDoubleHeroStageStage();
		} else if(st == StageType.destroyStage) {
			_isDouble = Game.getGame().IsDoubleTacticsInstance();
		} else if(st == StageType.provingStage) {
			_isDouble = Game.getGame().IsDoubleProvingStage();
		}
		WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
		// The close button stays hidden while there are rows to reveal; with no drops no reveal
		// runs, so it is shown at once.
		if(drops.Count > 0) {
			NGUITools.SetActive(_btnClose, false);
		} else {
			NGUITools.SetActive(_btnClose, true);
		}
		_infoList.Clear();
		// GetRange copies the elements into a new list, so later changes to the caller's list do
		// not reach _infoList.
		_infoList.AddRange (drops.GetRange(0, drops.Count));
	}
	
	void Close() {
		// Refusing to close mid-reveal keeps _infoList intact for MoveEnd, which indexes it by
		// _slideIndex.
		if(_animation) {
			return;
		}
		_infoList.Clear();
		StartCoroutine(CloseViewDelay(0));
	}
	
	IEnumerator CloseViewDelay(int btIndex) {
		// Plays the scale tween backward, waits 0.3 s for it to finish, then destroys the panel.
		_tweenScale.Play(false);
		yield return new WaitForSeconds (0.3f);
		PGResouceManage.Instance.DestroyRes (gameObject, 0f);
	}
	
	public void OnScaleAniFinished(Transform target) {
		if(target == null) {
			return;
		}
		// The scale test tells the end of the opening tween (scale near 1) from the closing one,
		// so the table is built only once the panel has opened.
		if(target.transform.localScale.x > 0.8f && _infoList.Count > 0) {
			_tableView.Init(this);
			_tableView.UpdateTable();
			_tableView._uiDragPanel.enabled = false;
			_animation = true;
			// Starts at -1 so that the first Step moves to row 0.
			_slideIndex = -1;
			Step();
		}
	}
	
	void Step() {
		_slideIndex++;
		// Past the last row the reveal is over: long-press tips are cleared, and dragging,
		// per-cell drag scrolling and the close button are restored.
		if(_slideIndex > _infoList.Count - 1) {
			_animation = false;
			UILongPressTip.DestroyInstance();
			NGUITools.SetActive(_btnClose, true);
			_tableView._uiDragPanel.enabled = true;
			foreach (OWTableViewCell cell in _tableView._cellList) {
				UITrophyCellScript scp = (UITrophyCellScript)cell;
				scp.SetDragScrollView(true);
			}
		} else {
			UITrophyCellScript scp = (UITrophyCellScript)_tableView._cellList[_slideIndex];
			scp.SetDisplay(true);
			Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds (scp.transform);
			Vector3 scale = scp.transform.localScale;
			bounds.min = Vector3.Scale (bounds.min, scale);
			bounds.max = Vector3.Scale (bounds.max, scale);
			// The scaled bounds give the row's height (max.y minus min.y), plus padding above and
			// below. With rows 100 tall and padding.y 5, each row adds 110; with _height 300, the
			// third row brings the total to 330, so the target is y 30.
			_totalHeight += Mathf.Abs(bounds.max.y - bounds.center.y) + Mathf.Abs(bounds.min.y - bounds.center.y) + _tableView._uiTable.padding.y * 2;
			_targetPoint = Vector3.zero;
			if (_totalHeight >= _tableView._height) {
				_targetPoint = new Vector3 (0, _totalHeight - _tableView._height, 0);
			}
			MoveStart (_targetPoint);
		}
	}
	
	void MoveStart(Vector3 target) {
		// A positive target means the content must scroll, and LateUpdate calls MoveEnd when it
		// arrives; otherwise MoveEnd runs after a pause that is shorter for a single drop.
		if(target.y > 0f) {
			_moving = true;
		} else {
			_moving = false;
			if(_infoList.Count < 2) {
				StartCoroutine(MoveEnd(0.1f));
			} else {
				StartCoroutine(MoveEnd(0.5f));
			}
		}
	}
	
	void LateUpdate() {
		if (_moving) {
			// Moves the panel up at 500 units per second and clamps it to the target on the frame
			// it would pass it.
			if (_tableView._uiPanel.transform.localPosition.y < _targetPoint.y) {
				float dist = Time.deltaTime * 500;
				Vector3 pos = _tableView._uiPanel.transform.localPosition;
				pos.y += dist;
				bool moveEnd = false;
				if (pos.y > _targetPoint.y) {
					_moving = false;
					pos.y = _targetPoint.y;
					moveEnd = true;
				}
				_tableView._uiPanel.transform.localPosition = pos;
				Vector2 offset = _tableView._uiPanel.clipOffset;
				// Setting the clip offset to the negative of the position keeps the visible window
				// fixed while the content moves, as in a drag scroll.
				offset.y = - _tableView._uiPanel.transform.localPosition.y;
				_tableView._uiPanel.clipOffset = offset;
				if (moveEnd) {
					StartCoroutine(MoveEnd(0.2f));
				}
			}
		}
	}
	
	IEnumerator MoveEnd(float time) {
		yield return new WaitForSeconds (time);
		// A drop with officers pauses the sequence on a card panel for the first drop item that
		// has general info, and CloseCardShowCallback resumes it with Step.
		DropResult dr = _infoList[_slideIndex];
		if (dr.officerInfos.Count > 0) {
			List<DropItem> dropList = Game.getGame().GetDropList(dr,false,false,false,true);
			
			foreach(DropItem di in dropList){
				if(di._generalInfo != null){
					GameObject layoutPrefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UICardShowPanel",".prefab",typeof(GameObject), false);
					GameObject layout = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, layoutPrefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
					UICardShowPanel card = layout.GetComponent<UICardShowPanel>();
					card.init(di._generalInfo,CloseCardShowCallback);
					break;
				}
			}
		} else {
			Step();
		}
	}

	void CloseCardShowCallback(){
		if(Game.getGame()._rpgDelegate != null){ 
			Game.getGame()._rpgDelegate._playerDataScript.Appear(UserMoneyType.HERO_EXP);
		}
		Step();
	}
	
	public OWTableViewCell ConfigCellAtTable(OWTableView table, int index) {
		// Indexes past the drop list give no cell; each new cell starts hidden until Step reveals
		// it.
		if (index < _infoList.Count) {
			GameObject cellPrefab = (GameObject)PGResouceManage.Instance.
				InstantiateRes("/package_UI/public/UITrophyCell",".prefab",typeof(GameObject), false);
			GameObject celldef = UIRootManage.AddChild(_tableView._uiTable.gameObject, cellPrefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UITrophyCellScript cell = celldef.GetComponent<UITrophyCellScript>();
			cell.UpdateInfo(_infoList[index],index,_isBox,_isDouble);
			cell.SetDisplay(false);
			return cell;
		}
		return null;
	}
}
