/*
 * Plays the searching animation: it restarts the background fade, then moves the magnifier along a
 * closed loop of nine local points around its parent's origin. The loop repeats every three
 * seconds at constant speed.
 */
using UnityEngine;
using System.Collections;

public class UI_Fief_Search : MonoBehaviour {
	public GameObject _magnifier;
	public TweenAlpha _bgTween;
	public float _radius = 2f;

	public void Init () {
		_bgTween.ResetToBeginning ();
		_bgTween.Play ();
		Vector3[] paths = new Vector3[9];
		// The directions go west, southwest, south, southeast, east, northeast, north, northwest
		// and back to west. The last point repeats the first, so the loop closes.
		for (int i = 0; i < 9; i++) {
			Vector3 dir = Vector3.zero;
			switch(i)
			{
			case 0:
				dir = new Vector3(-1, 0, 0);
				break;
			case 1:
				dir = new Vector3(-1, -1, 0);
				break;
			case 2:
				dir = new Vector3(0, -1, 0);
				break;
			case 3:
				dir = new Vector3(1, -1, 0);
				break;
			case 4:
				dir = new Vector3(1, 0, 0);
				break;
			case 5:
				dir = new Vector3(1, 1, 0);
				break;
			case 6:
				dir = new Vector3(0, 1, 0);
				break;
			case 7:
				dir = new Vector3(-1, 1, 0);
				break;
			case 8:
				dir = new Vector3(-1, 0, 0);
				break;
				
			}
			// Normalizing puts the diagonals on the same circle, e.g. (1,1) becomes about (1.41,
			// 1.41) at a radius of 2.
			dir = dir.normalized * _radius;
			paths[i] = dir;
		}

		Hashtable args = new Hashtable();
		args.Add("time", 3f);
		args.Add("path", paths);
		args.Add("loopType", "loop");
		args.Add("islocal", true);
		args.Add("easetype", "linear");
		// With movetopath false, the magnifier starts the path from where it currently is instead
		// of jumping to the first point.
		args.Add("movetopath", false);
		iTween.MoveTo(_magnifier, args);
	}
}
