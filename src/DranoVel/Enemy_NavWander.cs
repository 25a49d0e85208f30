using UnityEngine;
using UnityEngine.AI;

namespace DranoVel
{
    /// <summary>
    /// With no target, walks to a random point within wanderRange, and to another once there.
    /// </summary>
    public class Enemy_NavWander : MonoBehaviour
    {
        public float wanderRange = 20f;
        private Enemy_Master enemyMaster;
        private NavMeshAgent myNavMeshAgent;

        void OnEnable()
        {
            enemyMaster = GetComponent<Enemy_Master>();
            myNavMeshAgent = GetComponent<NavMeshAgent>();
            enemyMaster.EventEnemyDie += DisableThis;
        }

        void OnDisable()
        {
            enemyMaster.EventEnemyDie -= DisableThis;
        }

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

        void DisableThis()
        {
            enabled = false;
        }
    }
}
