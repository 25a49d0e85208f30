/*
 * Drives an enemy's attacks: each frame it counts down a start delay, then at most once per
 * attackRate seconds checks range to the target set through Enemy_Master events. Melee enemies and
 * offline rangers raise Enemy_Master's attack event; networked rangers fire a hitscan ray with a
 * distance-based hit chance. OnEnemyAttack and the Photon RPC OnEnemyAttackRemote deal melee or
 * ranged damage, and only the master client applies it online. ghostMessage carries the damage and
 * attacker ID to the damage methods, and bulletClip with reloaded gates firing during a 2.5 second
 * reload.
 */
using UnityEngine;
using System.Collections;

namespace DranoVel
{
    public class Enemy_Attack : MonoBehaviour
    {

        private Enemy_Master enemyMaster;
        private UnityEngine.AI.NavMeshAgent myNavMeshAgent;
        private Enemy_Sounds enemySound;
        private PlayerNetworkInfo _playerNetworkInfo;

        private Transform attackTarget;
        private Transform myTransform;

        /// <summary>
        /// Seconds between attack attempts; with 1, TryToAttack checks range at most once a second.
        /// </summary>
        public float attackRate = 1f;
        private float nextAttack;
        /// <summary>
        /// Copied into ghostMessage[0] in OnEnable, so a change after enabling takes effect only on
        /// the next enable.
        /// </summary>
        public int AttackDamage = 100;

        [Header("-WeaponStats-")]
        public int bulletClip;
        /// <summary>
        /// While false, TryToAttack does nothing at all, not even turning toward the target.
        /// </summary>
        private bool reloaded = true;

        [Header("-Random Saldiri Mesafesi-")]
        public bool randomRange;
        public float minRandomRange;
        public float maxRandomRange;
        public float attackRegularRange = 3.5f;

        [Header("-Melee veya Ranger-")]
        public bool rangerClass;
        public Transform bulletEmitter;
        public GameObject bullet;
        public bool hasParticles;
        public ParticleSystem bulletParticles;
        public MeshRenderer bulletMuzzle;
        public float bulletForwardForce;
        public Rigidbody bulletRigidBody;
        RaycastHit hit_AutoFire;
        Vector3 fireDirection_AutoFire;
        Vector3 firePoint_AutoFire;

        /// <summary>
        /// Slot 0 holds AttackDamage and, for networked enemies, slot 1 holds this enemy's
        /// playerID; the array is passed whole to DamageGhost and DamageAI.
        /// </summary>
        float[] ghostMessage = new float[3];

        int randomHit;
        /// <summary>
        /// Overwritten by HitChanceHesapla before each roll, so this starting value is not used by
        /// ShotRaycast.
        /// </summary>
        int hitChance = 30;
        float targetDistance;
        /// <summary>
        /// Set from IQHesapla in Start to 0, 10 or 15 and subtracted from the hit chance in every
        /// distance band up to 100.
        /// </summary>
        public int iqSeviye;
        /// <summary>
        /// Counts down in Update; no attack is tried until it drops below zero, giving a start
        /// delay of this many seconds.
        /// </summary>
        public float waitForAttack = 1f;

        private Animator myAnimator;

        private Transform chest;
        public Vector3 offsetAim;
        public float timeSpeed = 1f;
        private Quaternion last_world_rotation;
        private Quaternion rotation;


        /// <summary>
        /// Runs on each enable, so the event handlers are added again after every disable and the
        /// random range is rolled again.
        /// </summary>
        private void OnEnable()
        {
            SetInitialReferences();

            enemyMaster.EventEnemyDie += Disable;
            enemyMaster.EventEnemySetNavTarget += SetAttackTarget;
            enemyMaster.EventEnemyLostTarget += ResumeNavMesh;

            ghostMessage[0] = AttackDamage;

            if (enemyMaster.networked)
            {
                ghostMessage[1] = _playerNetworkInfo.playerID;
            }

            if (randomRange)
            {
                // Example: minRandomRange 5 and maxRandomRange 10 might give 7.3, so the agent
                // stops at 6.3, one unit inside attack reach.
                attackRegularRange = Random.Range(minRandomRange, maxRandomRange);
                if (!enemyMaster.networked)
                {
                    myNavMeshAgent.stoppingDistance = attackRegularRange - 1f;
                }
                else
                {
                    myNavMeshAgent.stoppingDistance = attackRegularRange - 1f;
                }
            }
            else
            {
                myNavMeshAgent.stoppingDistance = attackRegularRange - 1f;
            }

        }


        /// <summary>
        /// Removes the same three handlers OnEnable added, so re-enabling does not register them
        /// twice.
        /// </summary>
        private void OnDisable()
        {
            enemyMaster.EventEnemyDie -= Disable;
            enemyMaster.EventEnemySetNavTarget -= SetAttackTarget;
            enemyMaster.EventEnemyLostTarget -= ResumeNavMesh;
        }


        void Start()
        {
            // Unparenting the bullet keeps it from moving with the enemy once it has been fired.
            if (rangerClass)
            {
                bullet.transform.SetParent(null);
            }

            IQHesapla();
        }


        void Update()
        {

            waitForAttack -= Time.deltaTime;

            // When stopAI is true the countdown keeps running but no attack is tried.
            if (waitForAttack < 0 && enemyMaster.stopAI == false)
            {
                TryToAttack();
            }

        }

        void LateUpdate()
        {

            // LateUpdate runs after the Animator poses the skeleton, so the chest rotation set
            // here is what gets drawn this frame.
            if (enemyMaster.networked && attackTarget != null)
            {
                RotateBoneToTarget(attackTarget);
            }
        }

        void IQHesapla()
        {
            // Random.Range with int bounds excludes the upper one, so the result is 0, 1 or 2 with
            // equal odds.
            int randomIQvariable = Random.Range(0, 3);
            if (randomIQvariable == 0)
            {
                iqSeviye = 0;
            }
            else if (randomIQvariable == 1)
            {
                iqSeviye = 10;
            }
            else
            {
                iqSeviye = 15;
            }
        }

        void SetInitialReferences()
        {
            enemyMaster = GetComponent<Enemy_Master>();
            _playerNetworkInfo = GetComponent<PlayerNetworkInfo>();
            enemySound = GetComponent<Enemy_Sounds>();
            myTransform = transform;

            if (GetComponent<UnityEngine.AI.NavMeshAgent>() != null)
            {
                myNavMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
            }
            if (GetComponent<Animator>() != null)
            {
                myAnimator = GetComponent<Animator>();
                // chest stays null when there is no Animator, and RotateBoneToTarget reads it for
                // networked enemies with a target.
                chest = myAnimator.GetBoneTransform(HumanBodyBones.Spine);
            }

        }


        void SetAttackTarget(Transform targetTransform)
        {
            attackTarget = targetTransform;
        }


        void ResumeNavMesh()
        {
        }


        void TryToAttack()
        {

            if (attackTarget != null && reloaded)
            {
                // COUNT TIME IF WE CAN ATTACK

                if (Time.time > nextAttack)
                {
                    // Setting the next time before the range check means an out-of-range check
                    // still uses up the attack slot.
                    nextAttack = Time.time + attackRate;
                    // CHECK DISTANCE, IF IN REACH - ATTACK
                    targetDistance = Vector3.Distance(myTransform.position, attackTarget.position);

                    if (targetDistance <= attackRegularRange)
                    {

                        if (enemyMaster.myTarget != null)
                        {
                            // Using this enemy's own height keeps SmoothLook turning on the
                            // horizontal plane only, with no tilt up or down.
                            Vector3 newEnemyPos = new Vector3(attackTarget.position.x, myTransform.position.y, attackTarget.position.z);
                            SmoothLook(newEnemyPos);

                            // Only networked rangers take the raycast path; offline rangers and
                            // all melee enemies raise the attack event instead.
                            if (rangerClass)
                            {
                                if (enemyMaster.networked)
                                {
                                    ShotRaycast();
                                }
                                else
                                {
                                    enemyMaster.CallEventEnemyAttack();
                                }

                            }
                            else
                            {
                                enemyMaster.CallEventEnemyAttack();
                            }

                        }
                    }
                }
                else
                {
                    // Between attack slots the enemy keeps turning toward the target each frame.
                    Vector3 newEnemyPos = new Vector3(attackTarget.position.x, myTransform.position.y, attackTarget.position.z);
                    SmoothLook(newEnemyPos);
                }
            }

        } // void TryToAttack() bitti

        void SmoothLook(Vector3 newDirection)
        {
            Quaternion neededRotation = Quaternion.LookRotation(newDirection - transform.position);

            // Moves a fraction Time.deltaTime × 4 of the way each call, about 0.067 at 60 frames
            // per second, so turning is gradual.
            transform.rotation = Quaternion.Slerp(transform.rotation, neededRotation, Time.deltaTime * 4f);
        }



        void RotateBoneToTarget(Transform target)
        {

            rotation = Quaternion.LookRotation(target.position - chest.position) * Quaternion.Euler(offsetAim);
            // Blends from the stored last rotation, not chest.rotation, because the Animator
            // overwrites the bone every frame and a fresh start would undo the blend.
            chest.rotation = Quaternion.Slerp(last_world_rotation, rotation, Time.deltaTime * timeSpeed);
            last_world_rotation = chest.rotation;

        }

        /// <summary>
        /// Picks a percentage from distance bands minus iqSeviye. Example: at 45 units with
        /// iqSeviye 10, 45 &gt; 40 gives 50 - 10 = 40; ShotRaycast then hits when a roll of 0 to 99
        /// is below 40, a 40% chance. Beyond 100 units it is a flat 20 whatever iqSeviye is, and
        /// within 5 units with iqSeviye 0 it is 100, which every roll passes.
        /// </summary>
        void HitChanceHesapla(float _targetDistance)
        {

            if (_targetDistance > 100f)
            {
                hitChance = 20;
            }
            else if (_targetDistance > 80f)
            {
                hitChance = 25 - iqSeviye;
            }
            else if (_targetDistance > 60f)
            {
                hitChance = 35 - iqSeviye;
            }
            else if (_targetDistance > 40f)
            {
                hitChance = 50 - iqSeviye;
            }
            else if (_targetDistance > 20f)
            {
                hitChance = 60 - iqSeviye;
            }
            else if (_targetDistance > 10f)
            {
                hitChance = 70 - iqSeviye;
            }
            else if (_targetDistance > 5f)
            {
                hitChance = 80 - iqSeviye;
            }
            else
            {
                hitChance = 100 - iqSeviye;
            }
        }

        /// <summary>
        /// Aims the emitter and casts one ray. A hit on a player body, another enemy or a "Dost"
        /// object uses up a bullet, stops movement, raises the attack event, sends the muzzle
        /// effect to every client and rolls for damage. A hit on anything else raises the
        /// lost-target event, and a miss of all colliders does nothing.
        /// </summary>
        public void ShotRaycast()
        {
            AimToTarget();

            // The scale of 100 affects only the length DrawRay shows; the ray's reach is the 120
            // passed to Raycast.
            fireDirection_AutoFire = bulletEmitter.forward * 100f;
            firePoint_AutoFire = bulletEmitter.position;

            if (Physics.Raycast(firePoint_AutoFire, fireDirection_AutoFire, out hit_AutoFire, 120f))
            {
                Debug.DrawRay(bulletEmitter.position, fireDirection_AutoFire, Color.red, 0.1f);
                if (hit_AutoFire.transform.CompareTag("Body") || hit_AutoFire.transform.CompareTag("BodyAI"))
                {

                    DecreaseBullet();
                    enemyMaster.CallEventEnemyStopMove();
                    enemyMaster.CallEventEnemyAttack();

                    // The RPC goes to all clients so each one plays the sound and muzzle flash.
                    enemyMaster.pv.RPC("RemoteAttackGraphics", PhotonTargets.All);
                    // HIT CHANCE
                    HitChanceHesapla(targetDistance);

                    // HitChanceHesapla uses targetDistance from TryToAttack's last range check,
                    // not the distance to this ray's hit point.
                    randomHit = Random.Range(0, 100);

                    if (hitChance > randomHit)
                    {

                        if (hit_AutoFire.transform.GetComponentInParent<PlayerNetwork>() != null)
                        {
                            // Damage is applied only when the hit object's team differs from this
                            // enemy's teamID.
                            if (hit_AutoFire.transform.GetComponentInParent<PlayerNetworkInfo>().teamID != _playerNetworkInfo.teamID)
                            {
                                hit_AutoFire.transform.GetComponentInParent<PlayerNetwork>().DamageAI(ghostMessage, _playerNetworkInfo.playerID,
                                                                                                      gameObject.transform.position);

                                ParticleManager.Static.BloodParticle(hit_AutoFire.point, hit_AutoFire.normal);
                            }
                        }
                    }


                }
                else if(hit_AutoFire.transform.GetComponentInParent<Enemy_Reset>() != null)
                {
                    enemyMaster.CallEventEnemyStopMove();
                    enemyMaster.CallEventEnemyAttack();
                    DecreaseBullet();
                    enemyMaster.pv.RPC("RemoteAttackGraphics", PhotonTargets.All);

                    // HIT CHANCE
                    HitChanceHesapla(targetDistance);
                    randomHit = Random.Range(0, 100);

                    if (hitChance > randomHit)
                    {
                        if (hit_AutoFire.transform.GetComponentInParent<PlayerNetworkInfo>().teamID != _playerNetworkInfo.teamID)
                        {
                            // Damage to another enemy always goes through the Enemy_TakeDamage on
                            // its first hitBox entry, whichever collider the ray struck.
                            hit_AutoFire.transform.GetComponentInParent<Enemy_Reset>().hitBox[0].transform.GetComponent
                            <Enemy_TakeDamage>().ProcessDamageAI(ghostMessage[0], _playerNetworkInfo.playerID, _playerNetworkInfo.teamID, _playerNetworkInfo.weaponIndex);
                            ParticleManager.Static.BloodParticle(hit_AutoFire.point, hit_AutoFire.normal);
                        }
                    }
                }
                else if (hit_AutoFire.transform.CompareTag("Dost"))
                {
                    enemyMaster.CallEventEnemyStopMove();
                    enemyMaster.CallEventEnemyAttack();
                    DecreaseBullet();
                    enemyMaster.pv.RPC("RemoteAttackGraphics", PhotonTargets.All);

                    // HIT CHANCE
                    HitChanceHesapla(targetDistance);
                    randomHit = Random.Range(0, 100);

                    if (hitChance > randomHit)
                    {

                        if (hit_AutoFire.transform.GetComponentInParent<PlayerNetwork>() != null)
                        {
                            if (hit_AutoFire.transform.GetComponentInParent<PlayerNetworkInfo>().teamID != _playerNetworkInfo.teamID)
                            {
                                hit_AutoFire.transform.GetComponentInParent<PlayerNetwork>().DamageAI(ghostMessage, _playerNetworkInfo.playerID,
                                                                                                      gameObject.transform.position);

                                ParticleManager.Static.BloodParticle(hit_AutoFire.point, hit_AutoFire.normal);
                            }
                        }
                    }

                }
                else
                {
                    // Hitting anything that is not a valid target, such as a wall, drops the
                    // current target.
                    enemyMaster.CallEventEnemyLostTarget();
                }

            }

        }

        [PunRPC]
        public void RemoteAttackGraphics()
        {
            enemySound.PlayAttack();
            StartCoroutine(Muzzle());
        }

        void DecreaseBullet()
        {
            // Example: bulletClip 30 allows 30 counted hits, then the 2.5 second reload starts.
            bulletClip--;
            if (bulletClip <= 0)
            {
                //RELOAD
                reloaded = false;
                // Setting reloaded to false first makes TryToAttack skip every frame until
                // CompleteReloading sets it back.
                enemyMaster.CallEventEnemyReload();
                StartCoroutine(CompleteReloading());
            }
        }

        IEnumerator CompleteReloading()
        {
            yield return new WaitForSeconds(2.5f);
            // Refills to 30 whatever bulletClip was set to in the inspector.
            bulletClip = 30;
            reloaded = true;
        }

        IEnumerator Muzzle()
        {
            bulletMuzzle.enabled = true;
            yield return new WaitForSeconds(0.05f);
            bulletMuzzle.enabled = false;
        }

        /// <summary>
        /// Offline, only melee enemies deal damage here; online, the attack is sent to every
        /// client, which calls OnEnemyAttackRemote with this enemy's playerID.
        /// </summary>
        public void OnEnemyAttack()
        {
            if (!enemyMaster.networked)
            {
                if (attackTarget != null)
                {

                    if (rangerClass == false)
                    {
                        if (Vector3.Distance(myTransform.position, attackTarget.position) <= attackRegularRange)
                        {
                            if (attackTarget.GetComponent<PlayerNetwork>() != null)
                            {
                                enemySound.PlayAttack();

                                Vector3 dirToTarget = attackTarget.position - myTransform.position;

                                // dirToTarget is not normalized, so the test is distance ×
                                // cos(angle) > 0.5. Example: at 2 units the target must sit within
                                // about 75 degrees of forward, where cos is above 0.25.
                                if (Vector3.Dot(dirToTarget, myTransform.forward) > 0.5f)
                                {
                                    attackTarget.GetComponent<PlayerNetwork>().DamageGhost(ghostMessage, gameObject.transform.position);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                enemyMaster.pv.RPC("OnEnemyAttackRemote", PhotonTargets.All, _playerNetworkInfo.playerID);
            }
        }

        /// <summary>
        /// Every client plays the ranged sound, but only the master client raycasts and applies
        /// damage, so each attack is counted once.
        /// </summary>
        [PunRPC]
        public void OnEnemyAttackRemote(int killerID)
        {
            Debug.Log("OnEnemyAttackRemote");

            if (rangerClass)
            {
                Debug.Log("rangerClass");
                enemySound.PlayAttack();

                if (PhotonNetwork.isMasterClient)
                {
                    fireDirection_AutoFire = bulletEmitter.forward * 100f;
                    // Since fireDirection_AutoFire is forward × 100, this starts the ray 0.1 units
                    // ahead of the emitter.
                    firePoint_AutoFire = bulletEmitter.position + fireDirection_AutoFire * 0.001f;

                    if (Physics.Raycast(firePoint_AutoFire, fireDirection_AutoFire, out hit_AutoFire, 120f))
                    {
                        Debug.DrawRay(bulletEmitter.position, fireDirection_AutoFire, Color.red, 0.1f);

                        // Unlike ShotRaycast, only the "Body" tag is checked here, and damage goes
                        // through the hit object's HitBox with no hit-chance roll or team check.
                        if (hit_AutoFire.transform.CompareTag("Body"))
                        {
                            if (hit_AutoFire.transform.GetComponent<HitBox>() != null)
                            {
                                hit_AutoFire.transform.GetComponent<HitBox>().DamageFromAI(ghostMessage, hit_AutoFire.point,
                                                                                               killerID, _playerNetworkInfo.weaponIndex);
                            }
                        }
                        else if(hit_AutoFire.transform.GetComponentInParent<Enemy_Reset>() != null)
                        {
                            hit_AutoFire.transform.GetComponentInParent<Enemy_Reset>().hitBox[0].transform.GetComponent
                            <Enemy_TakeDamage>().ProcessDamageAI(ghostMessage[0], _playerNetworkInfo.playerID, _playerNetworkInfo.teamID, _playerNetworkInfo.weaponIndex);
                        }
                    }
                }
            }
            else
            {
                // For melee, only the master client plays the sound and applies damage, using the
                // same range and facing tests as OnEnemyAttack.
                if (PhotonNetwork.isMasterClient)
                {
                    if (attackTarget != null)
                    {
                        if (Vector3.Distance(myTransform.position, attackTarget.position) <= attackRegularRange)
                        {
                            enemySound.PlayAttack();

                            Vector3 dirToTarget = attackTarget.position - myTransform.position;

                            if (Vector3.Dot(dirToTarget, myTransform.forward) > 0.5f)
                            {
                                if (attackTarget.GetComponent<PlayerNetwork>() != null)
                                {
                                    attackTarget.GetComponent<PlayerNetwork>().DamageGhost(ghostMessage, gameObject.transform.position);
                                }
                                else if(attackTarget.GetComponent<Enemy_Reset>() != null)
                                {
                                    attackTarget.GetComponent<Enemy_Reset>().hitBox[0].transform.GetComponent
                                    <Enemy_TakeDamage>().ProcessDamageAI(ghostMessage[0], _playerNetworkInfo.playerID, _playerNetworkInfo.teamID, _playerNetworkInfo.weaponIndex);

                                }
                            }
                        }
                    }
                    else
                    {
                        // With no target, the master client only plays the attack sound.
                        enemySound.PlayAttack();
                    }
                }
            }
        }

        /// <summary>
        /// Aims at the target's pivot plus 1 unit of height online or 0.5 offline; attackTarget
        /// must be set before this is called.
        /// </summary>
        void AimToTarget()
        {
            if (enemyMaster.networked)
            {
                bulletEmitter.transform.LookAt(new Vector3(attackTarget.position.x, attackTarget.position.y + 1f, attackTarget.position.z));
            }
            else
            {
                bulletEmitter.transform.LookAt(new Vector3(attackTarget.position.x, attackTarget.position.y + 0.5f, attackTarget.position.z));
            }
        }


        /// <summary>
        /// Fires the single reused projectile: it is moved to the emitter, activated, pushed
        /// forward and hidden again 0.05 seconds later.
        /// </summary>
        public void Shot()
        {

            //SET CORRECT AIM
            AimToTarget();


            //ATTACK SOUND
            enemySound.PlayAttack();


            //PLAY PARTICLE
            PlayParticle();




            // Waking the rigidbody first lets the AddForce below act on it, since BulletDisable
            // puts it to sleep.
            bulletRigidBody.WakeUp();
            bullet.transform.position = bulletEmitter.position;
            bullet.transform.rotation = bulletEmitter.rotation;
            bullet.SetActive(true);
            // The force uses the bullet's forward, which matches the emitter after the rotation
            // copy above.
            bulletRigidBody.AddForce(bullet.transform.forward * bulletForwardForce);


            StartCoroutine(BulletDisable());
        }


        void PlayParticle()
        {
            if (hasParticles)
            {
                // Stopping first restarts the particles from the beginning even if the last burst
                // is still playing.
                bulletParticles.Stop();
                bulletParticles.Play();
            }

        }


        IEnumerator BulletDisable()
        {
            yield return new WaitForSeconds(0.05f);
            bulletRigidBody.Sleep();
            bullet.SetActive(false);
        }


        /// <summary>
        /// Called on the enemy's death event; disabling the component also runs OnDisable, which
        /// removes the event handlers.
        /// </summary>
        void Disable()
        {
            bulletClip = 30;
            this.enabled = false;
        }


    } // Enemy_Attack class
} // DranoVel namespace
