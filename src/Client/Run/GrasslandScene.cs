using System.Collections;
using UnityEngine;

// On the main camera of the grassland battle scene: the closing camera shot after a lost
// battle (the camera path itself is played by the caller); calls back when the shot is over.
public class GrasslandScene : MonoBehaviour
{
    public float _shotTime = 2.0f;

    /// <summary>
    /// Each call runs its own wait, so two calls run finish twice; if this object is disabled
    /// before _shotTime passes, finish is never called.
    /// </summary>
    public void Shot(OnDelegateWithNoArgs finish)
    {
        StartCoroutine(PlayShot(finish));
    }

    IEnumerator PlayShot(OnDelegateWithNoArgs finish)
    {
        // Scaled time: while Time.timeScale is 0 the shot never ends.
        yield return new WaitForSeconds(_shotTime);
        if (finish != null)
        {
            finish();
        }
    }
}
