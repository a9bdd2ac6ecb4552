/*
 * Fills one row of a ranking list from a RankingInfo, choosing which columns to fill by ranking
 * type, and reports the row's rank when the row is clicked. Init stores the rank, draws the rank
 * badge through ShowRanking, fills the labels for the type, and keeps the callback that ClickCell
 * later calls with that rank.
 */
using UnityEngine;
using ixteTro;

public class RankingCell : MonoBehaviour {
	
	public UISprite  _levelIcon;
	public UILabel   _label0;
	public UISprite _roleIcon;
	public UILabel	_lever;
	public UILabel _label1;
	public UILabel _label2;
	public UILabel _label3;
	public UILabel _labelVipLevel;
	
	OnDelegateWithInt _clickCallback;
	int _ranking;
		
	public RankingCell()
	{
	
	}
	
	public void Init(RankingType type,RankingInfo info,OnDelegateWithInt callback)
	{
		// The rank is kept so ClickCell can hand it to the callback.
		_ranking = info.ranking;
		ShowRanking(info.ranking);	
		switch(type)
		{
		case RankingType.Level:
				// Level, War and Hero fill the same fields and differ only in _label3, which is
				// empty, a localized text built from roleWar, or a localized text followed by
				// roleWinSum.
				_roleIcon.spriteName = Game.getGame().GetIconNameWithIconId(info.iconID);
				_lever.text = info.roleLevel.ToString();
				_label1.text = info.name;
				_label2.text = info.armyName;
				_label3.text = string.Empty;
				_labelVipLevel.text = "VIP" + info.vipLevel;
				break;
		case RankingType.War:
			_roleIcon.spriteName = Game.getGame().GetIconNameWithIconId(info.iconID);
			_lever.text = info.roleLevel.ToString();
			_label1.text = info.name;
			_label2.text = info.armyName;
			_label3.text = Language.Get("战力:{0}",Global.GetFormatNum(info.roleWar));
			_labelVipLevel.text = "VIP" + info.vipLevel;
			break;
			
		case RankingType.Army:
			break;
		case RankingType.Hero:
			_roleIcon.spriteName = Game.getGame().GetIconNameWithIconId(info.iconID);
			_lever.text = info.roleLevel.ToString();
			_label1.text = info.name;
			_label2.text = info.armyName;
			_label3.text = Language.Get("胜场:") + info.roleWinSum.ToString();
			_labelVipLevel.text = "VIP" + info.vipLevel;
			break;
		}
			
		_clickCallback    = callback;
	}
	
	public void Init(RankingArmyInfo info,OnDelegateWithInt callback)
	{
		
	}
	
	public void ClickCell()
	{
		// Only the three-argument Init sets _clickCallback.
		_clickCallback(_ranking);
	}
	
	void ShowRanking(int ranking)
	{
		// Ranks 1 to 3 show a medal sprite with an empty number label; above 3, e.g. 7, the sprite
		// is cleared and "7" is shown; 0 or below matches no branch and leaves both as they were.
		if(ranking > 3)
		{
			_levelIcon.spriteName = string.Empty;
		    _label0.text = ranking.ToString();
		}else if(ranking == 1)
		{
			_levelIcon.spriteName = "sp_first";
			_label0.text = string.Empty;
		}else if(ranking == 2)
		{
			_levelIcon.spriteName = "sp_second";
			_label0.text = string.Empty;
		}else if(ranking == 3)
		{
			_levelIcon.spriteName = "sp_third";
			_label0.text = string.Empty;
		}
		
	}
	
}
