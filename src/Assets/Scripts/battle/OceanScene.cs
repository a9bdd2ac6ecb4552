using UnityEngine;

// On the main camera of the sea battle scene (scene id 2): the two ships the armies stand on.
public class OceanScene : MonoBehaviour
{
    public GameObject _ship1;
    public GameObject _ship2;
}
