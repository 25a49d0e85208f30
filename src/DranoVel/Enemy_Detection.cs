/*
 * Every checkRate seconds, this scans every PlayerNetwork and Enemy_Health in the scene and keeps
 * the closest living hostile no farther than detectRadius. It passes that target to Enemy_Master,
 * where pursuit and the other parts read myTarget. A set-target event fires only when the choice
 * changes, and death clears the target and stops the scans.
 */
using UnityEngine;

namespace DranoVel
{
    /// <summary>
    /// Looks for the nearest living hostile within detectRadius, the human players and the bots
    /// of the other team, and sets it as the nav target, or reports the target lost.
    /// </summary>
    public class Enemy_Detection : MonoBehaviour
    {
        public float detectRadius = 60f;
        public float checkRate = 0.5f;
        private float nextCheck;
        private Enemy_Master enemyMaster;
        private PlayerNetworkInfo myInfo;

        void OnEnable()
        {
            enemyMaster = GetComponent<Enemy_Master>();
            myInfo = GetComponent<PlayerNetworkInfo>();
            enemyMaster.EventEnemyDie += DisableThis;
        }

        void OnDisable()
        {
            enemyMaster.EventEnemyDie -= DisableThis;
        }

        void Update()
        {
            if (Time.time < nextCheck)
                return;
            // With checkRate 0.5, a check at time 10.0 schedules the next for 10.5 or the first
            // frame after it, and frames in between return early.
            nextCheck = Time.time + checkRate;
            Transform target = NearestHostile();
            if (target != null)
            {
                if (target != enemyMaster.myTarget)
                    enemyMaster.CallEventEnemySetNavTarget(target);
            }
            else if (enemyMaster.myTarget != null)
            {
                enemyMaster.CallEventEnemyLostTarget();
            }
        }

        Transform NearestHostile()
        {
            Transform nearest = null;
            // Starting best at the radius both caps the search and drops anything farther; a
            // distance exactly equal to it still counts, because Closer only rejects greater ones.
            float best = detectRadius;
            foreach (PlayerNetwork player in FindObjectsOfType<PlayerNetwork>())
                if (player.lb_health > 0 && Hostile(player.GetComponent<PlayerNetworkInfo>()))
                    Closer(player.transform, ref nearest, ref best);
            // A bot skips itself, and an enemy without PlayerNetworkInfo never targets other
            // enemies, since the myInfo check fails for it.
            foreach (Enemy_Health other in FindObjectsOfType<Enemy_Health>())
                if (other.gameObject != gameObject && other.enemyHealth > 0 && myInfo != null && Hostile(other.GetComponent<PlayerNetworkInfo>()))
                    Closer(other.transform, ref nearest, ref best);
            return nearest;
        }

        // Pooled enemies have no team: every player is hostile to them.
        bool Hostile(PlayerNetworkInfo other)
        {
            return myInfo == null || (other != null && other.teamID != myInfo.teamID);
        }

        void Closer(Transform candidate, ref Transform nearest, ref float best)
        {
            float distance = Vector3.Distance(transform.position, candidate.position);
            if (distance > best)
                return;
            best = distance;
            nearest = candidate;
        }

        void DisableThis()
        {
            enemyMaster.CallEventEnemyLostTarget();
            enabled = false;
        }
    }
}
