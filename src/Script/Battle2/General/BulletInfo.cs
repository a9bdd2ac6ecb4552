using UnityEngine;

// Where a bullet (arrow, spear, fireball) flies: from _source to _target at _speed, on a
// straight line or an arc as _type says.
public class BulletInfo
{
    public Vector3 _source;
    public Vector3 _target;
    public float _speed;
    public BulletType _type = BulletType.BULLET_TYPE_PARALLEL;
}
