/*
 * Runs the team-editing panel: a table of the player's generals, filtered by army type, beside
 * head slots with one slot per battle position. Init picks the all-types filter, draws the slots,
 * wires the clicks and snapshots the team. The table is filled and tracked for scrolling only
 * after the opening tween reaches near-full scale. Toggling a general calls UpdateCallback, which
 * redraws the slots and the guide. Closing needs at least one general on the team; it restores
 * earlier slot positions, then tweens the panel out and destroys it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;

public class UIArmySelect : MonoBehaviour, OWTableViewDelegate
{	
	public OWTableView _table;
	public UISprite _btnClose;
	public GameObject _buttonAll;
	public List<UISquareItem> _iconList = new List<UISquareItem>();
	private GameObject _lastButton;
	private List<GeneralInfo>_glist = new List<GeneralInfo>();
	private OnDelegateWithNoArgs _closeDel;
	public TweenScale _tweenScale;
	
	/// <summary>
	/// Size of the first configured row, set in ConfigCellAtTable and used by UpdateCell for every
	/// row; it is zero until then.
	/// </summary>
	private Vector2 _cellSize = Vector2.zero;

	 /// <summary>
	 /// Position of each team general keyed by general id, captured at Init and read by
	 /// CompareLastTeam on close.
	 /// </summary>
	 private Dictionary<long, GeneralPosition> _lastTeam = new Dictionary<long, GeneralPosition>();
	
	public void Init(OnDelegateWithNoArgs closeDel){
		_closeDel = closeDel;
		
		All(_buttonAll);
		
		UpdateHead(GeneralPosition.POSITION_1);
		UpdateHead(GeneralPosition.POSITION_2);
		UpdateHead(GeneralPosition.POSITION_3);
		UpdateHead(GeneralPosition.POSITION_4);
		UpdateHead(GeneralPosition.POSITION_5);
		
		_table.Init(this);
		
		foreach(UISquareItem item in _iconList){
			WSUITools.GetOrAddUIButtonMessage(item.gameObject,gameObject,"OnHeadClick");
		}
		
		WSUITools.GetOrAddUIButtonMessage(_btnClose.gameObject,gameObject,"Close");

		SaveLastTeam();
	}	
	
	
	/// <summary>
	/// After one frame, so freshly rebuilt rows exist, points the active guide at a row by list
	/// index. For the first guide it is row 1 if position 2 is empty, else row 2 if position 3 is
	/// empty, else the close button; the other guide uses row 3 for position 4.
	/// </summary>
	IEnumerator setGuideUI()
	{
		yield return null;
		PlayerInfo py = Game.getGame()._playerInfo;
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		if (guideManage.CheckCurGuide(WSGuideType.ARMY_EDIT))
		{
			GeneralInfo gInfo = Game.getGame()._playerInfo.GetGeneralWithPos(GeneralPosition.POSITION_2);
			if (gInfo == null)
			{
				if (_table._cellList.Count > 1)
				{
					UIArmySelectEmpty cell = _table._cellList[1].gameObject.GetComponent<UIArmySelectEmpty>();
					if (cell != null)
					{
						UIGuideNewManage.Show(string.Empty, cell.gameObject, null, true);
					}
				}
			}
			else
			{
				gInfo = Game.getGame()._playerInfo.GetGeneralWithPos(GeneralPosition.POSITION_3);
				if (gInfo == null)
				{
					if (_table._cellList.Count > 2)
					{
						UIArmySelectEmpty cell = _table._cellList[2].gameObject.GetComponent<UIArmySelectEmpty>();
						if (cell != null)
						{
							UIGuideNewManage.Show(string.Empty, cell.gameObject, null, true);
						}
					}
				}
				else
				{
					UIGuideNewManage.Show(string.Empty, _btnClose.gameObject, null, true);
				}
			}
		}
		else if (guideManage.CheckCurGuide(WSGuideType.GENERAL_4))
		{
			GeneralInfo gInfo = Game.getGame()._playerInfo.GetGeneralWithPos(GeneralPosition.POSITION_4);
			if (gInfo == null)
			{
				if (_table._cellList.Count > 3)
				{
					UIArmySelectEmpty cell = _table._cellList[3].gameObject.GetComponent<UIArmySelectEmpty>();
					if (cell != null)
					{
						UIGuideNewManage.Show(string.Empty, cell.gameObject, null, true);
					}
				}
			}
			else
			{
				UIGuideNewManage.Show(string.Empty, _btnClose.gameObject, null, true);
			}
		}
	}	
	
	public void UpdateHead(GeneralPosition pos)
	{
		// Slot index is the position value minus one, which OnHeadClick reverses; positions
		// outside the slot list are ignored.
		int al = (int)pos;
		al = al-1;
		if (al < _iconList.Count && al >= 0)
			{

				GeneralInfo gen = Game.getGame()._playerInfo.GetGeneralWithPos(pos);
				if (gen!=null)
					{
						_iconList[al]._icon.spriteName = gen._baseGeneralInfo._icon;
						_iconList[al]._frame.spriteName = Global.GetIconFrame(gen._rankLevel);
						_iconList[al]._background.spriteName = Global.GetIconBackground(gen._rankLevel);
						Global.SetStar(_iconList[al]._sign, gen._star, 0.0f);
					}
				else
				{
					// An open empty position shows a gray slot; a locked one hides its slot, and
					// nothing in this class shows it again.
					if (Game.getGame()._playerInfo.IsGeneralPositionOpen(pos))
					{
						_iconList[al]._icon.spriteName = string.Empty;
						_iconList[al]._background.spriteName = "sp_frame_gray";
						_iconList[al]._frame.spriteName = "sp_border_gray";
						Global.SetStar(_iconList[al]._sign, 0, 0.0f);
					}
					else
					{
						_iconList[al].gameObject.SetActive(false);
					}
				}
			}
	}
	public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
	{
		if (index >= _glist.Count)
		{
			return null;
		}
		GeneralInfo gi = _glist[index];
		
		// Rows start as light placeholders holding the general id and UpdateCallback; UpdateCell
		// adds the detailed item later.
		GameObject cellPrefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Army_Select_Empty",".prefab",typeof(GameObject));
		
		UIArmySelectEmpty  cell = UIRootManage.AddChild(_table._uiTable.gameObject,cellPrefab).GetComponent<UIArmySelectEmpty>();
		cell.Init(gi._gID,UpdateCallback);
		if (index == 0)
		{
			_cellSize = NGUIMath.CalculateRelativeWidgetBounds(table._uiPanel.cachedTransform, cell.gameObject.transform).size;
		}

        return cell;
    }
	
	public void UpdateCallback()
	{
		UpdateHead(GeneralPosition.POSITION_1);
		UpdateHead(GeneralPosition.POSITION_2);
		UpdateHead(GeneralPosition.POSITION_3);
		UpdateHead(GeneralPosition.POSITION_4);
		UpdateHead(GeneralPosition.POSITION_5);
		StartCoroutine(setGuideUI());
	}
	
	

	private void Show(GameObject sender, ArmyType at)
	{
		if (sender == _lastButton)
		{
			return;
		}
		
		// Highlights the new filter button and clears the old one; _lastButton is null only before
		// the call made from Init.
		UIButtonSelect buttonSelect = sender.GetComponent<UIButtonSelect>();
		buttonSelect.Select = true;
		
		if (_lastButton != null)
		{
			buttonSelect = _lastButton.GetComponent<UIButtonSelect>();
			buttonSelect.Select = false;
		}
		
		_lastButton = sender;
		
		PlayerInfo py = Game.getGame()._playerInfo;
		_glist = py.GetOrderlyGeneralsList(at,false,true);
		_table.UpdateTable();
	}
	
	private void All(GameObject sender)
	{
		Show(sender, ArmyType.ARMY_TYPE_ALL);
	}
	
	private void Qiang(GameObject sender)
	{
		Show(sender, ArmyType.ARMY_TYPE_QIANG);
	}
	
	private void Qi(GameObject sender)
	{
		Show(sender, ArmyType.ARMY_TYPE_QI);
	}
	
	private void Gong(GameObject sender)
	{
		Show(sender, ArmyType.ARMY_TYPE_GONG);
	}
	
	private void UpdateCell()
	{
		foreach (OWTableViewCell cell in _table._cellList)
		{
			GameObject obj = cell.gameObject;
			
			UIArmySelectEmpty empty = obj.GetComponent<UIArmySelectEmpty>();
			if (empty == null)
			{
				continue;
			}
			
			// Tests a panel-space rect that starts half a row below and left of the row's pivot
			// and reaches 100 units further right and up. A 200×120 row at (0, 300) gives x
			// −100…200 and y 240…460. Rows inside get their item built; the others lose it.
			Vector3 p = _table._uiPanel.cachedTransform.InverseTransformPoint(empty.gameObject.transform.position);
			Rect rect = new Rect(p.x - _cellSize.x * 0.5f, p.y - _cellSize.y * 0.5f, _cellSize.x + 100f, _cellSize.y + 100f);
			if (_table._uiPanel.CalculateConstrain(rect))
			{
				empty.ShowChild(true);
			}
			else
			{
				empty.ShowChild(false);
			}
		}
	}

	#region 点击头像

	private void OnHeadClick(GameObject obj)
	{
		foreach (UISquareItem square in _iconList)
		{
			if (square.gameObject == obj)
			{
				square._icon.spriteName = string.Empty;
				square._background.spriteName = "sp_frame_gray";
				square._frame.spriteName = "sp_border_gray";
				Global.SetStar(square._sign, 0, 0.0f);
				GeneralPosition pos = (GeneralPosition)(_iconList.IndexOf(square)+1);
				HandleClick(pos);
				break;
			}
		}
	}

	private void HandleClick(GeneralPosition pos)
	{
		GeneralInfo gi = Game.getGame()._playerInfo.GetGeneralWithPos(pos);

		if (gi != null)
		{
			// Frees the general directly and rebuilds the table so the rows reflect the change.
			gi.State = OfficerState.IDLE;
			gi._position = GeneralPosition.IDLE;

			_table.UpdateTable();
		}
	}

	#endregion

	private void Close()
	{
		PlayerInfo py = Game.getGame()._playerInfo;
		PGGuideManage guideManage = py._guideManage;
		if (guideManage.CheckCurGuide(WSGuideType.ARMY_EDIT))
		{
			UIGuideNewManage.ResetParent(_btnClose.gameObject);
		}
		else if (guideManage.CheckCurGuide(WSGuideType.GENERAL_4))
		{
			UIGuideNewManage.ResetParent(_btnClose.gameObject);
		}

		// An empty team is refused and the panel stays open. Otherwise positions are restored
		// first, and a due arena reminder must be confirmed before StartCloseView runs.
		if (Game.getGame()._playerInfo.CurBattleGeneralList().Count > 0)
		{
			CompareLastTeam();
			if(py._arenaInfo.IsDefenseUpdateTip())
			{
				WSMessageBox.DoModal(StartCloseView, 0, Language.Get("提示"), Language.Get("您的阵型已发生重大变化，记得调整竞技场防守阵型哦"),Language.Get("确定"),null,true);
			}
			else
			{
				StartCloseView(0,0);
			}
		}
		else
		{
			WSMessageDlg.DoModal(Language.Get("至少要上阵一个武将"), true);
		}
	}
	
	/// <summary>
	/// Matches the message-box callback signature; both arguments are ignored.
	/// </summary>
	private void StartCloseView(int userData,int btnIndex)
	{
		Game.getGame()._playerInfo._arenaInfo.AddDefenseChangeTip();
		StartCoroutine(CloseViewDelay(0));
	}
	
	
	IEnumerator CloseViewDelay(int btIndex)
	{
		// Tweens the panel down for 0.3 s before notifying the owner and destroying the panel,
		// which also ends the repeating UpdateCell invoke.
		_tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);
		if (_closeDel!=null)
		{
			_closeDel();
		}
		
		_table.Clear();
		PGResouceManage.Instance.DestroyRes(gameObject);
	}
	
	
	public void OnScaleAniFinished(Transform target)
	{
		if (target == null)
		{
			return ;
		}
		
		// Called for both the open and the close tween; only a scale above 0.8, reached on
		// opening, fills the table.
		if (target.localScale.x > 0.8f)
		{
            StartCoroutine(InitTable());
		}
	}

    IEnumerator InitTable()
    {
        _table.UpdateTable();

        // One frame lets the rebuilt rows take their positions before the first visibility pass;
        // after that the pass repeats every 0.1 s.
        yield return null;

        UpdateCell();
        
        InvokeRepeating("UpdateCell",0.1f,0.1f);
        
        StartCoroutine(setGuideUI());
    }

	#region 记录上阵位置


	/// <summary>
	/// Dictionary.Add throws if one general id appears twice in the battle list.
	/// </summary>
	private void SaveLastTeam()
	{
		_lastTeam.Clear();
		List<GeneralInfo> list = Game.getGame()._playerInfo.CurBattleGeneralList();

		foreach (GeneralInfo item in list)
		{
			_lastTeam.Add(item._gID, item._position);
		}
	}

	/// <summary>
	/// Returns each general still on the team to the position saved at Init, swapping with whoever
	/// holds it. E.g. saved A at 1 and B at 2, now A at 2 and B at 1: A finds B at 1 and they swap,
	/// then B finds itself at 2 and nothing changes. If nobody holds the saved position, the
	/// general just moves back.
	/// </summary>
	private void CompareLastTeam()
	{
		List<GeneralInfo> list = Game.getGame()._playerInfo.CurBattleGeneralList();

		for (int i = 0; i < list.Count; i++)
		{
			GeneralInfo original = list[i];
			GeneralPosition prePosition = GeneralPosition.IDLE;

			if (_lastTeam.ContainsKey(original._gID) && _lastTeam.TryGetValue(original._gID, out prePosition))
			{
				GeneralInfo changed = FindGeneral(list, prePosition);

				if (changed == null)
				{
					original._position = prePosition;
				}
				else
				{
					GeneralPosition cur = original._position;
					original._position = changed._position;
					changed._position = cur;
				}
			}
		}
	}

	private GeneralInfo FindGeneral(List<GeneralInfo> list, GeneralPosition pos)
	{
		foreach (GeneralInfo item in list)
		{
			if (item._position == pos)
			{
				return item;
			}
		}

		return null;
	}

	#endregion

}
