/*
 * Holds the agent still through the hub's isNavPaused flag and the agent's isStopped: every stop
 * order or hit restarts a timed pause, and death ends pausing for good by switching the agent off.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

namespace DranoVel
{
    /// <summary>
    /// Holds the agent still for pauseTime when the enemy stops to shoot or is hit, and for good
    /// when it dies.
    /// </summary>
    public class Enemy_NavPause : MonoBehaviour
    {
        public float pauseTime = 1f;
        private Enemy_Master enemyMaster;
        private NavMeshAgent myNavMeshAgent;

        void OnEnable()
        {
            enemyMaster = GetComponent<Enemy_Master>();
            myNavMeshAgent = GetComponent<NavMeshAgent>();
            enemyMaster.EventEnemyStopMove += Pause;
            enemyMaster.EventEnemyDeductHealth += PauseOnHit;
            enemyMaster.EventEnemyDie += DisableNav;
        }

        void OnDisable()
        {
            enemyMaster.EventEnemyStopMove -= Pause;
            enemyMaster.EventEnemyDeductHealth -= PauseOnHit;
            enemyMaster.EventEnemyDie -= DisableNav;
        }

        void PauseOnHit(int damage, int killerID, int killerTeamID, int weaponIndex, int multiplier)
        {
            Pause();
        }

        void Pause()
        {
            // Cancelling the running pause first means repeated hits extend it: a hit 0.8 s into a
            // 1 s pause frees the agent at 1.8 s, not 1.0 s.
            StopAllCoroutines();
            StartCoroutine(PauseNavMesh());
        }

        IEnumerator PauseNavMesh()
        {
            enemyMaster.isNavPaused = true;
            myNavMeshAgent.isStopped = true;
            yield return new WaitForSeconds(pauseTime);
            myNavMeshAgent.isStopped = false;
            enemyMaster.isNavPaused = false;
        }

        void DisableNav()
        {
            StopAllCoroutines();
            // isNavPaused is left true and the agent is disabled, so the pursue and wander parts,
            // which check both, skip their Update.
            enemyMaster.isNavPaused = true;
            myNavMeshAgent.isStopped = false;
            myNavMeshAgent.enabled = false;
        }
    }
}
