/*
 * Plays a short fly-in animation on one result square. PlayTo precomputes position, Euler rotation
 * and scale keyframes and stores the completion callback. Update then applies one keyframe per
 * rendered frame; once the list is used up, it stops and calls the callback with this GameObject.
 * The keyframe count assumes 30 frames per second, so the real duration follows the frame rate.
 */
using System.Collections.Generic;
using UnityEngine;
using ixteTro;

public class UIResultSquare : MonoBehaviour {

	//图标信息
	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;
	
	//方块以下的内容
	public UILabel _label;
	public UISprite _sprite;
	public UILabel _label2;
	
	//星级
	public GameObject _star;

	//动画完成时的回调
	private OnDelegateWithGO _delegate;
	
	//运动轨迹
	public Vector3 targetPoint;
	private List<Vector3> orbits = new List<Vector3>();
	private List<Vector3> rotationOrbits = new List<Vector3>();
	private List<Vector3> scaleOrbits = new List<Vector3>();
	
	//动画播放状态
	private bool running = false;
	private int index = 0;
	
	void Start () {
	}

	public void PlayTo(Vector3 pfrom, Vector3 pto, 
	                   Vector3 rfrom, Vector3 rto,
	                   Vector3 sfrom, Vector3 sto, float time, OnDelegateWithGO del) {
		//动画完成委托
		_delegate = del;
	
		//根据时间得到动画总帧数（按每秒30帧计算）
		int size = (int)(time / (1f / 30));
	
		//插值
		Vector3 stepP = (pto - pfrom) / size;
		Vector3 stepR = (rto - rfrom) / size;
		Vector3 stepS = (sto - sfrom) / size;
		
		//清楚历史纪录
		orbits.Clear();
		rotationOrbits.Clear();
		scaleOrbits.Clear();
		
		// size is time × 30, truncated; when it is zero the loop adds nothing and only the exact
		// end keyframe is played.
		for (int i = 0; i < size; i++) {
			orbits.Add(pfrom + stepP * i);
			rotationOrbits.Add(rfrom + stepR * i);
			scaleOrbits.Add(sfrom + stepS * i);
		}
		
		//加入
		orbits.Add(pto);
		// The exact end values are appended last, so the final frame lands on pto, rto and sto
		// despite any rounding in the steps.
		rotationOrbits.Add(rto);
		scaleOrbits.Add(sto);
		
		//初始化动画状态
		index = -1;
		// index starts at -1 so the first Update shows keyframe 0.
		running = true;
	}

	// 每帧执行
	void Update () {
		if (running) {
			index++;
			// The callback fires one frame after the last keyframe is shown, and only once,
			// because running is cleared first.
			if (index >= orbits.Count) {
				running = false;
				if (_delegate != null) {
					_delegate(this.gameObject);
				}
			} else {
				//逐帧修正坐标
				transform.localPosition = orbits[index];
				Vector3 rotation = rotationOrbits[index];
				transform.localRotation = Quaternion.Euler(rotation);
				transform.localScale = scaleOrbits[index];
			}
		}
	}
}
