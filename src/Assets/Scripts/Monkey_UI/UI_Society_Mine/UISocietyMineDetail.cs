/*
 * Shows one mine cell's output type, output, required time, remaining time and predicted total
 * output. The background and OK buttons both close it by reversing the scale tween, waiting 0.3
 * seconds, then destroying it.
 */
using UnityEngine;
using System.Collections;

public class UISocietyMineDetail : MonoBehaviour {
	
	public UILabel _labelType;	
	public UILabel _labelOutput;
	public UILabel _labelTime;
	public UILabel _labelLeftTime;
	public UILabel _labelOutputPredict;

	public GameObject _btnBg;
	public GameObject _btnOk;
	public TweenScale _tweenScale;

	void Awake()
	{
		WSUITools.GetOrAddUIEventTrigger(_btnBg,this,"Close");
		WSUITools.GetOrAddUIEventTrigger(_btnOk,this,"Close");
	}

	/// <summary>
	/// Every label text is read from the info object on this call; nothing is cached.
	/// </summary>
	public void Init(PGSocietyMineCellInfo info)
	{
		_labelType.text = info.GetOutputName();
		_labelOutput.text = info.GetOutputDescripe();
		_labelTime.text = info.GetNeedTimeDescripe();
		_labelLeftTime.text = info.GetLeftTimeDescripe();
		_labelOutputPredict.text = info.GetTotalOutputDescripe();
	}
	
	public void Close()
	{
		StartCoroutine(CloseViewDelay());
	}
	
	IEnumerator CloseViewDelay()
	{
		_tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);
		PGResouceManage.Instance.DestroyRes(gameObject,0);
	}
}
