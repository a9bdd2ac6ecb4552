/*
 * Keeps a pet wandering between feeding spots in an endless timed loop. Init drops it on a random
 * spot and calls ResetMove, which sends it to a random spot through ActionMove. Arrival triggers
 * GeneralMoveFinish, which starts eating and schedules Rest; Rest stops eating and schedules
 * ResetMove again. The Animator's isRun and isEat flags follow each phase, and every animator call
 * is skipped when no child Animator was found.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 宠物AI
/// 如果宠物出现在主界面中 将让宠物绕来绕去进食
/// </summary>
public class AnimalAI : MonoBehaviour
{
    //寻路组件，借用里面的移动功能
    private ActionMove _actionMove;
    //动画组件
    private Animator _animator;
    public  float _moveSpeed = 3.0f;//移动速度
    private  List<Vector3> _lEatPos = new List<Vector3>();//寻找食物位置集合
    void Awake()
    {
        _actionMove = this.gameObject.GetComponent<ActionMove>();
        if (_actionMove == null)
        {
            _actionMove = this.gameObject.AddComponent<ActionMove>();
        }
        _animator = this.gameObject.transform.GetComponentInChildren<Animator>();
        if (_animator == null)
        {
            Debuger.Log("羊驼的动画组件为空！");
        }
        _actionMove.Init(this.gameObject.transform, null);//重新调一次初始化，这样宠物的状态就停止移动了
    }
    void Start()
    {

    }

    /// <summary>
    /// 输入吃食物的位置集合
    /// </summary>
    /// <param name="eatPos"></param>
    public void Init(List<Vector3> eatPos)
    {
        _lEatPos = eatPos;
        // Random.Range with ints excludes the upper bound, so the index runs from 0 to Count-1.
        // The list must not be empty or the indexing throws. It is kept by reference, so later
        // edits by the caller change which spots are picked.
        int f1 = Random.Range(0, _lEatPos.Count);//随机二位吃的位置，开始创建时先放到吃的地方
        transform.position = _lEatPos[f1];
        ResetMove();
    }

    /// <summary>
    /// 宠物移动
    /// </summary>
    /// <param name="p">路径</param>
    /// <param name="speed">速度</param>
    void Move(List<Vector3> p, float speed)
    {
        if (_animator != null)
        {
            _animator.SetBool("isRun", true);
        }
     
        if (_actionMove != null)
        {
            _actionMove.Move(p, speed, GeneralMoveFinish, null);
        }
    }

    /// <summary>
    /// 宠物移动结束
    /// </summary>
    /// <param name="go"></param>
    void GeneralMoveFinish(Transform go)
    {
        if (_animator != null)
        {
            _animator.SetBool("isRun", false);
            _animator.SetBool("isEat", true);//到吃东西的位置后，执行吃的动画，随机停3到6秒
        }
        // The integer overload of Range(3, 7) gives a whole 3 to 6 seconds. Invoke finds Rest by
        // its name string, so renaming that method stops the loop without a compile error.
        float f1 = Random.Range(3, 7);
        Invoke("Rest", f1);
    }

    void Rest()
    {
        if (_animator != null)
        {
            _animator.SetBool("isEat", false);//结束吃的动画
        }
        float f1 = Random.Range(10, 20);//吃的动画结束后停10到19秒
        Invoke("ResetMove", f1);
    }

    //重新执行移动
    void ResetMove()
    {
        // The same spot as the current one can be drawn, and the pet then "moves" to where it
        // already stands.
        int f1 = Random.Range(0, _lEatPos.Count);//随机二位吃的位置
        Vector3 dt = _lEatPos[f1];
        List<Vector3> path = new List<Vector3>();
        path.Add(dt);
        Move(path, _moveSpeed);
    }
}
