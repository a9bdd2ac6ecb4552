/*
 * Each soldier is driven by two entry points. SetNextStatus records the status and starts the
 * matching clip. UpdateGame then runs every tick and handles at most one concern, in this order:
 * pause, the die timer, a hit arc, and finally following the node. The hit methods set the _hit*
 * fields, and UpdateHit consumes them until the throw ends. Every clip goes through PlayClip,
 * which remembers the last clip name in _curClip. Repeated calls for looping clips are therefore
 * ignored, while PlayClipAgain forces one-shots to restart. Init must run first, because
 * UpdateGame returns at once while _myTransform is null.
 */
using UnityEngine;

// One soldier of a general's army. It follows its node beside the general (the move node while
// marching or standing, the attack node while fighting), faces its target, plays the general's
// actions (attack, hit, happy, die) and takes the general's colour and outline flashes.
// The general drives it: UpdateGame each battle tick and SetNextStatus when its status changes.
public class ArmyManage : MonoBehaviour
{
    public int _id;

    /// <summary>
    /// Seconds after the die clip starts before the soldier's object is deactivated; the timer is
    /// _dieElapsed.
    /// </summary>
    const float DIE_HIDE_TIME = 3f;
    /// <summary>
    /// Horizontal distance from the node under which the soldier counts as arrived and stops
    /// running.
    /// </summary>
    const float ARRIVE_DISTANCE = 0.1f;

    WSArmyInfo _armyInfo;
    Transform _myTransform;
    Transform _moveNode;
    Transform _attackNode;
    Transform _target;
    /// <summary>
    /// Running speed in world units per second, scaled by deltaTime in UpdateGame.
    /// </summary>
    float _speed = 6f;
    ArmyStatus _status = ArmyStatus.ARMY_STATUS_IDLE;
    /// <summary>
    /// Set by PauseAll and cleared by CancelPauseAll; while set, UpdateGame, attacks and hits do
    /// nothing.
    /// </summary>
    bool _isPause;
    /// <summary>
    /// Name of the last clip asked for; PlayClip compares against it, and UpdateGame reads it to
    /// tell whether the soldier is still running.
    /// </summary>
    string _curClip = string.Empty;

    Animator _animator;
    SkinnedMeshRenderer _skinRender;
    /// <summary>
    /// Kept from the renderer in Init so ResetSkinShader can put it back after a colour, outline or
    /// transparent swap.
    /// </summary>
    Material _originalMaterial;
    Material _colorMaterial;
    Material _outlineMaterial;
    Material _transparentMaterial;

    // being thrown by a hit: from _hitStart along _hitMove, up to _hitHeight, over _hitDuration
    bool _inHit;
    Vector3 _hitStart;
    Vector3 _hitMove;
    float _hitHeight;
    float _hitDuration;
    float _hitElapsed;

    float _dieElapsed;

    #region get set
    public float Speed
    {
        get { return _speed; }
        set { _speed = value; }
    }

    public Transform Target
    {
        get { return _target; }
        set { _target = value; }
    }

    public Transform MyTransform
    {
        get { return _myTransform; }
    }

    public Transform MoveNodeTransform
    {
        get { return _moveNode; }
    }

    public Transform AttackNodeTransform
    {
        get { return _attackNode; }
    }
    #endregion

    /// <summary>
    /// Must run before the first UpdateGame. The colour, outline and transparent materials take the
    /// soldier's own main texture, so a swap keeps its skin. If there is no renderer or original
    /// material, they are left as handed in.
    /// </summary>
    public void Init(WSArmyInfo armyInfo, Transform moveNode, Transform attackNode, Material colorMaterial, Material outlineMaterial, Material transparentMaterial)
    {
        _armyInfo = armyInfo;
        _myTransform = transform;
        _moveNode = moveNode;
        _attackNode = attackNode;
        _colorMaterial = colorMaterial;
        _outlineMaterial = outlineMaterial;
        _transparentMaterial = transparentMaterial;
        _status = ArmyStatus.ARMY_STATUS_IDLE;
        _isPause = false;
        _inHit = false;

        _animator = gameObject.GetComponentInChildren<Animator>();
        _skinRender = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
        if (_skinRender != null)
        {
            _originalMaterial = _skinRender.sharedMaterial;
            if (_originalMaterial != null)
            {
                SetTexture(_colorMaterial);
                SetTexture(_outlineMaterial);
                SetTexture(_transparentMaterial);
            }
        }
        // Starts every soldier on the idle clip and also sets _curClip, so a later
        // PlayClip("idle") does not restart it.
        PlayClip("idle");
    }

    void SetTexture(Material m)
    {
        if (m != null)
        {
            m.mainTexture = _originalMaterial.mainTexture;
        }
    }

    /// <summary>
    /// Skipping a repeat call keeps a looping clip such as run from restarting every tick while
    /// UpdateGame keeps asking for it.
    /// </summary>
    void PlayClip(string clipName)
    {
        if (_curClip == clipName)
        {
            return;
        }
        _curClip = clipName;
        if (_animator != null)
        {
            _animator.Play(clipName);
        }
    }

    // one-shot clips play again even when the same clip was the last one
    void PlayClipAgain(string clipName)
    {
        _curClip = string.Empty;
        PlayClip(clipName);
    }

    bool IsDie()
    {
        return _status == ArmyStatus.ARMY_STATUS_DIE;
    }

    #region status
    /// <summary>
    /// Once the soldier is dead, every later status is ignored, so death is final.
    /// </summary>
    public void SetNextStatus(ArmyStatus status)
    {
        if (IsDie())
        {
            return;
        }
        _status = status;
        switch (status)
        {
            case ArmyStatus.ARMY_STATUS_DIE:
                // Stops any hit arc at its current point, so the die clip plays where the soldier
                // is.
                _inHit = false;
                _dieElapsed = 0f;
                PlayClipAgain("die");
                break;
            case ArmyStatus.ARMY_STATUS_MOVE:
            case ArmyStatus.ARMY_STATUS_NAVIGATION:
                PlayClip("run");
                break;
            // No clip is started here; UpdateGame picks run or idle once it knows whether the
            // soldier has reached its node.
            case ArmyStatus.ARMY_STATUS_IDLE:
            case ArmyStatus.ARMY_STATUS_ATTACK:
                break;
        }
    }

    /// <summary>
    /// The horizontal distance to the node is used, and the soldier's height never changes while
    /// following. Example: with speed 6, a tick of 0.02 and 3 units to go, the step is 6 × 0.02 ×
    /// 1.5 = 0.18. At 1.5 units away it is 0.12.
    /// </summary>
    public void UpdateGame(float deltaTime)
    {
        if (_isPause || _myTransform == null)
        {
            return;
        }
        if (IsDie())
        {
            _dieElapsed += deltaTime;
            // The activeSelf check means SetActive(false) is called only once, after three seconds
            // of dying.
            if (_dieElapsed >= DIE_HIDE_TIME && gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
            return;
        }
        // A thrown soldier ignores its node until the arc is done.
        if (_inHit)
        {
            UpdateHit(deltaTime);
            return;
        }

        // Attack status follows the attack node; every other status follows the move node.
        Transform node = _status == ArmyStatus.ARMY_STATUS_ATTACK ? _attackNode : _moveNode;
        if (node == null)
        {
            return;
        }
        Vector3 pos = _myTransform.position;
        Vector3 dest = node.position;
        Vector3 delta = new Vector3(dest.x - pos.x, 0f, dest.z - pos.z);
        float dist = delta.magnitude;
        if (dist > ARRIVE_DISTANCE)
        {
            // run to the node, a little faster when far behind so the soldier catches up
            float step = _speed * deltaTime * (dist > 2f ? 1.5f : 1f);
            // Clamping to the remaining distance stops the last step from overshooting the node.
            if (step > dist)
            {
                step = dist;
            }
            _myTransform.position = pos + delta * (step / dist);
            _myTransform.LookAt(new Vector3(dest.x, pos.y, dest.z), Vector3.up);
            PlayClip("run");
            return;
        }

        if (_status == ArmyStatus.ARMY_STATUS_ATTACK)
        {
            FaceTarget();
            // Only a run clip is replaced. An attack or hit clip that is already playing keeps
            // going once the soldier stands at its node.
            if (_curClip == "run")
            {
                PlayClip("idle");
            }
        }
        else if (_status == ArmyStatus.ARMY_STATUS_IDLE)
        {
            // Standing still, the soldier takes the node's facing, so the rank lines up with the
            // general.
            _myTransform.rotation = node.rotation;
            PlayClip("idle");
        }
        else
        {
            // Move and navigation: the soldier is at its node, so it takes the node's facing and
            // keeps the run clip the status set.
            _myTransform.rotation = node.rotation;
        }
    }

    void FaceTarget()
    {
        if (_target == null)
        {
            return;
        }
        Vector3 pos = _myTransform.position;
        Vector3 t = _target.position;
        // A target closer than 0.01 units horizontally gives no usable direction, so the facing is
        // left as it is.
        if ((new Vector3(t.x - pos.x, 0f, t.z - pos.z)).sqrMagnitude > 0.0001f)
        {
            _myTransform.LookAt(new Vector3(t.x, pos.y, t.z), Vector3.up);
        }
    }
    #endregion

    #region actions
    public void ArmyAttack()
    {
        if (IsDie() || _isPause)
        {
            return;
        }
        FaceTarget();
        // Each attack picks one of the two attack clips at random, with equal chance, and restarts
        // it.
        PlayClipAgain(Random.Range(0, 2) == 0 ? "attack1" : "attack2");
    }

    public void MainBeAttack()
    {
        // A soldier already being thrown keeps the beAttack clip that StartHit began.
        if (IsDie() || _isPause || _inHit)
        {
            return;
        }
        PlayClipAgain("beAttack");
    }

    public void PlayHappyAnimation()
    {
        if (IsDie())
        {
            return;
        }
        PlayClipAgain("happy");
    }

    // archers: every soldier looses an arrow at its target
    public void ShootMultipleArrows()
    {
        // Only soldiers whose army info names a bullet model shoot; without a target or a model
        // this does nothing.
        if (IsDie() || _target == null || _armyInfo == null || string.IsNullOrEmpty(_armyInfo._bulletModel))
        {
            return;
        }
        PreLoadResources.ResObjectItem resObj = PreLoadResources.Instance.GetObject(_armyInfo._bulletModel);
        if (resObj == null)
        {
            return;
        }
        BulletManage bullet = resObj._object.GetComponent<BulletManage>();
        if (bullet == null)
        {
            // A pooled object without BulletManage is given straight back, so it is not left out.
            PreLoadResources.Instance.RemoveObject(resObj._handle);
            return;
        }
        // The arrow is placed under the soldier's parent, not the soldier, so it does not move
        // with the shooter.
        resObj._object.transform.parent = _myTransform.parent;
        BulletInfo info = new BulletInfo();
        info._source = _myTransform.position + Vector3.up;
        info._target = _target.position + Vector3.up;
        info._speed = 20f;
        // A bullet type of 0 or less in the army info falls back to the parabola arc.
        info._type = _armyInfo._bulletType > 0 ? (BulletType)_armyInfo._bulletType : BulletType.BULLET_TYPE_PARABOLA;
        // ArrowFinish receives the pool handle and gives the object back when the arrow lands.
        bullet.OnFire(info, ArrowFinish, resObj._handle);
    }

    void ArrowFinish(int handle)
    {
        PreLoadResources.Instance.RemoveObject(handle);
    }

    // thrown back along the blow's direction
    public void PlayHitBack(Quaternion rotation, bool hasAttacker)
    {
        StartHit(rotation, hasAttacker, 3f, 0f, 0.3f);
    }

    // thrown up and back
    public void PlayHitFly(Quaternion rotation, bool hasAttacker)
    {
        StartHit(rotation, hasAttacker, 4f, 3f, 0.6f);
    }

    // thrown straight up
    public void PlayHitUp()
    {
        // The distance is 0 and the soldier's own facing is kept, so the soldier only rises and
        // falls in place.
        StartHit(_myTransform.rotation, false, 0f, 3f, 0.6f);
    }

    void StartHit(Quaternion rotation, bool hasAttacker, float distance, float height, float duration)
    {
        if (IsDie() || _isPause || _myTransform == null)
        {
            return;
        }
        // The blow's direction is flattened to the ground. A rotation pointing almost straight up
        // or down leaves a near-zero direction, so the throw has almost no sideways movement.
        Vector3 dir = rotation * Vector3.forward;
        dir = new Vector3(dir.x, 0f, dir.z);
        if (dir.sqrMagnitude > 0.0001f)
        {
            dir = dir.normalized;
            if (hasAttacker)
            {
                // face the blow
                Vector3 pos = _myTransform.position;
                // Facing pos minus dir turns the soldier toward where the blow came from, while
                // the throw carries it along dir.
                _myTransform.LookAt(pos - dir, Vector3.up);
            }
        }
        _inHit = true;
        _hitStart = _myTransform.position;
        // Example for PlayHitFly with the blow facing +z: the move is 4 units along +z, and the
        // arc peaks 3 units up halfway through 0.6 s.
        _hitMove = dir * distance;
        _hitHeight = height;
        _hitDuration = duration;
        _hitElapsed = 0f;
        PlayClipAgain("beAttack");
    }

    void UpdateHit(float deltaTime)
    {
        _hitElapsed += deltaTime;
        // A duration of 0 makes t equal 1 at once, so the soldier lands at the end point in one
        // tick.
        float t = _hitDuration > 0f ? _hitElapsed / _hitDuration : 1f;
        if (t >= 1f)
        {
            t = 1f;
            _inHit = false;
        }
        // The lift term height·4·t·(1−t) is 0 at both ends and equals the height at t = 0.5. With
        // height 3 and t = 0.25 it is 3 × 4 × 0.25 × 0.75 = 2.25.
        _myTransform.position = _hitStart + _hitMove * t + Vector3.up * (_hitHeight * 4f * t * (1f - t));
    }

    public void PauseAll()
    {
        // Turning the Animator off freezes the pose; CancelPauseAll turns it back on.
        _isPause = true;
        if (_animator != null)
        {
            _animator.enabled = false;
        }
    }

    public void CancelPauseAll()
    {
        _isPause = false;
        if (_animator != null)
        {
            _animator.enabled = true;
        }
    }
    #endregion

    #region material
    public void ChangeSkinColor(Color c, bool blink)
    {
        if (_skinRender == null || _colorMaterial == null)
        {
            return;
        }
        // The soldier's renderer is pointed at the shared colour material, and then that
        // material's colour and _sliderValue are set. ResetSkinShader swaps the original back.
        _skinRender.sharedMaterial = _colorMaterial;
        _colorMaterial.SetColor("_Color", c);
        _colorMaterial.SetFloat("_sliderValue", blink ? 0.1f : 0f);
    }

    public void ChangeOutline()
    {
        if (_skinRender == null || _outlineMaterial == null)
        {
            return;
        }
        _skinRender.sharedMaterial = _outlineMaterial;
        _outlineMaterial.SetColor("_Color", Color.white);
        _outlineMaterial.SetFloat("_sliderValue", 1f);
    }

    public void ChangeTransparent()
    {
        if (_skinRender == null || _transparentMaterial == null)
        {
            return;
        }
        _skinRender.sharedMaterial = _transparentMaterial;
        _transparentMaterial.SetColor("_Color", new Color(0.553f, 0.553f, 0.553f, 0.3f));
    }

    public void ResetSkinShader()
    {
        if (_skinRender != null)
        {
            _skinRender.sharedMaterial = _originalMaterial;
        }
    }
    #endregion
}
