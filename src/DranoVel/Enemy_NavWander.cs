using UnityEngine;
using UnityEngine.AI;

namespace DranoVel
{
    /// <summary>
    /// With no target, walks to a random point within wanderRange, and to another once there.
    /// </summary>
    public class Enemy_NavWander : Enemy_NavPart
    {
        public float wanderRange = 20f;

        void Update()
        {
            if (enemyMaster.myTarget != null || enemyMaster.isOnRoute || enemyMaster.isNavPaused || !myNavMeshAgent.enabled)
                return;
            Vector2 step = Random.insideUnitCircle * wanderRange;
            NavMeshHit hit;
            if (NavMesh.SamplePosition(transform.position + new Vector3(step.x, 0, step.y), out hit, wanderRange, NavMesh.AllAreas))
            {
                myNavMeshAgent.SetDestination(hit.position);
                enemyMaster.isOnRoute = true;
            }
        }
    }
}
