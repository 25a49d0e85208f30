using UnityEngine;
using UnityEngine.AI;

namespace DranoVel
{
    /// <summary>
    /// What the nav parts share: the hub and the agent, and switching themselves off when the
    /// enemy dies (a reset switches them on again).
    /// </summary>
    public abstract class Enemy_NavPart : MonoBehaviour
    {
        protected Enemy_Master enemyMaster;
        protected NavMeshAgent myNavMeshAgent;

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

        void DisableThis()
        {
            enabled = false;
        }
    }
}
