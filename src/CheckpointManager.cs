/*
 * Keeps the player's last checkpoint index in the "Checkpoint" PlayerPrefs key and resolves it to
 * a Transform in checkpoints. The static Instance and savedCheckPointID let other code reach the
 * manager and the current index. Reset and StartCheckpoints each wait half a second, then clear or
 * start the spawners through Enemy_Pooling and MonsterSpawnerManager.
 */
using UnityEngine;
using System.Collections;

public class CheckpointManager : MonoBehaviour {

    public static CheckpointManager Instance;

    public static int savedCheckPointID;
    public Transform[] checkpoints;
    public Transform lastCheckPoint;
    public bool sonLevel;

	void Awake()
	{
		Instance = this;	
	}

    private void Start()
    {
        // GetInt returns 0 when "Tutor" was never saved, so a fresh install also starts at
        // checkpoint 0.
        if (PlayerPrefs.GetInt("Tutor") == 0)
        {
            PlayerPrefs.SetInt("Checkpoint", 0);
        }

        // Stored values above 2 fall back to 0 before they are used as an array index.
        if (PlayerPrefs.GetInt("Checkpoint") > 2)
        {
            PlayerPrefs.SetInt("Checkpoint", 0);
        }

        GetLastCheckPoint();
    }

	public void ApplyNewCheckPoint(int comingCheckpointID)
	{
		PlayerPrefs.SetInt("Checkpoint", comingCheckpointID);
        GetLastCheckPoint();
	}

    void GetLastCheckPoint()
    {
        savedCheckPointID = PlayerPrefs.GetInt("Checkpoint", 0);

        lastCheckPoint = checkpoints[savedCheckPointID];

        // Turning off the collider keeps the reached checkpoint's trigger from firing again.
        if (checkpoints[savedCheckPointID].GetComponent<Collider>() != null)
        {
            checkpoints[savedCheckPointID].GetComponent<Collider>().enabled = false;
        }
        if (checkpoints[savedCheckPointID].childCount > 0)
        {
            Destroy(checkpoints[savedCheckPointID].GetChild(0).gameObject);
        }
    }

    public void Reset()
    {
        StartCoroutine(ResetWithDelay());
    }

    IEnumerator ResetWithDelay()
    {
        yield return new WaitForSeconds(0.5f);
        Enemy_Pooling.Instance.ResetEnemyPooling();
        MonsterSpawnerManager.instance.DeacticeAllSpawners();
    }


    public void StartCheckpoints()
    {
        StartCoroutine(StartWithDelay());
    }

    IEnumerator StartWithDelay()
    {
        yield return new WaitForSeconds(0.5f);
        // Starts the spawner whose index matches the saved checkpoint index.
        MonsterSpawnerManager.instance.ActivateSpawner(savedCheckPointID);
    }
}
