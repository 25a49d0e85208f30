using System.Collections;
using UnityEngine;

namespace DranoVel
{
    /// <summary>
    /// Takes the damage the hit boxes report. At zero the enemy dies: a networked bot is credited
    /// to its killer and comes back at a team point after respawnDelay; a pooled (campaign) enemy
    /// is counted for the player, drops a pickup and goes inactive for the pool to reuse.
    /// </summary>
    public class Enemy_Health : MonoBehaviour
    {
        public int enemyHealth = 100;
        public int maxHealth = 100;
        public float respawnDelay = 3f;

        private Enemy_Master enemyMaster;
        private Enemy_Reset enemyReset;
        private Enemy_Sounds enemySounds;
        private PlayerNetworkInfo playerNetworkInfo;
        private bool dead;
        private int lastWeaponIndex;
        private int lastMultiplier;

        void OnEnable()
        {
            enemyMaster = GetComponent<Enemy_Master>();
            enemyReset = GetComponent<Enemy_Reset>();
            enemySounds = GetComponent<Enemy_Sounds>();
            playerNetworkInfo = GetComponent<PlayerNetworkInfo>();
            Refill();
            enemyMaster.EventEnemyDeductHealth += DeductHealth;
            enemyMaster.EventEnemyReset += Refill;
        }

        void OnDisable()
        {
            enemyMaster.EventEnemyDeductHealth -= DeductHealth;
            enemyMaster.EventEnemyReset -= Refill;
        }

        void Refill()
        {
            enemyHealth = maxHealth;
            dead = false;
        }

        void DeductHealth(int damage, int killerID, int killerTeamID, int weaponIndex, int multiplier)
        {
            if (dead)
                return;
            enemyHealth -= damage * multiplier;
            lastWeaponIndex = weaponIndex;
            lastMultiplier = multiplier;
            if (enemyHealth > 0)
                return;
            enemyHealth = 0;
            dead = true;
            if (enemyMaster.networked)
            {
                enemyMaster.pv.RPC("RemoteEnemyDie", PhotonTargets.All, killerID, lastWeaponIndex, lastMultiplier > 1);
            }
            else
            {
                enemyMaster.CallEventEnemyDie();
                // A campaign kill counts for the level's finish and the reward, and leaves a pickup.
                NGUI_Control.Static.sp_DeadPlayerCount++;
                RewardSystem.Static.KillEkle(lastMultiplier > 1);
                Drop(ProbsPoolManager.Instance, transform.position);
                StartCoroutine(BackToPool());
            }
        }

        static void Drop(ProbsPoolManager drops, Vector3 at)
        {
            switch (Random.Range(0, 6))
            {
                case 0: drops.DropHealthBox(at); break;
                case 1: drops.DropArmorBox(at); break;
                case 2: drops.DropAmmoBox(at); break;
                case 3: drops.DropMoneyBox(at); break;
                case 4: drops.DropMoneyBagVideo(at); break;
                default: drops.DropHealthKit(at); break;
            }
        }

        [PunRPC]
        public void RemoteEnemyDie(int killerID, int weaponIndex, bool headshot)
        {
            dead = true;
            enemyHealth = 0;
            enemyMaster.CallEventEnemyDie();
            enemySounds._audioSource.PlayOneShot(enemySounds.death);
            if (PhotonNetwork.isMasterClient)
            {
                RoomController.Static.Kill(killerID, playerNetworkInfo.playerID, weaponIndex, headshot);
                StartCoroutine(Respawn());
            }
        }

        // Off and on again, so the parts restart as when the bot was made (its hit boxes come
        // back after the blinking protection), then reset at a team point.
        IEnumerator Respawn()
        {
            yield return new WaitForSeconds(respawnDelay);
            gameObject.SetActive(false);
            gameObject.SetActive(true);
            enemyReset.CallEnemyReset();
        }

        IEnumerator BackToPool()
        {
            yield return new WaitForSeconds(respawnDelay);
            gameObject.SetActive(false);
        }
    }
}
