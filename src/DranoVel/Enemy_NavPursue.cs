using UnityEngine;
using UnityEngine.AI;

namespace DranoVel
{
    /// <summary>
    /// Walks the agent to the nav target while there is one and the enemy is not paused.
    /// </summary>
    public class Enemy_NavPursue : Enemy_NavPart
    {
        void Update()
        {
            if (enemyMaster.myTarget != null && !enemyMaster.isNavPaused && myNavMeshAgent.enabled)
            {
                myNavMeshAgent.SetDestination(enemyMaster.myTarget.position);
                enemyMaster.isOnRoute = true;
            }
        }
    }
}
