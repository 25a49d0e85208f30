/*
 * Spawns and tracks the six bot soldiers of a match by slot: slots 0 to 2 are on team A and 3 to 5
 * on team B, each with network ID slot + 500000. The master client creates them one by one as
 * scene objects and registers their name, country and weapon with RoomController. Other clients
 * only gather the existing Mob objects and refresh the scoreboard. Ghost mode instead creates a
 * single opponent through RakipOlustur, and ReSpawn brings a dead bot back at a random spawn point
 * of its team.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Networked_Spawner : Photon.MonoBehaviour {

	public bool ghostModeTest;
    public string[] names;
	public string[] olusanNames;
	public string[] olusanNamesA;
	public string[] olusanNamesB;
    public GameObject[] playersCurrent = new GameObject[6];
    public GameObject[] teamAplayersCurrent;
    public GameObject[] teamBplayersCurrent;

	Mob[] mobs;

    public int[] killSayisiTeamA;
    public int[] deathSayisiTeamA;

    public int[] killSayisiTeamB;
    public int[] deathSayisiTeamB;

	public static Networked_Spawner Static;

    private void Awake()
    {
        Static = this;
    }

    int gelenPos;
    public string olenAdi;
    
	public bool ghostMode;
    public bool singleMode;

    public int teamAsayisi;
	public int teamBsayisi;

    public int ghostKill;
    public int ghostDeath;
    public int ghostTeamID;

    PhotonView pv;

    bool aiActive = true; 

    int[] countryID;

    // Use this for initialization
    void Start () {
		pv = GetComponent<PhotonView>();

		// A stored value of 0, or a missing key, means off; any other value means on.
		ghostMode = PlayerPrefs.GetInt("ghostMode", 0) == 0 ? false : true;
        singleMode = PlayerPrefs.GetInt("SingleMode", 0) == 0 ? false : true;
    }

	public void SpawnMobs(int masterTeamID) //LocalSpawn masterTeamID
	{
        StartCoroutine(SpawnMobsIEnumerator(masterTeamID));
	}

    float spawnSayac;

    bool isRespawnable;

    IEnumerator SpawnMobsIEnumerator(int masterTeamID)
    {
        // Only the master client creates bots, and only when the room allows respawning; everyone
        // else takes the else branch.
        isRespawnable = RoomController.Static.IsRespanwable();
        if (PhotonNetwork.isMasterClient && isRespawnable)
        {
			RoomController.Static.AIRespawn();
			teamAplayersCurrent = new GameObject[3];
			teamBplayersCurrent = new GameObject[3];

            // Teams alternate with random gaps of 1 to 2 seconds. With the master on team 2, team
            // A goes first (A0, B3, A1, B4, A2, B5); otherwise team B does.
            if (masterTeamID == 2)
            {
                spawnSayac = Random.Range(1f, 2f);
                yield return new WaitForSeconds(spawnSayac);
                CreateMob(1, 0);
                spawnSayac = Random.Range(1f, 2f);
                yield return new WaitForSeconds(spawnSayac);
                CreateMob(2, 3);
                spawnSayac = Random.Range(1f, 2f);
                yield return new WaitForSeconds(spawnSayac);
                CreateMob(1, 1);
                spawnSayac = Random.Range(1f, 2f);
                yield return new WaitForSeconds(spawnSayac);
                CreateMob(2, 4);
                spawnSayac = Random.Range(1f, 2f);
                yield return new WaitForSeconds(spawnSayac);
                CreateMob(1, 2);
                spawnSayac = Random.Range(1f, 2f);
                yield return new WaitForSeconds(spawnSayac);
                CreateMob(2, 5);
            }
            else
            {
                spawnSayac = Random.Range(1f, 2f);
                yield return new WaitForSeconds(spawnSayac);
                CreateMob(2, 3);
                spawnSayac = Random.Range(1f, 2f);
                yield return new WaitForSeconds(spawnSayac);
                CreateMob(1, 0);
                spawnSayac = Random.Range(1f, 2f);
                yield return new WaitForSeconds(spawnSayac);
                CreateMob(2, 4);
                spawnSayac = Random.Range(1f, 2f);
                yield return new WaitForSeconds(spawnSayac);
                CreateMob(1, 1);
                spawnSayac = Random.Range(1f, 2f);
                yield return new WaitForSeconds(spawnSayac);
                CreateMob(2, 5);
                spawnSayac = Random.Range(1f, 2f);
                yield return new WaitForSeconds(spawnSayac);
                CreateMob(1, 2);
            }
        }
        else //BAZILARI CONNECT TO PHOTON SUREYE RPC I ALAMADI ISIMLERI YANIYOR ONUN IMCUN YAPTIK
        {
            // Waits one frame, then fills playersCurrent in FindObjectsOfType order rather than by
            // slot. The array has six entries, so at most six Mob objects fit.
            yield return null;
            mobs = FindObjectsOfType<Mob>();
            for (int i = 0; i < mobs.Length; i++)
            {
                playersCurrent[i] = mobs[i].transform.gameObject;
            }
            StartCoroutine(ScoreboardUpdate());
        }
    }

    IEnumerator ScoreboardUpdate()
    {
        yield return new WaitForSeconds(0.2f);
        RoomController.Static.ShowScoreboard();
        yield return new WaitForSeconds(0.2f);
        RoomController.Static.ShowScoreboard();
        yield return new WaitForSeconds(0.2f);
        RoomController.Static.ShowScoreboard();
        yield return new WaitForSeconds(0.2f);
        RoomController.Static.ShowScoreboard();
        yield return new WaitForSeconds(0.2f);
        RoomController.Static.ShowScoreboard();
    }
    public void Resetle()
    {
    }
   
/// <summary>
/// The name and country arrays are created anew on every call, so afterwards only the entry for the
/// slot just created holds data.
/// </summary>
void CreateMob(int teamID, int playerID)
{
olusanNames = new string[6];
countryID = new int[6];
IsimVer(playerID, teamID);
if (teamID == 1) //ONLINE MOBU YARATMA TEAMA
{
    gelenPos = Random.Range(0, RoomController.Static.teamASpawnPoints.Length);
    // It is created as a scene object, so Photon ties it to the room rather than to the master.
    // Its buffered ID, tags, name flag and weapon are then set.
    playersCurrent[playerID] = PhotonNetwork.InstantiateSceneObject("SoldierA", RoomController.Static.teamASpawnPoints[gelenPos].position, Quaternion.identity, 0, null);
    playersCurrent[playerID].GetComponent<PlayerNetworkInfo>().playerName = olusanNames[playerID];
    playersCurrent[playerID].GetComponent<Mob>().SendInfoToOthers(playerID + 500000);
    playersCurrent[playerID].GetComponent<PlayerNetworkInfo>().countryID = countryID[playerID];
	playersCurrent[playerID].GetComponent<DranoVel.Enemy_Reset>().SetColliderTags();
    playersCurrent[playerID].GetComponent<Mob>().SetNameFlag();
    playersCurrent[playerID].GetComponent<Mob>().GetWeaponIndex();
			// RakipStats replaces the four stat arrays with new two-entry ones, so all bot kill
			// and death counts go back to 0 on each creation.
			RakipStats();
			teamAsayisi = 2;

    }

else //ONLINE MOBU YARATMA TEAMB
{
    gelenPos = Random.Range(0, RoomController.Static.teamBSpawnPoints.Length);
    playersCurrent[playerID] = PhotonNetwork.InstantiateSceneObject("SoldierB", RoomController.Static.teamBSpawnPoints[gelenPos].position, Quaternion.identity, 0, null);
    playersCurrent[playerID].GetComponent<PlayerNetworkInfo>().playerName = olusanNames[playerID];
    playersCurrent[playerID].GetComponent<Mob>().SendInfoToOthers(playerID + 500000);
    playersCurrent[playerID].GetComponent<PlayerNetworkInfo>().countryID = countryID[playerID];
	playersCurrent[playerID].GetComponent<DranoVel.Enemy_Reset>().SetColliderTags();
    playersCurrent[playerID].GetComponent<Mob>().SetNameFlag();
    playersCurrent[playerID].GetComponent<Mob>().GetWeaponIndex();
			RakipStats();
			teamBsayisi = 1;

}
	}

    /// <summary>
    /// Makes the ghost-mode (VS) opponent: 0 on team A, 1 on team B; in other modes nothing.
    /// </summary>
    public void RakipOlustur(int team)
    {
        if (!ghostMode)
            return;
        ghostTeamID = team;
        teamAplayersCurrent = new GameObject[3];
        teamBplayersCurrent = new GameObject[3];
        olusanNamesA = new string[3];
        olusanNamesB = new string[3];
        // Team 0 maps to slot 0 on team 1 and team 1 to slot 3 on team 2, matching the slot layout
        // used by SpawnMobsIEnumerator.
        int id = team * 3;
        CreateMob(team + 1, id);
        // The scoreboard's ghost rows read the opponent and its name from its team's lists.
        (team == 0 ? teamAplayersCurrent : teamBplayersCurrent)[0] = playersCurrent[id];
        (team == 0 ? olusanNamesA : olusanNamesB)[0] = olusanNames[id];
    }

    int randomWeaponIndex;

    void GiveRandomWeapon()
    {
        // Random.Range with ints excludes the upper bound, so the index runs from 0 to 9.
        randomWeaponIndex = Random.Range(0, 10);
    }

	public void IsimVer(int playerID, int teamID){ //Diger botlara gozukmesi icin burda photonnetworka ekliyoruz roomdaki
		//getting info from main menu
		olusanNames[playerID] = "" + PlayerPrefs.GetString("rakipName" + playerID, "玩家 " + Random.Range(0,100000));
        countryID[playerID] = PlayerPrefs.GetInt("rakipUlke" + playerID, 0);
        GiveRandomWeapon();
		RoomController.Static.AddBotsInfoToRoom(playerID + 500000, olusanNames[playerID], countryID[playerID], teamID, randomWeaponIndex);
	}

    void RakipStats()
    {
        killSayisiTeamA = new int[2];
        killSayisiTeamB = new int[2];

        deathSayisiTeamA = new int[2];
        deathSayisiTeamB = new int[2];
    }

    public void MasterDegisti()
    {
    }

    /// <summary>
    /// Every second it checks each slot and, on the master client, respawns any inactive bot after
    /// a further second. It then starts a fresh copy of itself, so it keeps running until the
    /// object's coroutines are stopped.
    /// </summary>
    IEnumerator OleniYarat()
    { 
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < playersCurrent.Length; i++)
        {
            if (!playersCurrent[i].activeInHierarchy)
            {
                yield return new WaitForSeconds(1f);
                if (PhotonNetwork.isMasterClient)
                {
                    ReSpawn(playersCurrent[i].GetComponent<PlayerNetworkInfo>().teamID, playersCurrent[i].GetComponent<PlayerNetworkInfo>().playerID);
                }
            }
        }
        StartCoroutine(OleniYarat());
    }

    public void ReSpawn(int teamID, int ID)
    {
        
    if (teamID == 1) //ONLINE MOBU YARATMA TEAMA
    {
        gelenPos = Random.Range(0, RoomController.Static.teamASpawnPoints.Length);
        // ID is the network ID, so 500000 is removed to get the slot. The object is reactivated
        // before Enemy_Reset moves it to a random spawn point of its team.
        playersCurrent[ID - 500000].SetActive(true);
        playersCurrent[ID - 500000].GetComponent<DranoVel.Enemy_Reset>().EnemyReset(RoomController.Static.teamASpawnPoints[gelenPos].position);
     }
    else //ONLINE MOBU YARATMA TEAMB
    {
        gelenPos = Random.Range(0, RoomController.Static.teamBSpawnPoints.Length);
        playersCurrent[ID - 500000].SetActive(true);
        playersCurrent[ID - 500000].GetComponent<DranoVel.Enemy_Reset>().EnemyReset(RoomController.Static.teamBSpawnPoints[gelenPos].position);
    }
    }
}
