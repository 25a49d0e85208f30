using System.Collections;
using UnityEngine;

/// <summary>
/// The campaign's monster spawners; one is switched on at a time and sends the level's waves of
/// pooled enemies from its points (its children, or itself).
/// </summary>
public class MonsterSpawnerManager : MonoBehaviour {

	public static MonsterSpawnerManager instance;

	public GameObject[] spawners;
	// The Enemy_Pooling numbers this level sends, in turn.
	public int[] enemyNumbers = { 0 };
	public float dalgaAraligi = 20f;
	Coroutine dalgalar;

	void Awake()
	{
		instance = this;
	}

	public void DeacticeAllSpawners()
	{
		if (dalgalar != null)
			StopCoroutine(dalgalar);
		dalgalar = null;
		for (int i = 0; i < spawners.Length; i++)
			spawners[i].SetActive(false);
	}

	public void ActivateSpawner(int index)
	{
		spawners[index].SetActive(true);
		if (dalgalar != null)
			StopCoroutine(dalgalar);
		dalgalar = StartCoroutine(Dalgalar(spawners[index].transform));
	}

	/// <summary>
	/// Wave n of level L sends n + L - 1 enemies, half a second apart (the pool hands out one
	/// enemy per call), then the next wave comes dalgaAraligi seconds later.
	/// </summary>
	IEnumerator Dalgalar(Transform spawner)
	{
		SingleplayerModeScript level = SingleplayerModeScript.Instance;
		for (;;)
		{
			level.DalgaID++;
			int count = level.DalgaID + level.levelID - 1;
			for (int i = 0; i < count; i++)
			{
				Transform point = spawner.childCount > 0 ? spawner.GetChild(i % spawner.childCount) : spawner;
				Enemy_Pooling.Instance.SpawnEnemy(point.position, enemyNumbers[i % enemyNumbers.Length]);
				yield return new WaitForSeconds(0.5f);
			}
			yield return new WaitForSeconds(dalgaAraligi);
		}
	}
}
