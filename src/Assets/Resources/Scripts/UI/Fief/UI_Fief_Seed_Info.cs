/*
 * Fills the seed detail view from a fief and a seed definition: sprites, names, the fief's bonus
 * percent and the output per time unit. Seed time is in minutes. At 60 or more, output is shown
 * per whole hour. The total applies the fief's percent bonus to the seed's result.
 */
using System;
using UnityEngine;

public class UI_Fief_Seed_Info:MonoBehaviour
{
	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;
	public UISprite _spOutput;
	public UISprite _spTotal;
	public UILabel _labelCity;
	public UILabel _labelName;
	public UILabel _labelOutput;
	public UILabel _labelTime;
	public UILabel _labelTimeUnit;
	public UILabel _labelAdd;
	public UILabel _labelTotal;

	public void Init(PGFiefItem fiefItem,WSSeedInfo seedInfo)
	{

		_labelCity.text=fiefItem._baseInfo._name;
		int per = (int)fiefItem._baseInfo._addPercent;
		_labelAdd.text=per.ToString()+"%";

		_background.spriteName=seedInfo._background;
		_icon.spriteName=seedInfo._icon;
		_frame.spriteName=seedInfo._frame;

		_labelName.text=seedInfo._name;

//分钟为单位
		int hour = 60;
		if(seedInfo._time >= hour)
		{
			// Integer division truncates the hours. For example, _time 150 gives 2, so result 30
			// shows "15" and result 25 shows "12.5" using one decimal.
			int hours = seedInfo._time / hour;
			_labelTime.text = hours.ToString();
			_labelTimeUnit.text = Language.Get("小时");
			if(seedInfo._result % hours == 0)
				_labelOutput.text = string.Empty + seedInfo._result / hours;
			else
				_labelOutput.text=String.Format("{0:N1}",seedInfo._result*1.0f/(hours*1.0f));
		}
		else
		{
			_labelOutput.text = seedInfo._result.ToString();
			_labelTime.text = seedInfo._time.ToString();
			_labelTimeUnit.text = Language.Get("{0}分钟",string.Empty);
		}
		// The cast truncates. For example, result 30 with addPercent 15 gives 30 * 1.15 = 34.5,
		// shown as 34.
		_labelTotal.text = string.Empty + (int)(seedInfo._result * (1.0f + fiefItem._baseInfo._addPercent * 1.0f / 100.0f)) ;

		_spOutput.spriteName=seedInfo._resultSpriteName;
		_spTotal.spriteName=seedInfo._resultSpriteName;
	}




}
