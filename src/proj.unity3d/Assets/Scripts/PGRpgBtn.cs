/*
 * Shows or hides the lock overlay to match the given locked state.
 */
using UnityEngine;

public class PGRpgBtn : MonoBehaviour {
    public GameObject _spLock;
	void Start () {

	}

    public void SetLock(bool isLock)
    {
        if (isLock)
        {
            _spLock.SetActive(true);
        }
        else
        {
            _spLock.SetActive(false);
        }
    }

}
