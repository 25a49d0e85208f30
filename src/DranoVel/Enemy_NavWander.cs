using UnityEngine;
using UnityEngine.AI;

namespace DranoVel
{
    /// <summary>
    /// With no target, walks wanderRange past its stopping distance in a random direction, and on
    /// once there.
    /// </summary>
    public class Enemy_NavWander : Enemy_NavPart
    {
        public float wanderRange = 20f;

        void Update()
        {
            if (enemyMaster.myTarget != null || enemyMaster.isOnRoute || enemyMaster.isNavPaused || !myNavMeshAgent.enabled)
                return;
            // The point lies past the stopping distance (the attack range), or the agent would count
            // itself there already.
            Vector3 step = Quaternion.Euler(0, Random.Range(0f, 360f), 0) * Vector3.forward * (myNavMeshAgent.stoppingDistance + wanderRange);
            NavMeshHit hit;
            if (NavMesh.SamplePosition(transform.position + step, out hit, wanderRange, NavMesh.AllAreas))
            {
                myNavMeshAgent.SetDestination(hit.position);
                enemyMaster.isOnRoute = true;
            }
        }
    }
}
