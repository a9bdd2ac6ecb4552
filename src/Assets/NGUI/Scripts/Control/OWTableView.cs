/*
 * Builds a clipped, scrollable NGUI list whose cells are supplied by a delegate. Init must run
 * first: it creates the cell list, sizes the panel clip, background sprite and collider to _width
 * by _height, and sets the scroll direction and scroll-bar visibility. UpdateTable then destroys
 * the current cells, resets the prefab pool, asks the delegate for cells by index until it returns
 * null, and triggers a table reposition. GetPrefab and ReturnPrefab give cell builders access to
 * the pool that UpdateTable resets on each rebuild.
 */
using UnityEngine;
using System.Collections.Generic;


public enum OWTableViewDirection
{
	Horizontal,		    /// < Scroll left and right
	Vertical			/// < Scroll up and down
};

public enum ScrollBarShowType
{
    Display = 1,     //总是显示
    Disable = 0,     //关闭
    WhenDragging = 2 //有拖拽移动的时候才显示
}

public class OWTableView : MonoBehaviour
{
	public OWTableViewDirection _direction;		// The direction of the grid (column or row based)
	public float _width;                        // Width of the background panel
	public float _height;                       // Height of the background panel
    /// <summary>
    /// In vertical mode Init copies this into the table's column count; in horizontal mode
    /// UpdateTable uses it to work out the column count from the number of cells.
    /// </summary>
    public int _row = 1;                        // 如果为横向滚动时，行数表示一行的Cell的数量，
	                                            // 默认为1行
	public ScrollBarShowType _scrollBarType = ScrollBarShowType.WhenDragging;//滚动条显示模式
	public UITable _uiTable;
	public Transform _background;				// Background gameobject
	public UIScrollBar _hScrollBar;				// Horizontal scroll bar
	public UIScrollBar _vScrollBar;				// Vertical scroll bar
	public UIPanel _uiPanel;				    // OWGridView/Background/Panel
	public UIScrollView _uiDragPanel;			// OWGridView/Background/DragPanel
	private OWTableViewDelegate _delegate;		// The delegate object where "ConfigCellAtTable" function should be implemented	
	
	public List<OWTableViewCell> _cellList;
	private InstanceCellPool _profabPool = new InstanceCellPool();

	// Use this for initialization
	void Start ()
	{
	}

    //设置Item的位置到列表中最上面或者最下面
    public void Reset(bool isSortingToBottom = false)
    {
        _uiDragPanel.ResetPosition(isSortingToBottom);
    }


	//Initializae OWTableView
	public void Init( OWTableViewDelegate tvDelegate )
	{
		// The list is created before the reference check, so GetCellList, Clear and UpdateTable
		// still have a list when Init returns early.
		_cellList = new List<OWTableViewCell>();
		
		_delegate = tvDelegate;
		
		if ( this._uiTable == null || this._background == null || this._uiPanel == null || this._uiDragPanel == null )
		{
			Debuger.Log("OWTabelView Init fail !");
			return;
		}
		
		//UIPanel offset		
		this._uiPanel.transform.localPosition = new Vector3( 0f, 0f, this._uiPanel.transform.localPosition.z );
		
		//UIPanel clipRange param is different from UIScrollView, this connot be neglected when move panel/aim
		this._uiPanel.clipRange = new Vector4( _width/2f, -_height/2f, _width , _height);
		
		this._uiTable.onReposition = new UITable.OnReposition( this.OnReposition );
		
		UISprite uiBackground = this._background.GetComponent<UISprite>();
		if ( uiBackground != null )
		{
			uiBackground.width = (int)_width;
			uiBackground.height = (int)_height;
		}

		BoxCollider boxCollider = _background.GetComponent<BoxCollider>();
		if (boxCollider != null)
		{
			boxCollider.size = new Vector3(_width, _height, 0);
		}

		
		// Centred at (_width/2, -_height/2), the same centre given to the panel clip, so the
		// view's top-left corner sits at the panel origin.
		_background.localPosition =  new Vector3( _width/2f, -_height/2f ,0);
		
		//UIScrollView init	
		_uiDragPanel.SetDragAmount( 0f, 0f, true );
		
		if ( this._direction == OWTableViewDirection.Horizontal )
		{
			this._uiDragPanel.movement = UIScrollView.Movement.Horizontal;

			if (_scrollBarType != ScrollBarShowType.Disable)
			{
				if (this._hScrollBar != null)
					NGUITools.SetActive(this._hScrollBar.gameObject, true);
				
				if (this._vScrollBar != null)
					NGUITools.SetActive(this._vScrollBar.gameObject, false);
			}
			else
			{
				if (this._hScrollBar != null)
					NGUITools.SetActive(this._hScrollBar.gameObject, false);
				
				if (this._vScrollBar != null)
					NGUITools.SetActive(this._vScrollBar.gameObject, false);
			}
		}
		else if ( this._direction == OWTableViewDirection.Vertical )
		{
			this._uiDragPanel.movement = UIScrollView.Movement.Vertical;

			this._uiTable.columns = this._row;
			if (_scrollBarType != ScrollBarShowType.Disable)
			{
				if (this._hScrollBar != null)
					NGUITools.SetActive(this._hScrollBar.gameObject, false);
				
				if (this._vScrollBar != null)
					NGUITools.SetActive(this._vScrollBar.gameObject, true);
			}
			else
			{
				if (this._hScrollBar != null)
					NGUITools.SetActive(this._hScrollBar.gameObject, false);
				
				if (this._vScrollBar != null)
					NGUITools.SetActive(this._vScrollBar.gameObject, false);
			}
		}
		
		if (_scrollBarType == ScrollBarShowType.Display)
		{
			this._uiDragPanel.showScrollBars = UIScrollView.ShowCondition.Always;
		}
		else if (_scrollBarType == ScrollBarShowType.Disable)
		{
			// Disable is mapped to OnlyIfNeeded; the bar objects themselves were already
			// deactivated in the direction branches above.
			this._uiDragPanel.showScrollBars = UIScrollView.ShowCondition.OnlyIfNeeded;
		}
		else if (_scrollBarType == ScrollBarShowType.WhenDragging)
		{
			this._uiDragPanel.showScrollBars = UIScrollView.ShowCondition.WhenDragging;
		}

		// When all cells fit inside the clip, dragging is switched off.
		this._uiDragPanel.disableDragIfFits = true;	
	}
	
	public List<OWTableViewCell> GetCellList()
	{
		return _cellList;
	}
	
	public void UpdateTable()
	{
		// Without a delegate nothing can build cells, so the existing cells are left as they are.
		if ( _delegate == null )
		{
			Debuger.Log( "TableView delegate has not been set yet!!!!" );
			return;
		}

		// Old cells are hidden and handed to the resource manager for destruction before the list
		// and pool are reset, so each rebuild starts empty.
		foreach (OWTableViewCell item in _cellList)
		{
			GameObject go = item.gameObject;
			NGUITools.SetActive(go, false);
			if (go != null)
			{
				PGResouceManage.Instance.DestroyRes(go, 0f);
			}
		}

		_cellList.Clear();
		_profabPool.Reset();

		int index = 0;
		// The delegate decides the cell count: returning null for an index ends the loop, and
		// returning null at index 0 leaves the table empty.
		while(true)
		{
			OWTableViewCell cell = _delegate.ConfigCellAtTable( this, index++);
			
			if ( cell == null )
			{
                // delegate return null ,means init end
                break;
			}

            // index has already been incremented by the call above, so the cell requested as 0
            // gets Index 1, the next gets 2, and so on.
            cell.Index = index;

			_cellList.Add( cell );
		}

		if ( this._direction == OWTableViewDirection.Horizontal )
		{
            if (_row > 0)
            {
                // Integer ceiling of count / _row. For example, 7 cells with _row 3 gives (7 + 2)
                // / 3 = 3 columns.
                _uiTable.columns = (_cellList.Count + this._row - 1) / this._row;
            }
            else
            {
                _uiTable.columns = 0;
            }
		}

		//更新布局
		_uiTable.repositionNow = true;
        // A UICenterOnChild on the table, if there is one, is recentred immediately after the
        // layout is requested.
        UICenterOnChild centerOnChild = _uiTable.GetComponent<UICenterOnChild>();
        if (centerOnChild != null)
        {
            centerOnChild.Recenter(false);
        }
	}
	
	//Callback everytime the grid resposition
	void OnReposition (  ) 
	{
	}

    /// <summary>
    /// Destroys the cells without asking the delegate for new ones; unlike UpdateTable, it leaves
    /// the prefab pool as it is.
    /// </summary>
    public void Clear()
    {
        if (_cellList != null)
        {
            for (int i = 0; i < _cellList.Count; i++)
            {
                PGResouceManage.Instance.DestroyRes(_cellList[i].gameObject, 0f);
            }

            _cellList.Clear();
        }
    }

	/// <summary>
	/// Cell builders fetch instances here and give them back through ReturnPrefab; UpdateTable
	/// resets this pool on every rebuild.
	/// </summary>
	public GameObject GetPrefab(string prefabPath, GameObject parent)
	{
		return _profabPool.GetPrefab(prefabPath, parent);
	}

	public void ReturnPrefab(GameObject spawn)
	{
		_profabPool.ReturnPrefab(spawn);
	}
}
