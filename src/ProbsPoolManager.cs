/*
 * Pools pickup objects placed in the scene. Each drop reuses the first inactive box of its kind,
 * activates it and moves it to the given position; when every box of that kind is active, it does
 * nothing. Instance is set in Awake for callers to reach.
 */
using UnityEngine;

public class ProbsPoolManager : MonoBehaviour {

	public static ProbsPoolManager Instance;
	public GameObject[] ammoBoxs;
	public GameObject[] healtBoxs;
	public GameObject[] armorBoxs;
    public GameObject[] moneyBoxs;
    public GameObject moneyBags;
    public GameObject healthKit;

	void Awake () {
		Instance = this;
	}

	// Use this for initialization
	void Start () {
	
	}

	public void DropHealthBox(Vector3 pos)
	{
		for (int i = 0; i < healtBoxs.Length; i++) {
			if(!healtBoxs[i].activeInHierarchy){
				healtBoxs[i].SetActive(true);
				healtBoxs[i].transform.position = pos;
				break;
			}
		}
	}

	public void DropArmorBox(Vector3 pos)
	{
		for (int i = 0; i < armorBoxs.Length; i++) {
			if(!armorBoxs[i].activeInHierarchy){
				armorBoxs[i].SetActive(true);
				armorBoxs[i].transform.position = pos;
				break;
			}
		}
	}

	public void DropAmmoBox(Vector3 pos)
	{
		for (int i = 0; i < ammoBoxs.Length; i++) {
			if(!ammoBoxs[i].activeInHierarchy){
				ammoBoxs[i].SetActive(true);
				ammoBoxs[i].transform.position = pos;
				break;
			}
		}
	}

    public void DropMoneyBox(Vector3 pos)
    {
        for (int i = 0; i < moneyBoxs.Length; i++)
        {
            if (!moneyBoxs[i].activeInHierarchy)
            {
                moneyBoxs[i].SetActive(true);
                moneyBoxs[i].transform.position = pos;
                break;
            }
        }
    }

    /// <summary>
    /// The money bag and the health kit are single objects, shown only while
    /// UnityAds.Static.gostermeyeHazir is true. A second drop just moves the same object.
    /// </summary>
    public void DropMoneyBagVideo(Vector3 pos)
    {
        if (UnityAds.Static.gostermeyeHazir)
        {
            moneyBags.SetActive(true);
            moneyBags.transform.position = pos;
        }
    }

    public void DropHealthKit(Vector3 pos)
    {
        if (UnityAds.Static.gostermeyeHazir)
        {
            healthKit.SetActive(true);
            healthKit.transform.position = pos;
        }
    }
}
