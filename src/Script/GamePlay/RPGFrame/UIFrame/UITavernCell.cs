/*
 * A tavern card that reports its cell index to a callback when clicked and shows a draw cost;
 * isTextureShow lets the panel's guide wait until the card texture has loaded.
 */
using UnityEngine;
using ixteTro;

public class UITavernCell : MonoBehaviour {
	
	public UILabel _moneyLabel;
	public UILabel _countLabel;
	public UITexture _texture;
	
	private OnDelegateWithInt _delegate;
	private int _cellIndex;
	
	void Start () {
	
	}
	
	public void init(DrawType dt, int cellIndex, OnDelegateWithInt del) {
		_delegate = del;
		_cellIndex = cellIndex;
		WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "Click");
		
		WSPubDrawContainer drawContainer = Game.getGame()._wsPubDrawContainer;
		WSPubDrawInfo info = drawContainer.GetPrototypeByDrawType(DrawType.Holy, 1);
		// The label is filled from the level-1 Holy prototype's cost; the panel's UpdateTime later
		// overwrites it for the Money and Diamond cells.
		_moneyLabel.text = info._costNum.ToString();
	}
	
	private void Click() {
		if (_delegate != null) {
			_delegate(_cellIndex);
		}
	}

	//点击之后伙伴没有出来，屏蔽无响应是因为图片资源缺失
	public bool isTextureShow() {
		if (_texture.mainTexture == null) {
			return false;
		}
		return true;
	}
}
