using UnityEngine;

/// <summary>
/// The "searching for an opponent" panel shown while a match is being found.
/// </summary>
public class LigSistemi : MonoBehaviour {

	public static LigSistemi Static;

	public GameObject aramaPaneli;
	public GameObject rakipBulundu;

	void Awake()
	{
		Static = this;
	}

	public void Searching()
	{
		aramaPaneli.SetActive(true);
		rakipBulundu.SetActive(false);
	}

	public void SearchingBitir()
	{
		rakipBulundu.SetActive(true);
	}

	public void Reset()
	{
		aramaPaneli.SetActive(false);
		rakipBulundu.SetActive(false);
	}
}
