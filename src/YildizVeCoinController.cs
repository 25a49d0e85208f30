using UnityEngine;

/// <summary>
/// The campaign's stars and coins: the special rewards, by their number.
/// </summary>
public class YildizVeCoinController : MonoBehaviour {

	public static YildizVeCoinController Static;

	public int[] ozelOduller;

	void Awake()
	{
		Static = this;
	}

	public void OdulOzelHesapla(int odul)
	{
		CoinController.Static.AddCoin(ozelOduller[odul]);
		SoundController.Static.PlayRegisterCash();
	}
}
