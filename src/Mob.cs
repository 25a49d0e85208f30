/*
 * Drives a networked AI soldier built from the Enemy_* components on its object. On the master
 * client, Start enables the navigation and detection components so the AI runs there. Other
 * clients instead read the bot's name, country, stats and weapon from RoomController after a short
 * delay. A bot is identified by its playerID, set on every client through a buffered RPC; playerID
 * minus 500000 is its slot. Only bots on the local player's team show a name label, turned toward
 * the main camera each frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DranoVel;

public class Mob : Photon.MonoBehaviour
{
    public int teamID; //TEAMLERE AYIRMA ICIN

    [HideInInspector]
    public Transform thisT;
    private bool isFiringRemote;
    public GameObject nameLabelTransform;
    public Text nameLabel;
    public Renderer playerFlagMeshRenderer;
    public Material[] dostFlagMaterial;
    public Texture[] bayrakTextures;

    public GameObject[] weapons;
    public GameObject selectedWeapon;

    internal struct State
    {
        internal double timestamp;
        internal Vector3 pos;
        internal Quaternion rot;
    }

    private int m_TimestampCount;
    float distanceToLatest;

    public SoldierAnimation soldierAnimation;

    private Transform _target;

    private Enemy_Master enemyMaster;
    private Enemy_Health enemyHealth;
    private Enemy_Attack enemyAttack;
    private Enemy_NavWander enemyNavWander;
    private Enemy_DestinationReached enemyDestinationReached;
    private Enemy_NavPursue enemyNavPursue;
    private Enemy_Detection enemyDetection;
    private Enemy_NavPause enemyNavPause;
    private Enemy_Reset enemyReset;
    private Enemy_Sounds enemySound;
    private UnityEngine.AI.NavMeshAgent navMeshAgent;
    private Enemy_Dismemberment dismemberment;
    private Animator myAnimator;
    private PlayerNetworkInfo playerNetworkInfo;

    /// <summary>
    /// Caches sibling components, then hooks the death and reset events so the name label hides on
    /// death and can reappear on respawn.
    /// </summary>
    private void OnEnable()
    {
        enemySound = GetComponent<Enemy_Sounds>();
        enemyReset = GetComponent<Enemy_Reset>();
        enemyNavPause = GetComponent<Enemy_NavPause>();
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

        enemyMaster.EventEnemyDie += CharIsDied;
        enemyMaster.EventEnemyReset += CharReborn;
    }

    private void OnDisable()
    {
        enemyMaster.EventEnemyDie -= CharIsDied;
        enemyMaster.EventEnemyReset -= CharReborn;
    }

    // Use this for initialization
    void Start()
    {
        if (PhotonNetwork.isMasterClient)
        {
            enemyNavPause.enabled = true; //Enablemazsan objeler gidip guzelce saklanmiyor bu sorunu yaratir
            enemyNavWander.enabled = true;
            enemyDetection.enabled = true;
            enemyDestinationReached.enabled = true;
            enemyNavPursue.enabled = true;
        }
        else
        {
            StartCoroutine(GetInfoFromServer());
        }
    }

    /// <summary>
    /// This Photon callback runs on every client when the master changes, but only the client that
    /// became master takes over the AI. It turns back on the components only the master runs,
    /// re-reads this bot's info and re-broadcasts its playerID.
    /// </summary>
    void OnMasterClientSwitched(PhotonPlayer newMasterClient) //ESKI MASTERCLIENT CIKTIYSA AI NE OLACAK
    {
        if (PhotonNetwork.isMasterClient) //ESKI MASTER TEKRAR GELDIYSE
        {
            enemyNavPause.enabled = true; //Enablemazsan objeler gidip guzelce saklanmiyor bu sorunu masterclient cikinca da sorunu yaratir
            enemyNavWander.enabled = true;
            enemyDetection.enabled = true;
            enemyDestinationReached.enabled = true;
            enemyNavPursue.enabled = true;
            enemyAttack.enabled = true;
            myAnimator.enabled = true;
            dismemberment.MemberObject();
            navMeshAgent.enabled = true;

            RoomController.Static.networkedSpawner.MasterDegisti();
            StartCoroutine(GetInfoFromServer());
            SendInfoToOthers(playerNetworkInfo.playerID);
            enemyReset.SetColliderTags();
        }
    }


    private void CharIsDied()
    {
        nameLabelTransform.SetActive(false);
    }

    private void CharReborn()
    {
        // Random.Range with floats gives a new delay between 0.5 and 1 seconds before the
        // respawned bot's first attack.
        enemyAttack.waitForAttack = Random.Range(0.5f, 1);
        RemoteCharReborn();
    }

    private void RemoteCharReborn()
    {
        if (playerNetworkInfo.teamID == GameSettings.ourTeam)
        {
            nameLabelTransform.SetActive(true);
        }
        
    }


    void Update()
    {
      FlagNamePositionUpdate();
    }

    void FlagNamePositionUpdate() //SADECE KENDI TEAMIMIZ GOZUKSUN
    {
        if (playerNetworkInfo.teamID == GameSettings.ourTeam)
        {
            // A missing or inactive cached camera is replaced by Camera.main. The label only turns
            // on the next frame after a camera is found.
            if (!mainCamera || !mainCamera.gameObject.activeInHierarchy)
            {
                //Make sure we always have a main camera
                if (Camera.main)
                {
                    mainCamera = Camera.main;
                    mainCameraT = mainCamera.transform;
                }
            }
            else
            {
                //Make the name face the main camera
                nameLabelTransform.transform.LookAt(mainCameraT.position);
            }
        }
      
    }

    public void SetNameFlag()
    {
    if (playerNetworkInfo.teamID == GameSettings.ourTeam)
    {
        nameLabel.text = "" + playerNetworkInfo.playerName;
        nameLabel.color = Color.green;
        nameLabelTransform.SetActive(true);
        // Bot IDs start at 500000, so bot 500003 uses flag material 3, which gets the texture for
        // its countryID. dostFlagMaterial must hold an entry for every bot slot.
        dostFlagMaterial[playerNetworkInfo.playerID - 500000].mainTexture = bayrakTextures[playerNetworkInfo.countryID];
        playerFlagMeshRenderer.sharedMaterial = dostFlagMaterial[playerNetworkInfo.playerID - 500000];
        playerFlagMeshRenderer.transform.localScale = Vector3.zero;
        }
    else
    nameLabelTransform.SetActive(false);
    }


	private Vector3 playerPos = Vector3.zero;
	public Vector3 aimPos = Vector3.zero;
	private Vector3 smoothAimPos = Vector3.zero;
	private float positionSmoother = 17.5f;

    State[] m_BufferedState = new State[20];

    private Camera mainCamera;
    private Transform mainCameraT;

    private int receivedMovementState = -1;
    private double interpolationBackTime = .37;

    public void SendInfoToOthers(int playerID)
    {
        // AllBuffered also runs the RPC locally and keeps it for clients that join later, so every
        // copy of the bot ends up with the same playerID.
        enemyMaster.pv.RPC("Remote_SendInfoToOthers", PhotonTargets.AllBuffered, playerID);
    }

    [PunRPC]
    public void Remote_SendInfoToOthers(int playerID)
    {
        playerNetworkInfo.playerID = playerID;
    }

    IEnumerator GetInfoFromServer()
    {
        // The lookups below all key on playerID, which on non-master clients is written by
        // Remote_SendInfoToOthers. They therefore depend on that RPC having arrived during this
        // wait.
        yield return new WaitForSeconds(0.5f);
        GetName();
        GetCountryID();
        GetKillCount();
        GetDeathCount();
        yield return new WaitForSeconds(0.15f);
        // The label and flag are built only after name and country are filled in, since
        // SetNameFlag reads both.
        SetNameFlag();
        GetWeaponIndex();
    }

    void GetName()
    {
        playerNetworkInfo.playerName = "" + RoomController.Static.GetAIName(playerNetworkInfo.playerID);
    }

    void GetCountryID()
    {
        playerNetworkInfo.countryID = RoomController.Static.GetAICountryID(playerNetworkInfo.playerID);
    }

    void GetKillCount()
    {
        playerNetworkInfo.killCount = RoomController.Static.GetAIKillCount(playerNetworkInfo.playerID);
    }

    void GetDeathCount()
    {
        playerNetworkInfo.deathCount = RoomController.Static.GetAIDeathCount(playerNetworkInfo.playerID);
    }

    public void GetWeaponIndex()
    {
        playerNetworkInfo.weaponIndex = RoomController.Static.GetAIWeaponIndex(playerNetworkInfo.playerID);

        // Only the weapon whose index matches is activated, and its muzzle flash, sound, damage,
        // clip size and rate are copied into Enemy_Attack and Enemy_Sounds. If no index matches,
        // nothing changes.
        for (int i = 0; i < weapons.Length; i++)
        {
            if (i == playerNetworkInfo.weaponIndex)
            {
                weapons[i].SetActive(true);
                selectedWeapon = weapons[i];
                enemyAttack.bulletMuzzle = selectedWeapon.GetComponent<Enemy_Weapon>().muzzleFlash;
                enemySound.attack = selectedWeapon.GetComponent<Enemy_Weapon>().fireSound;
                enemyAttack.AttackDamage = selectedWeapon.GetComponent<Enemy_Weapon>().damage;
                enemyAttack.bulletClip = selectedWeapon.GetComponent<Enemy_Weapon>().bulletClip;
                enemyAttack.attackRate = selectedWeapon.GetComponent<Enemy_Weapon>().attackRate;
            }
        }
    }

	/// <summary>
	/// Places the body at a point 0.37 seconds in the past, between the two buffered samples around
	/// that time; index 0 holds the newest sample. Example: samples at 10.0 and 9.9 and a network
	/// time of 10.32 give a time of 9.95. The loop stops at 9.9, t = 0.05 / 0.1 = 0.5, so the body
	/// sits halfway.
	/// </summary>
	private void InterpolatePosition()
	{
        //Calculate pos
		distanceToLatest = Vector3.Distance(thisT.position, m_BufferedState [0].pos);
        double interpolationTime = PhotonNetwork.time - interpolationBackTime;

        if (m_BufferedState[0].timestamp > interpolationTime)
        {
            for (int i = 0; i < m_TimestampCount; i++)
            {
                // The oldest filled sample also ends the search. A time older than the whole
                // buffer then gives a negative t, which Lerp clamps to 0, so the body sits on that
                // oldest sample.
                if (m_BufferedState[i].timestamp <= interpolationTime || i == m_TimestampCount - 1)
                {
                    State rhs = m_BufferedState[Mathf.Max(i - 1, 0)];
                    State lhs = m_BufferedState[i];

                    double length = rhs.timestamp - lhs.timestamp;
                    float t = 0.0F;

                    // Two samples with nearly equal timestamps would mean dividing by almost zero,
                    // so t stays 0 and the older sample is used.
                    if (length > 0.0001)
                    {
                        t = (float)((interpolationTime - lhs.timestamp) / length);
                    }

                    thisT.position = Vector3.Lerp(lhs.pos, rhs.pos, t);
                    break;
                }
            }
        }
        else
        {
            // If the newest sample is no later than the interpolation time, there is nothing to
            // blend toward, so the body snaps to it.
            thisT.position = m_BufferedState[0].pos;
        }
	}
   
}
