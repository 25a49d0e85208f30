using UnityEngine;
using UnityEngine.AI;

namespace DranoVel
{
    /// <summary>
    /// Reports when the agent has arrived where it was sent.
    /// </summary>
    public class Enemy_DestinationReached : Enemy_NavPart
    {
        void Update()
        {
            if (enemyMaster.isOnRoute && myNavMeshAgent.enabled && !myNavMeshAgent.pathPending
                && myNavMeshAgent.remainingDistance <= myNavMeshAgent.stoppingDistance)
            {
                enemyMaster.isOnRoute = false;
                enemyMaster.CallEventEnemyReachedNavTarget();
            }
        }
    }
}
