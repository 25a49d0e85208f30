/*
 * Hands out pre-made enemies from fixed pools instead of creating new ones. Each enemy kind and
 * tier has its own array of GameObjects, and an entry counts as free while it is inactive in the
 * hierarchy. SpawnEnemy starts a coroutine that, after a short delay, takes the first free entry
 * of the requested kind, places it, activates it and then calls its Enemy_Reset.EnemyReset with
 * the same position. ResetEnemyPooling cancels those coroutines and deactivates every entry, which
 * frees them all. Other code reaches the pool through the static Instance.
 */
using System.Collections;
using System.Collections.Generic;
using DranoVel;
using UnityEngine;

public class Enemy_Pooling : MonoBehaviour
{
    /// <summary>
    /// Instance is set in Start rather than Awake, so it stays null until this component's Start
    /// has run. If a scene holds more than one Enemy_Pooling, the last one to start replaces the
    /// others.
    /// </summary>
    public static Enemy_Pooling Instance;
    /// <summary>
    /// Each array's length is the most enemies of that kind that can be active at once. Every entry
    /// must carry an Enemy_Reset component, because the spawn path fetches it with GetComponent and
    /// calls it straight away.
    /// </summary>
    public GameObject[] skeleton0;
    public GameObject[] skeleton1;
    public GameObject[] skeleton2;
    public GameObject[] skeletonArcher0;
    public GameObject[] skeletonArcher1;
    public GameObject[] skeletonArcherBoss;
    public GameObject[] minotaur_0;
    public GameObject[] minotaur_1;
    public GameObject[] minotaur_2;
    public GameObject[] minotaur_Boss;
    public GameObject[] magicTortoise_0;
    public GameObject[] magicTortoise_1;
    public GameObject[] magicTortoise_Boss;
    public GameObject[] wolf_0;
    public GameObject[] wolf_1;
    public GameObject[] wolf_Boss;
    public GameObject[] Cobra_0;
    public GameObject[] Cobra_1;
    public GameObject[] Cobra_2;
    public GameObject[] Cobra_Boss;
    public GameObject[] Manticore_0;
    public GameObject[] Manticore_1;
    public GameObject[] Bat_0;
    public GameObject[] Bat_1;
    public GameObject[] Bat_2;
    public GameObject[] Bat_Boss;
    public GameObject[] BatMelee_0;
    /// <summary>
    /// Cobra_Ranger is the last pool and is spawned as case 27.
    /// </summary>
    public GameObject[] Cobra_Ranger;


    private int orderNumber;

    void Start()
    {
        // Assigning Instance in Start makes the pool reachable through Instance from then on,
        // without a scene search.
        Instance = this;
    }

    /// <summary>
    /// SpawnEnemy returns at once, and the enemy appears later because all the work happens in the
    /// coroutine. Each call starts its own coroutine, so several calls in a row run side by side.
    /// </summary>
    public void SpawnEnemy(Vector3 pos, int enemyNumber)
    {
        // The coroutine belongs to this component, so ResetEnemyPooling's StopAllCoroutines
        // cancels it, and so does deactivating the pool's GameObject.
        StartCoroutine(SpawnEnemyEnumerator(pos, enemyNumber));
    }

    /// <summary>
    /// An enemyNumber outside 0 to 27 matches no case, so the coroutine only waits and then ends
    /// without spawning anything.
    /// </summary>
    IEnumerator SpawnEnemyEnumerator(Vector3 pos, int enemyNumber)
    {
        // Case numbers follow the field order above: 0-2 skeletons, 3-5 skeleton archers, 6-9
        // minotaurs, 10-12 tortoises, 13-15 wolves, 16-19 cobras, 20-21 manticores, 22-25 bats, 26
        // BatMelee_0, 27 Cobra_Ranger. Callers pass these numbers, so renumbering breaks them. A
        // new kind needs a new case here and a new loop in ResetEnemyPooling.
        // Wait before the entry is picked. Together with the 0.1 s below, the reset lands about
        // 0.3 s after SpawnEnemy is called. The entry is activated in the same frame it is picked,
        // so spawns in flight at once each take an entry of their own.
        yield return new WaitForSeconds(0.2f);
        switch (enemyNumber)
        {
            // Worked case: skeleton0 has four entries and entries 0 and 1 are active. The loop
            // skips them, finds entry 2 inactive, moves it to pos, activates it, waits 0.1 s and
            // resets it. If all four were active, the loop would end with nothing spawned and no
            // error.
            case 0:
                for (int i = 0; i < skeleton0.Length; i++)
                {
                    // activeInHierarchy also reads false when a parent object is inactive, so such
                    // an entry is treated as free.
                    if (!skeleton0[i].activeInHierarchy)
                    {
                        // The position is set before activation, so the enemy's first active
                        // frame, including its OnEnable, already finds it at pos.
                        skeleton0[i].transform.position = pos;
                        skeleton0[i].SetActive(true);
                        // SetActive has already run OnEnable on the entry. Waiting lets Start on
                        // the newly enabled components run too, before EnemyReset depends on them.
                        yield return new WaitForSeconds(0.1f);
                        // The same pos goes to EnemyReset. An offline enemy's NavMeshAgent is
                        // warped onto the spot the transform was set to, and a networked enemy
                        // sends the reset to all clients instead.
                        skeleton0[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        // This break leaves only the for loop, so each call uses exactly one
                        // entry. The break after the loop then leaves the switch.
                        break;
                    }
                }
                break;
            // Cases 1 to 27 repeat case 0 step for step with a different array. Any change to the
            // spawn steps has to be made in every case, or the kinds will spawn differently.
            case 1:
                for (int i = 0; i < skeleton1.Length; i++)
                {
                    if (!skeleton1[i].activeInHierarchy)
                    {
                        skeleton1[i].transform.position = pos;
                        skeleton1[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        skeleton1[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 2:
                for (int i = 0; i < skeleton2.Length; i++)
                {
                    if (!skeleton2[i].activeInHierarchy)
                    {
                        skeleton2[i].transform.position = pos;
                        skeleton2[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        skeleton2[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 3:
                for (int i = 0; i < skeletonArcher0.Length; i++)
                {
                    if (!skeletonArcher0[i].activeInHierarchy)
                    {
                        skeletonArcher0[i].transform.position = pos;
                        skeletonArcher0[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        skeletonArcher0[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 4:
                for (int i = 0; i < skeletonArcher1.Length; i++)
                {
                    if (!skeletonArcher1[i].activeInHierarchy)
                    {
                        skeletonArcher1[i].transform.position = pos;
                        skeletonArcher1[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        skeletonArcher1[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 5:
                // Boss pools go through the same steps as the others, and only the array length
                // limits how many bosses can be out at once.
                for (int i = 0; i < skeletonArcherBoss.Length; i++)
                {
                    if (!skeletonArcherBoss[i].activeInHierarchy)
                    {
                        skeletonArcherBoss[i].transform.position = pos;
                        skeletonArcherBoss[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        skeletonArcherBoss[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 6:
                for (int i = 0; i < minotaur_0.Length; i++)
                {
                    if (!minotaur_0[i].activeInHierarchy)
                    {
                        minotaur_0[i].transform.position = pos;
                        minotaur_0[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        minotaur_0[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 7:
                for (int i = 0; i < minotaur_1.Length; i++)
                {
                    if (!minotaur_1[i].activeInHierarchy)
                    {
                        minotaur_1[i].transform.position = pos;
                        minotaur_1[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        minotaur_1[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 8:
                for (int i = 0; i < minotaur_2.Length; i++)
                {
                    if (!minotaur_2[i].activeInHierarchy)
                    {
                        minotaur_2[i].transform.position = pos;
                        minotaur_2[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        minotaur_2[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 9:
                for (int i = 0; i < minotaur_Boss.Length; i++)
                {
                    if (!minotaur_Boss[i].activeInHierarchy)
                    {
                        minotaur_Boss[i].transform.position = pos;
                        minotaur_Boss[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        minotaur_Boss[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 10:
                for (int i = 0; i < magicTortoise_0.Length; i++)
                {
                    if (!magicTortoise_0[i].activeInHierarchy)
                    {
                        magicTortoise_0[i].transform.position = pos;
                        magicTortoise_0[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        magicTortoise_0[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 11:
                for (int i = 0; i < magicTortoise_1.Length; i++)
                {
                    if (!magicTortoise_1[i].activeInHierarchy)
                    {
                        magicTortoise_1[i].transform.position = pos;
                        magicTortoise_1[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        magicTortoise_1[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 12:
                for (int i = 0; i < magicTortoise_Boss.Length; i++)
                {
                    if (!magicTortoise_Boss[i].activeInHierarchy)
                    {
                        magicTortoise_Boss[i].transform.position = pos;
                        magicTortoise_Boss[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        magicTortoise_Boss[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 13:
                for (int i = 0; i < wolf_0.Length; i++)
                {
                    if (!wolf_0[i].activeInHierarchy)
                    {
                        wolf_0[i].transform.position = pos;
                        wolf_0[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        wolf_0[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 14:
                for (int i = 0; i < wolf_1.Length; i++)
                {
                    if (!wolf_1[i].activeInHierarchy)
                    {
                        wolf_1[i].transform.position = pos;
                        wolf_1[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        wolf_1[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 15:
                for (int i = 0; i < wolf_Boss.Length; i++)
                {
                    if (!wolf_Boss[i].activeInHierarchy)
                    {
                        wolf_Boss[i].transform.position = pos;
                        wolf_Boss[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        wolf_Boss[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;

            // A pool with zero entries, such as an empty Cobra_0 array, makes its case do nothing.
            // A null array would throw when Length is read.
            case 16:
                for (int i = 0; i < Cobra_0.Length; i++)
                {
                    if (!Cobra_0[i].activeInHierarchy)
                    {
                        Cobra_0[i].transform.position = pos;
                        Cobra_0[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Cobra_0[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 17:
                for (int i = 0; i < Cobra_1.Length; i++)
                {
                    if (!Cobra_1[i].activeInHierarchy)
                    {
                        Cobra_1[i].transform.position = pos;
                        Cobra_1[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Cobra_1[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 18:
                for (int i = 0; i < Cobra_2.Length; i++)
                {
                    if (!Cobra_2[i].activeInHierarchy)
                    {
                        Cobra_2[i].transform.position = pos;
                        Cobra_2[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Cobra_2[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 19:
                for (int i = 0; i < Cobra_Boss.Length; i++)
                {
                    if (!Cobra_Boss[i].activeInHierarchy)
                    {
                        Cobra_Boss[i].transform.position = pos;
                        Cobra_Boss[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Cobra_Boss[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            // Manticores have two tiers only, so they take 20 and 21, and bats start at 22.
            case 20:
                for (int i = 0; i < Manticore_0.Length; i++)
                {
                    if (!Manticore_0[i].activeInHierarchy)
                    {
                        Manticore_0[i].transform.position = pos;
                        Manticore_0[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Manticore_0[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 21:
                for (int i = 0; i < Manticore_1.Length; i++)
                {
                    if (!Manticore_1[i].activeInHierarchy)
                    {
                        Manticore_1[i].transform.position = pos;
                        Manticore_1[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Manticore_1[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 22:
                for (int i = 0; i < Bat_0.Length; i++)
                {
                    if (!Bat_0[i].activeInHierarchy)
                    {
                        Bat_0[i].transform.position = pos;
                        Bat_0[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Bat_0[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 23:
                for (int i = 0; i < Bat_1.Length; i++)
                {
                    if (!Bat_1[i].activeInHierarchy)
                    {
                        Bat_1[i].transform.position = pos;
                        Bat_1[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Bat_1[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 24:
                for (int i = 0; i < Bat_2.Length; i++)
                {
                    if (!Bat_2[i].activeInHierarchy)
                    {
                        Bat_2[i].transform.position = pos;
                        Bat_2[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Bat_2[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            case 25:
                for (int i = 0; i < Bat_Boss.Length; i++)
                {
                    if (!Bat_Boss[i].activeInHierarchy)
                    {
                        Bat_Boss[i].transform.position = pos;
                        Bat_Boss[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Bat_Boss[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            // BatMelee_0 is a single pool, with no tiers or boss beside it.
            case 26:
                for (int i = 0; i < BatMelee_0.Length; i++)
                {
                    if (!BatMelee_0[i].activeInHierarchy)
                    {
                        BatMelee_0[i].transform.position = pos;
                        BatMelee_0[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        BatMelee_0[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
            // This is the highest number handled. Callers passing 28 or more get no spawn.
            case 27:
                for (int i = 0; i < Cobra_Ranger.Length; i++)
                {
                    if (!Cobra_Ranger[i].activeInHierarchy)
                    {
                        Cobra_Ranger[i].transform.position = pos;
                        Cobra_Ranger[i].SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Cobra_Ranger[i].GetComponent<Enemy_Reset>().EnemyReset(pos);
                        break;
                    }
                }
                break;
        }
        // The coroutine waits one more frame after the switch and then ends. By then the chosen
        // entry has already been activated and reset, or no free entry was found.
        yield return null;
    }

    /// <summary>
    /// Stops the spawns under way and deactivates every pooled enemy of every kind, so all of them
    /// count as free again. Every pool listed in the switch needs its own loop here, or its
    /// enemies stay active across a reset.
    /// </summary>
    public void ResetEnemyPooling()
    {
        // StopAllCoroutines stops only coroutines started on this component, which are the
        // SpawnEnemyEnumerator runs. Coroutines on the pooled enemies, such as KursunIslemez, are
        // stopped by Unity when the loops below deactivate their objects.
        StopAllCoroutines();
        // A spawn cut off between SetActive(true) and EnemyReset leaves an active entry that was
        // never reset. These loops deactivate it along with the rest, so no half-spawned enemy
        // stays in the scene.
        for (int i = 0; i < skeleton0.Length; i++)
        {
            skeleton0[i].SetActive(false);
        }
        for (int i = 0; i < skeleton1.Length; i++)
        {
            skeleton1[i].SetActive(false);
        }
        for (int i = 0; i < skeleton2.Length; i++)
        {
            skeleton2[i].SetActive(false);
        }
        for (int i = 0; i < skeletonArcher0.Length; i++)
        {
            skeletonArcher0[i].SetActive(false);
        }
        for (int i = 0; i < skeletonArcher1.Length; i++)
        {
            skeletonArcher1[i].SetActive(false);
        }
        for (int i = 0; i < skeletonArcherBoss.Length; i++)
        {
            skeletonArcherBoss[i].SetActive(false);
        }
        // Deactivating an entry that is already inactive changes nothing, so calling this reset
        // twice in a row has the same effect as calling it once.
        for (int i = 0; i < minotaur_0.Length; i++)
        {
            minotaur_0[i].SetActive(false);
        }
        for (int i = 0; i < minotaur_1.Length; i++)
        {
            minotaur_1[i].SetActive(false);
        }
        for (int i = 0; i < minotaur_2.Length; i++)
        {
            minotaur_2[i].SetActive(false);
        }
        for (int i = 0; i < minotaur_Boss.Length; i++)
        {
            minotaur_Boss[i].SetActive(false);
        }
        for (int i = 0; i < magicTortoise_0.Length; i++)
        {
            magicTortoise_0[i].SetActive(false);
        }
        for (int i = 0; i < magicTortoise_1.Length; i++)
        {
            magicTortoise_1[i].SetActive(false);
        }
        for (int i = 0; i < magicTortoise_Boss.Length; i++)
        {
            magicTortoise_Boss[i].SetActive(false);
        }
        for (int i = 0; i < wolf_0.Length; i++)
        {
            wolf_0[i].SetActive(false);
        }
        for (int i = 0; i < wolf_1.Length; i++)
        {
            wolf_1[i].SetActive(false);
        }
        for (int i = 0; i < wolf_Boss.Length; i++)
        {
            wolf_Boss[i].SetActive(false);
        }
        // Each loop only deactivates its entries, so the order of the loops has no effect on the
        // result.
        for (int i = 0; i < Cobra_0.Length; i++)
        {
            Cobra_0[i].SetActive(false);
        }
        for (int i = 0; i < Cobra_1.Length; i++)
        {
            Cobra_1[i].SetActive(false);
        }
        for (int i = 0; i < Cobra_2.Length; i++)
        {
            Cobra_2[i].SetActive(false);
        }
        for (int i = 0; i < Cobra_Boss.Length; i++)
        {
            Cobra_Boss[i].SetActive(false);
        }
        for (int i = 0; i < Manticore_0.Length; i++)
        {
            Manticore_0[i].SetActive(false);
        }
        for (int i = 0; i < Manticore_1.Length; i++)
        {
            Manticore_1[i].SetActive(false);
        }
        for (int i = 0; i < Bat_0.Length; i++)
        {
            Bat_0[i].SetActive(false);
        }
        for (int i = 0; i < Bat_1.Length; i++)
        {
            Bat_1[i].SetActive(false);
        }
        for (int i = 0; i < Bat_2.Length; i++)
        {
            Bat_2[i].SetActive(false);
        }
        for (int i = 0; i < Bat_Boss.Length; i++)
        {
            Bat_Boss[i].SetActive(false);
        }
        for (int i = 0; i < BatMelee_0.Length; i++)
        {
            BatMelee_0[i].SetActive(false);
        }
        // This is the last pool. Once it is cleared, every entry of every kind reads as free to
        // the next SpawnEnemy call.
        for (int i = 0; i < Cobra_Ranger.Length; i++)
        {
            Cobra_Ranger[i].SetActive(false);
        }
    }

}
