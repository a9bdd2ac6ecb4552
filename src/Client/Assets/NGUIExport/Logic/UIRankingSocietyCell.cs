/*
 * Fills one row of the society ranking list. Init sets the icon, name, member count and formatted
 * power from a RankingArmyInfo and keeps the ranking and a callback, and ClickCell reports that
 * ranking back through the callback.
 */
using UnityEngine;
using ixteTro;

public class UIRankingSocietyCell : OWTableViewCell {
	public UISprite _spRank;
	public UILabel _labelRank;
	public UISprite _icon;
	public UILabel _labelName;
	public UILabel _labelCount;
	public UILabel _labelPower;
	
	private OnDelegateWithInt _clickCallback;
	private int _ranking;
	
	public void Init(RankingArmyInfo info, OnDelegateWithInt callback)
	{
		this._ranking = info.ranking;
		this._clickCallback = callback;
		ShowRanking(info.ranking);
        _icon.spriteName = Game.getGame()._config.GetSocietyIcon(info.armyIconID);
		_labelName.text = info.armyName;
		_labelCount.text = info.armyMembers;
		_labelPower.text = Language.Get("战力：") + Global.GetFormatNum(info.totalPower);
	}
	
	public void ClickCell()
	{
		this._clickCallback(this._ranking);
	}
	
	/// <summary>
	/// Ranks 1 to 3 show a medal sprite with no number. Above 3 the sprite is cleared and the
	/// number is shown, so rank 4 shows "4".
	/// </summary>
	private void ShowRanking(int ranking)
	{		
		if(ranking > 3)
		{
			this._spRank.spriteName = string.Empty;
			this._labelRank.text = ranking.ToString();
		}
		else if(ranking == 1)
		{
			this._spRank.spriteName = "sp_first";
			this._labelRank.text = string.Empty;
		}
		else if(ranking == 2)
		{
			this._spRank.spriteName = "sp_second";
			this._labelRank.text = string.Empty;
		}
		else if(ranking == 3)
		{
			this._spRank.spriteName = "sp_third";
			this._labelRank.text = string.Empty;
		}
	}
}
