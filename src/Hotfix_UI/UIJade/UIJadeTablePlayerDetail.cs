/*
 * Turns one seat's occupant and state into its icon, name, main button label and leave button
 * visibility. The panel's `HandleBtn` and `HandleLeave` decide what those buttons do for the same
 * state. The occupant fields and the state are set independently, so the state alone drives which
 * buttons appear.
 */
using UnityEngine;
using ixteTro;

public class UIJadeTablePlayerDetail : MonoBehaviour
{
	public UISprite _icon;
	public UILabel  _name;
	public GameObject _btn;
	public UILabel  _labelBtn;
	public GameObject _btnLeave;
	
	public void RefreshUI(JadeTablePlayerInfo info,PGJadeTableInfo.PGJadeTablePlayerState state)
	{
		if(info == null)
		{
			_icon.spriteName = string.Empty;
			_name.text = string.Empty;
		}
		else
		{
			_icon.spriteName = Game.getGame().GetIconNameWithIconId(info.icon);
			_name.text = info.name;
		}
		
		// A state with no case here, such as `Error`, leaves the buttons and label as the previous
		// refresh set them.
		switch(state)
		{
			case PGJadeTableInfo.PGJadeTablePlayerState.Empty://空座位，可坐下
			{
				_btn.SetActive(true);
				_labelBtn.text = Language.Get("坐下");
				_btnLeave.SetActive(false);
				break;	
			}
			case PGJadeTableInfo.PGJadeTablePlayerState.Self_Sit_Not_Ready://自己未准备，可以准备、离开
			{
				_btn.SetActive(true);
				_labelBtn.text = Language.Get("准备");
				// The leave button appears only in the two seated-self states, the same two states
				// `HandleLeave` handles.
				_btnLeave.SetActive(true);
				break;
			}
			case PGJadeTableInfo.PGJadeTablePlayerState.Self_Sit_Ready://自己已准备，可取消准备
			{
				_btn.SetActive(true);
				_labelBtn.text = Language.Get("取消准备");
				_btnLeave.SetActive(true);
				break;
			}
			case PGJadeTableInfo.PGJadeTablePlayerState.Self_Compose://玩家合成中，可打开合成面板
			{
				//剔除掉合成中打开合成界面的功能
				_btn.SetActive(false);
				_labelBtn.text = string.Empty;
				_btnLeave.SetActive(false);
				break;
			}
			case PGJadeTableInfo.PGJadeTablePlayerState.My_Table_Other_Sit_Not_Ready://同桌玩家未准备，可点击抢座
			{
				_btn.SetActive(true);
				// The button shows the rob label, but `HandleBtn` answers this state only with an
				// "already have a seat" message.
				_labelBtn.text = Language.Get("抢座");
				_btnLeave.SetActive(false);
				break;
			}
			case PGJadeTableInfo.PGJadeTablePlayerState.My_Table_Other_Sit_Ready://同桌玩家已准备，不可抢座
			{
				_btn.SetActive(false);//剔除为开服功能，玩家已准备按钮不显示
				_labelBtn.text = string.Empty;
				_btnLeave.SetActive(false);
				break;
			}
			case PGJadeTableInfo.PGJadeTablePlayerState.My_Table_Other_Compose://同桌玩家在合成中，不可抢座
			{
				_btn.SetActive(false);
				_labelBtn.text = string.Empty;
				_btnLeave.SetActive(false);
				break;
			}
			case PGJadeTableInfo.PGJadeTablePlayerState.Other_Table_Other_Sit_Not_Ready://其他桌玩家未准备，可点击抢座
			{
				_btn.SetActive(true);
				_labelBtn.text = Language.Get("抢座");
				_btnLeave.SetActive(false);
				break;
			}
			case PGJadeTableInfo.PGJadeTablePlayerState.Other_Table_Other_Sit_Ready://其他桌玩家已准备，不可抢座
			{
				_btn.SetActive(false);//剔除为开服功能，玩家已准备按钮不显示
				_labelBtn.text = string.Empty;
				_btnLeave.SetActive(false);
				break;
			}
			case PGJadeTableInfo.PGJadeTablePlayerState.Other_Table_Other_Compose://其他桌玩家在合成中，是否可抢夺
			{
				_btn.SetActive(true);
				// `HandleBtn` asks for confirmation before robbing, with a stronger warning when
				// under 120 seconds of compose time remain.
				_labelBtn.text = Language.Get("抢夺");
				_btnLeave.SetActive(false);
				break;
			}
		}
	}
	
	
}
