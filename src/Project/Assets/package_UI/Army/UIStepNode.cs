/*
 * Step node with a flying copy and break/success animations; Reset hides the copy, reparents it
 * home and hides both animation sprites.
 */
using UnityEngine;

public class UIStepNode : MonoBehaviour {

	public GameObject _step;
	public GameObject _copy;
	public SPLoopAni _aniBroke;
	public SPLoopAni _aniSuccess;

	public void Reset()
	{
		NGUITools.SetActive(_copy,false);
		_copy.transform.parent=this.transform;
		_copy.transform.localPosition=Vector3.zero;
		_aniBroke._sprite.enabled=false;
		_aniSuccess._sprite.enabled=false;
	}
}
