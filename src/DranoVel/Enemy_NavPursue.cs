using UnityEngine;
using UnityEngine.AI;

namespace DranoVel
{
    /// <summary>
    /// Walks the agent to the nav target while there is one and the enemy is not paused.
    /// </summary>
    public class Enemy_NavPursue : MonoBehaviour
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
            if (enemyMaster.myTarget != null && !enemyMaster.isNavPaused && myNavMeshAgent.enabled)
            {
                myNavMeshAgent.SetDestination(enemyMaster.myTarget.position);
                enemyMaster.isOnRoute = true;
            }
        }

        void DisableThis()
        {
            enabled = false;
        }
    }
}
