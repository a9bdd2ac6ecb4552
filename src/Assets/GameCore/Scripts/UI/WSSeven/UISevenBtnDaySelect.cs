/*
 * A day button whose Select property stores the flag and shows the cover sprite only while
 * selected.
 */
using UnityEngine;

public class UISevenBtnDaySelect: MonoBehaviour
{
	public   UISprite    _coverSprite ; 
	public 	int		     _day ;

	bool selected ; 
	public bool Select {
		get {
			return selected ; 
		}
		set
		{
			selected = value ;

			// The flag is kept even when there is no cover sprite, so Select still returns the
			// value that was set.
			if(_coverSprite == null){
				return ; 
			}
			if(selected  ){
				_coverSprite.gameObject.SetActive( true);

			}
			else{
				_coverSprite.gameObject.SetActive( false); 

			}



		}
	}

}
