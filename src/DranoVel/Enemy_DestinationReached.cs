using UnityEngine;
using UnityEngine.AI;

namespace DranoVel
{
    /// <summary>
    /// Reports when the agent has arrived where it was sent.
    /// </summary>
    public class Enemy_DestinationReached : MonoBehaviour
    {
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
            if (enemyMaster.isOnRoute && myNavMeshAgent.enabled && !myNavMeshAgent.pathPending
                && myNavMeshAgent.remainingDistance <= myNavMeshAgent.stoppingDistance)
            {
                enemyMaster.isOnRoute = false;
                enemyMaster.CallEventEnemyReachedNavTarget();
            }
        }

        void DisableThis()
        {
            enabled = false;
        }
    }
}
