/*
 * Builds a vertical list by asking a delegate for the row count, each row's height and each row's
 * cell prefab, then adding one copy of each prefab under the scroll view's panel. Init must run
 * first, because it stores the delegate and the panel that UpdateScrollView reads.
 */
using UnityEngine;

public class SSScrollView : MonoBehaviour {
	
	public UIScrollView _scrollView;
	private UIPanel _scrollViewPanel;
	private SSScrollViewDataDelegate _delegate;
	
	void Start () {
		
	}
	
	public void Init(SSScrollViewDataDelegate del)
	{
		this._delegate = del;
		// The panel is taken from the same object as _scrollView, and its view size sets where the
		// first row starts.
		this._scrollViewPanel = _scrollView.GetComponent<UIPanel>();
	}
	
	public void UpdateScrollView()
	{
		if(this._delegate == null)
		{
			Debuger.Log(this.gameObject.name + " delelgate = null");
			return;
		}
		
		Vector2 panelSize = this._scrollViewPanel.GetViewSize();		// panel
		
		// Rows start at the panel's top edge, which is half the view height above the panel
		// centre, and go downward. Example: a 400-high view with 100-high rows puts row 0 at 150
		// and row 1 at 50.
		float viewHeight = panelSize.y / 2;		
		int rows = this._delegate.NumberOfRows();
		for (int i = 0; i < rows; i++) 
		{
			float rowHeight = _delegate.HeightForRowAtIndex(i);
			// Row 0 moves down only half its height so that its centre sits just inside the top
			// edge; each later row moves down by its own full height.
			if(i == 0)
			{
				viewHeight -= rowHeight / 2;
			}
			else
			{
				viewHeight -= rowHeight;
			}
			Vector3 rowPos = new Vector3(0,viewHeight,0);			
			GameObject cellGo = _delegate.CellForRowAtIndex(i);
			// Every call adds new child objects and leaves any cells from earlier calls in place.
			GameObject cell = NGUITools.AddChild(_scrollViewPanel.gameObject,cellGo);
			cell.transform.localPosition = rowPos;
        }
	}
}
