/*
 * Wraps a NavMeshAgent that does not move or turn the object. Init must run first: it turns off
 * position and rotation sync and avoidance, and leaves the agent disabled. Running switches the
 * agent on or off.
 */
using UnityEngine;


public class NavMeshAgentManage : MonoBehaviour
{
    private NavMeshAgent _navMeshAgent;

    private bool _running = false;

    public bool Running
    {
        get
        {
            return this._running;
        }
        set
        {
            _running = value;
            if (_running)
            {
                _navMeshAgent.enabled = true;
            }
            else
            {
                _navMeshAgent.enabled = false;
            }
        }
    }

    public void Init()
    {
        _navMeshAgent = this.gameObject.GetComponent<NavMeshAgent>();
        _navMeshAgent.updatePosition = false;
        _navMeshAgent.updateRotation = false;
        _navMeshAgent.radius = 0;
        _navMeshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
        _navMeshAgent.enabled = false;
    }

    private void SetDestination(Vector3 target)
    {
        Debuger.Log("setDestinatiion");
        if (_running && _navMeshAgent != null)
        {
            // A new path is set only when the target is more than 1 unit from the current
            // destination (squared length over 1).
            if ((_navMeshAgent.destination-target).sqrMagnitude > 1)
            {
                _navMeshAgent.enabled = true;
                _navMeshAgent.SetDestination(target);
            }
        }
    }
}
