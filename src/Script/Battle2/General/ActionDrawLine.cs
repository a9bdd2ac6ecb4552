using UnityEngine;

// Kept by a general for drawing its route; the route line itself is drawn by DynamicLeader.
public class ActionDrawLine : MonoBehaviour
{
}
