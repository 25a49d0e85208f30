using UnityEngine;

/// <summary>
/// The campaign's monster spawners; one is switched on at a time.
/// </summary>
public class MonsterSpawnerManager : MonoBehaviour {

	public static MonsterSpawnerManager instance;

	public GameObject[] spawners;

	void Awake()
	{
		instance = this;
	}

	public void DeacticeAllSpawners()
	{
		for (int i = 0; i < spawners.Length; i++)
			spawners[i].SetActive(false);
	}

	public void ActivateSpawner(int index)
	{
		spawners[index].SetActive(true);
	}
}
