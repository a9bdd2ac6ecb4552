/*
 * Plays the beattack_fly animation and moves its object along a parabolic arc with iTween, started
 * from an on-screen Play button. The shadow is hidden for the flight and shown again when iTween
 * calls FlyFinish on completion.
 */
using UnityEngine;

public class TestFly : MonoBehaviour {

    public PGModelShadow _modelShadow;

    public float h = 10; //抛物线高度
    public float time = 0.5f;   //速度 越大越慢

    public void Play()
    {
        _modelShadow.Hide();

        Animator an = gameObject.GetComponentInChildren<Animator>();  //Animator
        if (an != null)
        {
            an.Play("beattack_fly");
        }


        Vector3 p0 = new Vector3(transform.position.x , 0, transform.position.z );
        // The landing point is 10 units back on both x and z, about 14.14 units away, and both
        // ends use height 0 rather than the object's current y.
        Vector3 p1 = new Vector3(transform.position.x - 10, 0, transform.position.z - 10);
        float distance = Vector3.Distance(p0, p1);

        Vector3 dir = (p1 - p0).normalized;

        int N = 10;
        Vector3[] positions = new Vector3[N];

        //距离近 H高度低 距离远 H高度高  -4h/(d*d)
        float a = -4 * h / (distance * distance);

        float len = distance / N;


        for (int i = 1; i <= N; i++)
        {
            float t = len * i; //当前距离

            // y = a(t - d/2)^2 + h is 0 at t = 0 and t = d and equals h at the midpoint; with h =
            // 10 and d ≈ 14.14, a ≈ -0.2. The loop starts at i = 1, so the path begins one step
            // ahead and ends exactly at the landing point.
            positions[i - 1] = p0 + new Vector3(t * dir.x, a * (t - distance / 2) * (t - distance / 2) + h, t * dir.z);

        }


        // oncomplete names FlyFinish, which iTween invokes on this object when the move ends,
        // restoring the shadow.
        iTween.MoveTo(gameObject, iTween.Hash("path", positions, "orienttopath", false, "time", time, "easetype", iTween.EaseType.linear, "oncomplete", "FlyFinish"));


    }

    void FlyFinish()
    {
        Debuger.Log("FlyFinish");
        _modelShadow.Show();
    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(100, 100, 100, 100), "Play"))
        {
            Play();
        }
    }
}
