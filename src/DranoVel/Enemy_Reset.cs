/*
 * Brings a pooled enemy back into play, either on its own or over Photon. Each time the object is
 * enabled, it fetches its sibling components. When the enemy is networked, it also picks one of
 * three character meshes from the player ID and runs KursunIslemez, which keeps the hit boxes off
 * while the mesh blinks. CallEnemyReset picks a random spawn point for the enemy's team, resets
 * through EnemyReset and then raises the master's reset event. EnemyReset either re-enables the
 * components locally or sends RemoteEnemyReset to every client. SetColliderTags sends a buffered
 * RPC that tags the hit boxes by team.
 */
using System.Collections;
using System.Collections.Generic;
using DranoVel;
using UnityEngine;

namespace DranoVel
{
    public class Enemy_Reset : MonoBehaviour
    {
        public Collider[] hitBox;
        public GameObject[] characterMeshesGO;
        public SkinnedMeshRenderer characterMesh;
        public GameObject spawnEffectGO;
        public ParticleSystem spawnEffectParticle;
        private Enemy_Master enemyMaster;
        private Enemy_Health enemyHealth;
        private Enemy_Attack enemyAttack;
        private Enemy_NavWander enemyNavWander;
        private Enemy_DestinationReached enemyDestinationReached;
        private Enemy_NavPursue enemyNavPursue;
        private Enemy_Detection enemyDetection;
        private UnityEngine.AI.NavMeshAgent navMeshAgent;
        private Enemy_Dismemberment dismemberment;
        private Animator myAnimator;
        private PlayerNetworkInfo playerNetworkInfo;
        private Transform spawnPos;

        /// <summary>
        /// OnEnable runs again on every SetActive(true) from a pool, so each reuse fetches the
        /// references again and, for a networked enemy, replays the mesh choice and the blink.
        /// </summary>
        void OnEnable()
        {

            SetInitialReferences();

        }

        void OnDisable()
        {
        }

        void SetInitialReferences()
        {
            enemyMaster = GetComponent<Enemy_Master>();
            enemyHealth = GetComponent<Enemy_Health>();
            enemyAttack = GetComponent<Enemy_Attack>();
            enemyNavWander = GetComponent<Enemy_NavWander>();
            enemyDestinationReached = GetComponent<Enemy_DestinationReached>();
            enemyNavPursue = GetComponent<Enemy_NavPursue>();
            enemyDetection = GetComponent<Enemy_Detection>();
            navMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
            dismemberment = GetComponent<Enemy_Dismemberment>();
            myAnimator = GetComponent<Animator>();
            playerNetworkInfo = GetComponent<PlayerNetworkInfo>();
            
            // ApplyCharacterMesh must run before KursunIslemez, because the coroutine switches
            // characterMesh on and off and that field is set there.
            if (enemyMaster.networked)
            {
                ApplyCharacterMesh();
                StartCoroutine(KursunIslemez());
            }
        }
        
        /// <summary>
        /// All three entries are hidden first, so only the chosen one shows, and characterMeshesGO
        /// needs at least three entries. For example, playerID 7 gives 7 % 3 = 1, so entry 1 is
        /// shown and its SkinnedMeshRenderer becomes characterMesh.
        /// </summary>
        private void ApplyCharacterMesh()
        {
            characterMeshesGO[0].SetActive(false);
            characterMeshesGO[1].SetActive(false);
            characterMeshesGO[2].SetActive(false);
            characterMeshesGO[(playerNetworkInfo.playerID % 3)].SetActive(true);
            characterMesh = characterMeshesGO[(playerNetworkInfo.playerID % 3)].GetComponent<SkinnedMeshRenderer>();
        }

        /// <summary>
        /// The hit boxes and mesh go off, and the spawn effect restarts after 0.4 s. Then 22 steps
        /// of 0.1 s alternate hidden (even i) and shown (odd i). The last step, i = 21, is odd, so
        /// the mesh ends visible, and the hit boxes come back about 2.6 s after the start.
        /// </summary>
        IEnumerator KursunIslemez()
        {
            for (int i = 0; i < hitBox.Length; i++)
            {
                hitBox[i].enabled = false;
            }
            characterMesh.enabled = false;
            yield return new WaitForSeconds(0.4f);
            spawnEffectGO.SetActive(true);
            // Stop and Clear come before Play, so the effect starts from nothing even if particles
            // from an earlier spawn are still alive.
            spawnEffectParticle.Stop();
            spawnEffectParticle.Clear();
            spawnEffectParticle.Play();
            for (int i = 0; i < 22; i++)
            {
                if (i % 2 == 0)
                {
                    characterMesh.enabled = false;
                    yield return new WaitForSeconds(0.1f);
                }
                else
                {
                    characterMesh.enabled = true;
                    yield return new WaitForSeconds(0.1f);
                }
               
            }
            for (int i = 0; i < hitBox.Length; i++)
            {
                hitBox[i].enabled = true;
            }
        }

        public void CallEnemyReset()
        {
            // A team ID of 1 draws from the team A points, and every other value draws from team
            // B. Random.Range with int arguments excludes the upper bound, so the index always
            // falls inside the array.
            if (playerNetworkInfo.teamID == 1) {
                spawnPos = RoomController.Static.teamASpawnPoints[Random.Range(0, RoomController.Static.teamASpawnPoints.Length)];
                EnemyReset(spawnPos.position);
            }
            else
            { 
                spawnPos = RoomController.Static.teamBSpawnPoints[Random.Range(0, RoomController.Static.teamBSpawnPoints.Length)];
                EnemyReset(spawnPos.position);
            }

            // The event is raised only after EnemyReset has returned, that is, after the local
            // reset or after the RPC has been sent.
            enemyMaster.CallEventEnemyReset();
        }

        public void EnemyReset(Vector3 pos)
        {
            // Offline, the AI components and the NavMeshAgent are re-enabled here. Warp then moves
            // the agent to pos without pathfinding.
            if (!enemyMaster.networked)
            {
                enemyMaster.isNavPaused = false;
                enemyAttack.enabled = true;
                enemyNavWander.enabled = true;
                enemyDestinationReached.enabled = true;
                enemyNavPursue.enabled = true;
                enemyDetection.enabled = true;
                navMeshAgent.enabled = true;
                navMeshAgent.Warp(pos);
                dismemberment.MemberObject();
            }
            else
            {
                // PhotonTargets.All includes the sender, so this client runs RemoteEnemyReset as
                // well.
                enemyMaster.pv.RPC("RemoteEnemyReset", PhotonTargets.All, pos);
            }
        }

        [PunRPC]
        public void RemoteEnemyReset(Vector3 pos)
        {
            // The master client re-enables navigation and AI and warps the agent. Other clients
            // leave the agent alone, but set health back to maxHealth, call MemberObject, and
            // re-enable the animator, attack and detection.
            if (PhotonNetwork.isMasterClient)
            {
                enemyMaster.isNavPaused = false;
                enemyAttack.enabled = true;
                enemyNavWander.enabled = true;
                enemyDestinationReached.enabled = true;
                enemyNavPursue.enabled = true;
                enemyDetection.enabled = true;
                navMeshAgent.enabled = true;
                navMeshAgent.Warp(pos);
                dismemberment.MemberObject();
            }
            else
            {
                enemyHealth.enemyHealth = enemyHealth.maxHealth;
                dismemberment.MemberObject();
                myAnimator.enabled = true;
                enemyAttack.enabled = true;
                enemyDetection.enabled = true;
            }
        }

        public void SetColliderTags()
        {
            // AllBuffered keeps the call on the Photon server, so clients that join later also run
            // it.
            enemyMaster.pv.RPC("RemoteSetColliderTags", PhotonTargets.AllBuffered, null);
        }


        [PunRPC]
        IEnumerator RemoteSetColliderTags()
        {
            yield return new WaitForSeconds(1f);
            // After a one second wait, each hit box gets the tag "Dost" when this enemy's teamID
            // equals GameSettings.ourTeam, and "HitBox" otherwise.
            for (int i = 0; i < hitBox.Length; i++)
            {
                if (playerNetworkInfo.teamID == GameSettings.ourTeam)
                {
                    hitBox[i].tag = "Dost";
                }
                else
                {
                    hitBox[i].tag = "HitBox";
                }
            }
        }



    }
}
