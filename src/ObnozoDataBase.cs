/*
 * Keeps the player's progress in sync with a web script at PHP_path by posting WWWForm requests
 * whose "action" field selects the operation. Start reads a few prefs and, after one second, if
 * the player is logged in through FacebookManager and the "FacebookReward" pref is 1, starts an
 * upload of local progress, a gift check and a cheat-flag check side by side. Uploads pack owned
 * guns as one digit per gun and gun levels as two digits per gun. Downloads split a
 * comma-separated reply by position and write each field to PlayerPrefs, CoinController or
 * StatisticManager. Other coroutines redeem gifts, reset flagged accounts and fill the leaderboard
 * through ObnozoLeaderboard.
 */
using System.Collections;
using System.Collections.Generic;

using Beebyte.Obfuscator;

using UnityEngine;

/// <summary>
/// One leaderboard row. _rank is the 1-based position in the order the server listed it, _score
/// fills the kill column, and _countryID becomes the flag sprite name.
/// </summary>
[System.Serializable]
[Skip]
public class Score_Class
{
	public int _rank;
	public string _username;
	public int _score;
	public int _countryID;

	public Score_Class (int _rank, string _username, int _score,int _countryID)
	{
		this._rank = _rank;
		this._username = _username;
		this._score = _score;
		this._countryID = _countryID;
	}
}

[Skip]
public class ObnozoDataBase : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake; GiftFromDeveloper and other scripts reach this component through it, and
	/// the last instance to wake wins.
	/// </summary>
	public static ObnozoDataBase Static;

	public UILabel scoreText;

    private bool isUsernamePanel = false;
    private bool isScorePanel = false;
    private bool isLoading = false;
	private string usernameField = "Set username...";
    private Vector2 scrollPosition = Vector2.zero;
	public List<Score_Class> Scores = new List<Score_Class>();
    private bool isMainPanel = true;
	/// <summary>
	/// Every WWW request in this class posts to this URL; it is public, so Unity serializes it and
	/// it can be set in the Inspector.
	/// </summary>
	public string PHP_path = string.Empty;

	//Database Degiskenleri
	private int totalMoney;
	private int totalGold;
	private int silahSayisi;
	/// <summary>
	/// Built by OrderInvertory, one character per gun index from the "SilahAlindi" prefs.
	/// </summary>
	private string inventoryList;

	private string gunLevelString;
	/// <summary>
	/// Built by OrderGunLevels, two characters per gun index from the "SilahSeviye" prefs.
	/// </summary>
	private string gunLevelList;
	private int gunLevelInt;

	private int playerLevel;
	private string playerName;

	public int devGiftCount;
	/// <summary>
	/// True only when the "FacebookReward" pref is exactly 1; it gates the automatic sync in
	/// InitDatabase.
	/// </summary>
	private bool facebookReward;

	private int kill;
	private int death;
	private int win;
	private int lost;
	private int draw;



	private int countryID;
	private int armorLevel;
	private int rankLevel;

	/// <summary>
	/// Starts at 100 and is replaced in Start by the "score" pref when that pref is nonzero.
	/// </summary>
	private int score = 100;
	/// <summary>
	/// These two fields go with every request as usernameUnity and passwordUnity, except the one
	/// ReportScore sends.
	/// </summary>
	public string _usernameUnity = "SERVICE_USERNAME_PLACEHOLDER";
	public string _passwordUnity = "SERVICE_PASSWORD_PLACEHOLDER";

	void Awake () 
	{
		// Set in Awake so Static exists before any Start runs, including the Start of scripts that
		// call in here.
		Static = this;
	}


	void Start()
	{
		//Score listesi Temizlenir, yoksa yeniden skor eklenir
		Scores.Clear();

		//score degeri playerprefsten cekilir. Varsa deger alinir,yoksa varsayilan deger korunur
		score = PlayerPrefs.GetInt("score") == 0 ? score : PlayerPrefs.GetInt("score");

		// Loads level, name and country before the coroutine, so the first upload already has
		// them.
		PrefsHazirla ();
		StartCoroutine(InitDatabase());
	}

	IEnumerator InitDatabase()
	{
		// The login check below runs only after this one-second wait, not at Start itself.
		yield return new WaitForSeconds (1.00f);

		facebookReward = PlayerPrefs.GetInt ("FacebookReward", 0) == 1 ? true : false;

		//Eger facebook girisi yapilmis ise, asagidaki fonksiyonlar aktif edilir
		if (FacebookManager.Instance.IsLoggedIn) 
		{
			// The three coroutines run independently. The upload waits another second and the gift
			// and cheat checks wait half a second, so those two requests go out first, but their
			// replies can arrive in any order.
			if (facebookReward) 
			{
				UpdateDatabase ();
				StartCoroutine (GetGiftCountFromServer ());
				StartCoroutine (CheatControlIEnum ());
			}

		} 
		else 
		{
			Debug.Log ("Facebook aktif degil");
		}
	}
    
	/// <summary>
	/// Defaults are level 1, name "Player 1234" and country 0 when the keys are missing.
	/// </summary>
	private void PrefsHazirla()
	{
		playerLevel = PlayerPrefs.GetInt ("PlayerLVL", 1);
		playerName = PlayerPrefs.GetString ("PlayerName", "Player 1234");
		countryID = PlayerPrefs.GetInt ("UlkeInt", 0);
	}

	/// <summary>
	/// Re-reads the prefs so the upload reflects changes made since Start; FbLoadPlayerLevel also
	/// calls this to push local data when local data is newer.
	/// </summary>
	public void UpdateDatabase()
	{
		PrefsHazirla ();
		StartCoroutine (StartUpdateDatabase ());
	}

	/// <summary>
	/// Waits 1.2 seconds, then, if logged in, runs FirstGetPlayerData, which merges server data
	/// only when the server level is higher than the local one.
	/// </summary>
	public void FbSonrasiVeriCek()
	{
		StartCoroutine (StartFbSonrasiVeriCek ());
	}
	IEnumerator StartFbSonrasiVeriCek()
	{
		yield return new WaitForSeconds (1.2f);

		if(FacebookManager.Instance.IsLoggedIn) 
		{
			StartCoroutine(FirstGetPlayerData(FacebookManager.Instance.userFacebookID));
			// This runs right after FirstGetPlayerData starts and before its reply, so it reads
			// the name already in prefs.
			playerName = PlayerPrefs.GetString ("PlayerName", "Player 1234");
			Debug.Log ("FbSonrasiVeriCek()");
		}
		else
		{
			Debug.Log("facebook girisi yapilmamis");
		}
	}
		


    /// <summary>
    /// Gathers a snapshot in order: inventory string, gun-level string, armor, rank, then coins and
    /// gold, and posts it only when logged in. The reachability check runs after the one-second
    /// wait.
    /// </summary>
    IEnumerator StartUpdateDatabase()
    {
        //1 saniye sonra veri gonderimi yapilacak
        yield return new WaitForSeconds(1f);

        //kontrol eklendi. internet yoksa fonksiyon durdurulur
        if (Application.internetReachability == NetworkReachability.NotReachable)
            yield break;

        Debug.Log("internet var");

        OrderInvertory();

        OrderGunLevels();

        GetArmorLevel();

        GetRankLevel();

		totalMoney = CoinController.Static.GetCoin();
		totalGold = CoinController.Static.GetGold();

		//kullanici girisinin aktif oldugu kontrol edilir

		if (FacebookManager.Instance.IsLoggedIn) 
		{
			// Arguments are positional and must stay in the order of SaveMoneyToWeb's twenty
			// parameters; kill, death and the other stats come straight from StatisticManager.
			StartCoroutine(SaveMoneyToWeb(FacebookManager.Instance.userFacebookID, totalMoney,inventoryList,playerLevel,totalGold,gunLevelList,playerName,StatisticManager.Static.GetKillCount(),countryID,armorLevel,
				rankLevel,StatisticManager.Static.GetDeathCount(),StatisticManager.Static.GetDoubleKillStat(),StatisticManager.Static.GetTripleKill_Stat(),StatisticManager.Static.GetQuadroKill_Stat(),StatisticManager.Static.GetPentaKill_Stat(),StatisticManager.Static.GetHeadShots_Stat(),
				StatisticManager.Static.GetWin_Stat(),StatisticManager.Static.GetLose_Stat(),StatisticManager.Static.GetDraw_Stat()));
		}
		else
		{
			Debug.Log("facebook girisi yapilmamis");
		}
    }

	//Silah envanterdeki veriler sorulanarak sayi hesaplanir
	private void OrderInvertory()
	{
		silahSayisi = SilahSecim.Static.gunPrices.Length;

		//Inventory listesi temizlenir;eski veriler onceelikle silinir
		inventoryList = null;

		for(int i=0; i < silahSayisi; i++)
		{
			//silahin envanterdeki sayisi sorulur
			inventoryList += PlayerPrefs.GetInt("SilahAlindi"+i, 0);
		}
	}

	//Web de kayitli olan silah verilerinin tamamini her silah icin cekip envantere yerlestirir
	private void LoadInvertory(string invertoryText)
	{
		//kac adet silah varsa donguye sokulur; kayit daha az silah tutuyorsa kalanlar oldugu gibi kalir
		silahSayisi = SilahSecim.Static.gunPrices.Length;

		//silahlari sirasiyla getirir
		for (int i = 0; i < silahSayisi && i < invertoryText.Length; i++) 
		{
			//gelen string ifadesindeki harfler int formatina cevrilerek inte atanir
			if (int.Parse (invertoryText [i].ToString ()) == 0) 
			{
				PlayerPrefs.SetInt ("SilahAlindi" + i, 0);
			}
			else
			{
				PlayerPrefs.SetInt ("SilahAlindi" + i,1);
			}
		}
	}

	//Tum silahlarin upgrade seviyelerini tek bir stringte birlestirecek fonksiyon
	private void OrderGunLevels()
	{
		//kac adet silah var
		silahSayisi = SilahSecim.Static.gunPrices.Length;
		gunLevelList = string.Empty;

		for (int i = 0; i < silahSayisi; i++) 
		{

			// silah seviyeleri sorulur
			int playerGunLevelInt = PlayerPrefs.GetInt("SilahSeviye" + i, 0);

			//60 - > 60
			//5 - > 05
			gunLevelList += playerGunLevelInt.ToString("00");
		}
	}

	//Zirhin seviyesini PrefsDen cekip degiskene kaydeden fonksiyon
	private void GetArmorLevel()
	{
		//Oyuncunun zirh seviyesine bak,eger varsa o levele gore setle
		armorLevel = PlayerPrefs.GetInt ("ArmorSeviye", 0);
	}

	//Gelen zirh seviyesine gore ,prefse kaydet
	private void LoadArmorLevel(int gelenArmorLevel)
	{
		PlayerPrefs.SetInt ("ArmorSeviye", gelenArmorLevel);

	}

	//Prefsteki rank level bilgisini cekip degiskene atan fonksiyon
	private void GetRankLevel()
	{
		rankLevel = PlayerPrefs.GetInt ("RankType", 0);

		Debug.Log ("RankType: "+rankLevel);
	}

	//Gelen rank bilgisine gore preferencese kaydeden fonksiyon
	private void LoadRankLevel(int gelenRankLevel)
	{
		PlayerPrefs.SetInt ("RankType", gelenRankLevel);
	}

	/// <summary>
	/// Reads two characters per gun; the loop test indexOfString + 1 &lt; Length makes sure both
	/// exist, so a trailing odd character is ignored. Example: "0560" sets SilahSeviye0 = 5 and
	/// SilahSeviye1 = 60.
	/// </summary>
	private void LoadGunLevels(string _gunLevelList)
	{
		int indexOfString = 0;

		//Toplamda kac adet silah oldugu aliniyor; kayit daha az silah tutuyorsa kalanlar oldugu gibi kalir
		silahSayisi = SilahSecim.Static.gunPrices.Length;

		for(int i=0; i <silahSayisi && indexOfString + 1 < _gunLevelList.Length;i++)
		{
			gunLevelString = string.Empty;

			//gelen stringte indexOfString degiskenine gore silah seviyesi aliniyor
			gunLevelString += _gunLevelList [indexOfString];

			// 1 2 3 4 5 6 7 8 adet silah oldugunu dusunelim
			//1 - 15 05 25 10 20 09 18 30
			indexOfString++;

			gunLevelString += _gunLevelList [indexOfString];

			indexOfString++;

			//String olan deger integer forma cevriliyor
			gunLevelInt = int.Parse (gunLevelString);

			PlayerPrefs.SetInt ("SilahSeviye"+i,gunLevelInt);
		}
	}

	//Parantezi icindeki degeri para olarak prefsteki paraya ekleyen fonksiyon
	private void LoadMoney(int money)
	{
		CoinController.Static.LoadDataFromWeb(money);
	}

	//Parantezi icindeki degeri gold olarak prefsteki altina ekleyen fonksiyon
	private void LoadGold(int gold)
	{
		//Altin sistemine baglanarak altin degeri hesaplanir
		CoinController.Static.LoadDataFromWebGold(gold);
	}

	private void LoadKillCount(int killcount)
	{
		StatisticManager.Static.SetKillCount (killcount);
	}

	private void LoadDeathCount(int deathCount)
	{
		Debug.Log ("Loaded Death Count: " + deathCount);
		StatisticManager.Static.SetDeathCount (deathCount);
	}

	private void LoadDoubleKill(int doubleKill)
	{
		StatisticManager.Static.SetDoubleKillStat (doubleKill);
	}

	/// <summary>
	/// The amount is stored on GiftFromDeveloper for OpenDevGift to show. A count of zero or less
	/// only logs and does not hide a button that is already visible.
	/// </summary>
	void CheckDevGift (int giftCount)
	{
		//Sunucudaki degeri 0 dan buyuk ise, prefslere hediye paketi varligina dair bilgi alinir
		if (giftCount > 0) 
		{
			GiftFromDeveloper.Static.giftAmount = giftCount;
			GiftFromDeveloper.Static.devGiftButton.SetActive (true);
			Debug.Log ("GIFT VAR");
		}
		else
		{
			Debug.Log ("GIFT YOk");
		}
	}

	/// <summary>
	/// Example: server 7, local 5 writes 7 and returns true, so FirstGetPlayerData loads the rest.
	/// Server 5 against local 7, or equal levels, starts an upload of local data and returns false.
	/// Server 0 returns false without uploading. The local fallback here is 0, while PrefsHazirla
	/// uses 1.
	/// </summary>
	bool FbLoadPlayerLevel(int level)
	{
		int preFsLevel = PlayerPrefs.GetInt ("PlayerLVL", 0);

		//Level 0 ise daha kaydedilmemis demektir. Bu yuzden alttan devam edilmez return ile cikilir

		if (level == 0) 
		{
			Debug.Log ("veri kaydi yapilmamis.devam etme");
			return false;
		}

		//Preflerdeki level datasi daha buyuk ise datanin preflerdeki degeri korunur
		if (level > preFsLevel) 
		{
			//Gelen daha buyuk ise gelen degeri kaydet
			PlayerPrefs.SetInt ("PlayerLVL", level);
			Debug.Log ("serverdaki verilerle guncelle");
			return true;
		}
		else
		{
			//Eger databaseden gelen deger kucuk ise , preflerden o datayi gonder

			//Biz update yapalim ki database uzerindeki datayi degistirelim
			UpdateDatabase();
			Debug.Log ("Veriler eski bizdekilerle guncelle");
			return false;
		}
	}

	/// <summary>
	/// Overwrites the level unconditionally; GetPlayerData uses this, unlike FirstGetPlayerData's
	/// compare.
	/// </summary>
	void LoadPlayerLevel(int level)
	{
		PlayerPrefs.SetInt ("PlayerLVL", level);
	}
	





    //DATABASE KAYDET VE OKU IENUMENERATOR
    //Ana fonksiyon
	public void GetPlayerDataFromWeb()
	{
		//Eger facebook girisi yapilmis ise, asagidaki fonksiyonlar aktif edilir
		if (FacebookManager.Instance.IsLoggedIn) 
		{
			StartCoroutine (GetPlayerData (FacebookManager.Instance.userFacebookID));
		} 
		else 
		{
			Debug.Log ("facebook girisi yapilmamis");
		}
	}

	/// <summary>
	/// Field names must match what the server script reads; money is sent under "score". The reply
	/// is only logged, and the rest runs whatever the reply says.
	/// </summary>
	IEnumerator SaveMoneyToWeb(string _username, int _totalMoney,string _inventory,int _playerLevel,int _totalGold,string _gunLevelList,string _playerName,int _killCount,
		int _countryID,int _armorLevel,int _rankLevel,int _deathCount,int _doubleKill,int _tripleKill,int _quadroKill,int _pentaKill,int _headshot,int _win,int _lose,int _draw)
	{
		Scores.Clear();
		isLoading = true;

		WWWForm form = new WWWForm();
		form.AddField("action", "AddMoney");
		form.AddField("username", _username);
		//Nick yollaniyor
		form.AddField ("playerName",_playerName);

		form.AddField("score", _totalMoney);
		form.AddField ("inventory",_inventory);

		//Levelid gonderilir
		form.AddField("playerLevel",_playerLevel);

		//Gold gonderilir
		form.AddField("gold",_totalGold);

		//GunLevels girdisi olarak gonder
		form.AddField ("gunLevel",_gunLevelList);

		form.AddField("usernameUnity", _usernameUnity);
		form.AddField("passwordUnity", _passwordUnity);

		//killCount gonderilir
		form.AddField("killCount", _killCount);

		//Country gonderilir
		form.AddField("country", _countryID);

		//Gonderilen zirh seviyesi
		form.AddField("armor",_armorLevel);

		//Gonderilen rank seviyesi
		form.AddField("rank",_rankLevel);

		form.AddField ("death",_deathCount);
		form.AddField ("doubleKill",_doubleKill);
		form.AddField ("triple",_tripleKill);
		form.AddField ("quadro",_quadroKill);
		form.AddField ("penta",_pentaKill);
		form.AddField ("head",_headshot);
		form.AddField ("win",_win);
		form.AddField ("lose",_lose);
		form.AddField ("draw",_draw);

		// WWW with a form sends a POST, and yielding it resumes the coroutine once the request
		// completes.
		WWW www = new WWW(PHP_path, form);
		yield return www;

		Debug.Log ("Gonderilen playerName :" + _playerName);
		Debug.Log ("Gonderilen playerLevel :" + _playerLevel);
		Debug.Log ("Gonderilen countyID :" + _countryID);
		Debug.Log ("Gonderilen kill :" + _killCount);

		Debug.Log(www.text);

		// The Facebook ID is stored as the registered username after any completed request.
		PlayerPrefs.SetString("RegisteredUsername", _username);
		isLoading = true;
		this.isMainPanel = false;
		this.isUsernamePanel = false;
		this.isScorePanel = true;



	}

	/// <summary>
	/// The reply is split on commas into fields 0 money, 1 inventory, 2 level, 3 gold, 4 gun
	/// levels, 5 kills, 6 armor, 7 rank, 8 deaths, 9 double, 10 triple, 11 quadro, 12 penta, 13
	/// headshots, 14 win, 15 lose and 16 draw. Fewer than 8 fields throws in the logs before
	/// anything loads. With 8 to 16 fields the earlier loads apply and the first missing index
	/// throws, which ends the coroutine.
	/// </summary>
	IEnumerator GetPlayerData(string _username)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable) 
		{
			yield break;
		}
		yield return new WaitForSeconds (0.5f);

		isLoading = true;

		WWWForm form = new WWWForm();
		form.AddField("action", "GetPlayerScore");
		form.AddField("username", _username);
		form.AddField("usernameUnity", _usernameUnity);
		form.AddField("passwordUnity", _passwordUnity);
		WWW www = new WWW(PHP_path, form);
		yield return www;

		Debug.Log(www.text);
		string received = www.text.Substring(0, www.text.Length);

		string[] received_array = received.Split(new char[] { ',' });

		Debug.Log ("received_array[0] money : " + received_array[0]);
		Debug.Log ("received_array[1] invertory  : " + received_array[1]);
		Debug.Log ("received_array[2] player level : " + received_array[2]);
		Debug.Log ("received_array[3] gold : " + received_array[3]);
		Debug.Log ("received_array[4] gun levels : " + received_array[4]);
		Debug.Log ("received_array[5] kill count : " + received_array[5]);
		Debug.Log ("received_array[6] armorLevel : " + received_array[6]);
		Debug.Log ("received_array[7] rankLevel : " + received_array[7]);

		//Sirasi onemli
		LoadMoney(int.Parse(received_array[0]));
		LoadInvertory(received_array[1]);
		LoadPlayerLevel(int.Parse(received_array[2]));
		LoadGold(int.Parse(received_array[3]));
		LoadGunLevels(received_array[4]);
		LoadKillCount (int.Parse (received_array [5]));
		LoadArmorLevel (int.Parse (received_array [6]));
		LoadRankLevel (int.Parse (received_array [7]));

		LoadDeathCount (int.Parse (received_array [8]));
		LoadDoubleKill (int.Parse (received_array [9]));
		StatisticManager.Static.SetTripleKill_Stat(int.Parse (received_array [10]));
		StatisticManager.Static.SetQuadroKill_Stat(int.Parse (received_array [11]));
		StatisticManager.Static.SetPentaKill_Stat(int.Parse (received_array [12]));
		StatisticManager.Static.SetHeadShots_Stat(int.Parse (received_array [13]));
		StatisticManager.Static.SetWin_Stat(int.Parse (received_array [14]));
		StatisticManager.Static.SetLose_Stat(int.Parse (received_array [15]));
		StatisticManager.Static.SetDraw_Stat(int.Parse (received_array [16]));
	}

	/// <summary>
	/// Same request and field layout as GetPlayerData, but the level at index 2 is compared first.
	/// The logs run after loading, so a short reply stops before they print.
	/// </summary>
	IEnumerator FirstGetPlayerData(string _username)
	{
		Debug.Log ("FirstGetPlayerData");

		if (Application.internetReachability == NetworkReachability.NotReachable) 
		{
			yield break;
		}
		yield return new WaitForSeconds (0.5f);

		isLoading = true;

		WWWForm form = new WWWForm();
		form.AddField("action", "GetPlayerScore");
		form.AddField("username", _username);
		form.AddField("usernameUnity", _usernameUnity);
		form.AddField("passwordUnity", _passwordUnity);
		WWW www = new WWW(PHP_path, form);
		yield return www;

		Debug.Log(www.text);
		string received = www.text.Substring(0, www.text.Length);

		string[] received_array = received.Split(new char[] { ',' });


		//Level alir
		//Eger level-kaydi yoksa fonksiyon durdurulur. yeni kaydetmek gereklidir
		if (FbLoadPlayerLevel (int.Parse (received_array [2])) == false) 
		{
			yield break;
		}

		//Sirasi onemli
		LoadMoney(int.Parse(received_array[0]));
		LoadInvertory(received_array[1]);

		LoadGold(int.Parse(received_array[3]));
		LoadGunLevels(received_array[4]);
		LoadKillCount (int.Parse (received_array [5]));
		LoadArmorLevel (int.Parse (received_array [6]));
		LoadRankLevel (int.Parse (received_array [7]));


		LoadDeathCount (int.Parse (received_array [8]));
		LoadDoubleKill (int.Parse (received_array [9]));
		StatisticManager.Static.SetTripleKill_Stat(int.Parse (received_array [10]));
		StatisticManager.Static.SetQuadroKill_Stat(int.Parse (received_array [11]));
		StatisticManager.Static.SetPentaKill_Stat(int.Parse (received_array [12]));
		StatisticManager.Static.SetHeadShots_Stat(int.Parse (received_array [13]));
		StatisticManager.Static.SetWin_Stat(int.Parse (received_array [14]));
		StatisticManager.Static.SetLose_Stat(int.Parse (received_array [15]));
		StatisticManager.Static.SetDraw_Stat(int.Parse (received_array [16]));

		//Debugler eklendi
		Debug.Log ("received_array[0] money : " + received_array[0]);
		Debug.Log ("received_array[1] invertory  : " + received_array[1]);
		Debug.Log ("received_array[2] player level : " + received_array[2]);
		Debug.Log ("received_array[3] gold : " + received_array[3]);
		Debug.Log ("received_array[4] gun levels : " + received_array[4]);
		Debug.Log ("received_array[4] kill count : " + received_array[5]);
	}

    
	//Fbde oyunculara hediye datasi gondermek icin , Hediye verilis bilgisi aliniyor ve pozivite buldugunda acillenini
	//bildiriyor
	IEnumerator GetGiftCountFromServer()
	{
		Debug.Log ("CheckDevGift");

		if (Application.internetReachability == NetworkReachability.NotReachable) 
		{
			yield break;
		}
		yield return new WaitForSeconds (0.5f);

		isLoading = true;

		WWWForm form = new WWWForm();
		form.AddField("action", "CheckGift");
		form.AddField("username", FacebookManager.Instance.userFacebookID);
		form.AddField("usernameUnity", _usernameUnity);
		form.AddField("passwordUnity", _passwordUnity);
		WWW www = new WWW(PHP_path, form);
		yield return www;

		Debug.Log(www.text);
		CheckDevGift (int.Parse (www.text));

	}
		
	//Oyunun icinden hediye tusuna basilinca 
	public void StartGiveGift(int giftAmount)
	{
		StartCoroutine (GiveGift (giftAmount));
	}
		

	/// <summary>
	/// Asks the server to set the gift to 0, and adds coins locally only if the reply parses to 1.
	/// Example: a gift of 500 with reply "1" calls AddCoin(500); a reply of "0" adds nothing,
	/// though the gift button was already hidden by the caller.
	/// </summary>
	IEnumerator GiveGift(int giftAmount)
	{
		WWWForm form = new WWWForm();
		form.AddField("action", "GiftReset");
		form.AddField("username", FacebookManager.Instance.userFacebookID);
		form.AddField("usernameUnity", _usernameUnity);
		form.AddField("passwordUnity", _passwordUnity);
		form.AddField ("gift", 0);
		WWW www = new WWW(PHP_path, form);

		//Kayit etmesini bekle
		yield return www;

		Debug.Log(www.text);

		//Database updatelendi , 1 ise basarili , 0 ise hatali dondu

		if (int.Parse (www.text) == 1) 
		{
			Debug.Log ("Gift verildi");
			CoinController.Static.AddCoin (giftAmount);
		} 
		else 
		{
			Debug.Log ("Gift verilemedi hata");
		}
	}

	//Asagidaki kisma kadarki IEnumerator fonksiyon cheat olup olmadigini kontrol ediyor.
	//Eger cheat varsa o kisma giriyor.

	IEnumerator CheatControlIEnum()
	{
		Debug.Log ("CheatControl");

		if (Application.internetReachability == NetworkReachability.NotReachable) 
		{
			yield break;
		}
		yield return new WaitForSeconds (0.5f);

		isLoading = true;

		WWWForm form = new WWWForm();
		form.AddField("action", "CheckCheat");
		form.AddField("username", FacebookManager.Instance.userFacebookID);
		form.AddField("usernameUnity", _usernameUnity);
		form.AddField("passwordUnity", _passwordUnity);
		WWW www = new WWW(PHP_path, form);
		yield return www;

		Debug.Log(www.text);
		StartCheatControl (int.Parse (www.text));

	}

	void StartCheatControl (int cheatInt)
	{
		//Sunucudaki degeri 0 dan buyuk ise, prefslere  varligina dair bilgi alinir ve cheatt ban ekran ile karsilasir
		if (cheatInt > 0) 
		{
			CheatControl.Static.cheaterEkrani.SetActive (true);
			Debug.Log ("GIFT VAR");
		}
		else
		{
			Debug.Log ("GIFT YOk");
		}
	}

	/// <summary>
	/// Posts "CheatKabul" with cheat 0; only a reply of 1 goes on to DataReset.
	/// </summary>
	public void CheatKabul()
	{
		StartCoroutine (StartCheatKabul ());
	}

	IEnumerator StartCheatKabul()
	{
		WWWForm form = new WWWForm();
		form.AddField("action", "CheatKabul");
		form.AddField("username", FacebookManager.Instance.userFacebookID);
		form.AddField("usernameUnity", _usernameUnity);
		form.AddField("passwordUnity", _passwordUnity);
		form.AddField ("cheat", 0);
		WWW www = new WWW(PHP_path, form);

		//Kayit etmesini bekle
		yield return www;

		Debug.Log(www.text);

		//Database updatelendi , 1 ise basarili , 0 ise hatali dondu

		if (int.Parse (www.text) == 1) 
		{
			Debug.Log ("Cheat verildi");
			//Reset CG
			StartCoroutine(DataReset(FacebookManager.Instance.userFacebookID));

		} 
		else 
		{
			Debug.Log ("Cheat verilemedi hata");
		}
	}

	//CG hile yapanlara resetatma
	IEnumerator DataReset(string _username)
	{
		PlayerPrefs.DeleteAll();
		Scores.Clear();

		isLoading = true;

		WWWForm form = new WWWForm();
		form.AddField("action", "AddMoney");
		form.AddField("username", _username);
		form.AddField("score", 0);
		form.AddField ("inventory","100001000000000000000");
		form.AddField("playerLevel",0);
		form.AddField("gold",0);
		form.AddField ("gunLevel","000000000000000000000000000000000000000000");
		form.AddField("usernameUnity", _usernameUnity);
		form.AddField("passwordUnity", _passwordUnity);
		form.AddField("killCount", 0);
		form.AddField("armor",0);
		form.AddField("rank",0);
		form.AddField ("death",0);
		form.AddField ("doubleKill",0);
		form.AddField ("triple",0);
		form.AddField ("quadro",0);
		form.AddField ("penta",0);
		form.AddField ("head",0);
		form.AddField ("win",0);
		form.AddField ("lose",0);
		form.AddField ("draw",0);

		WWW www = new WWW(PHP_path, form);
		yield return www;

		Debug.Log(www.text);

		yield return new WaitForSeconds (1f);

		Application.Quit ();
	}

	IEnumerator ReportScore(string _username)
	{
		Scores.Clear();
		isLoading = true;

		WWWForm form = new WWWForm();
		form.AddField("action", "AddScore");
		form.AddField("username", _username);
		form.AddField("score", score);
		WWW www = new WWW(PHP_path, form);
		yield return www;

		Debug.Log(www.text);

		PlayerPrefs.SetString("RegisteredUsername", _username);
		isLoading = true;
		this.isMainPanel = false;
		this.isUsernamePanel = false;
		this.isScorePanel = true;
	}

	/// <summary>
	/// Public entry that fetches the score list and fills the leaderboard rows.
	/// </summary>
	public void GetLeaderboard()
	{
		StartCoroutine (GetScoresToLeaderboard ());
	}

	IEnumerator GetScoresToLeaderboard()
	{
		Debug.Log ("BuradaAAA");

		Scores.Clear();
		isLoading = true;

		WWWForm form = new WWWForm();
		form.AddField("action", "GetScores");
		form.AddField("usernameUnity", _usernameUnity);
		form.AddField("passwordUnity", _passwordUnity);
		WWW www = new WWW(PHP_path, form);
		yield return www;

		Debug.Log(www.text);
		isLoading = false;

		// Drops the final character before splitting, and Mathf.Max keeps an empty reply from
		// going negative. Example: "ann,12,3,bob,9,5," becomes six parts and two rows; an empty
		// reply yields one empty part and zero rows.
		string received = www.text.Substring(0, Mathf.Max(0, www.text.Length - 1));

		string[] received_array = received.Split(new char[] { ',' });

		// Each row is a name, a score and a country; integer division ignores one or two leftover
		// parts.
		int _count = received_array.Length / 3;
		int _index = 0;

		for (int i = 0; i < _count; i++) 
		{
			// Rank is the position in the reply; a non-numeric score or country throws and leaves
			// the list partly filled.
			Scores.Add(new Score_Class(i + 1, received_array[_index], int.Parse(received_array[1 + _index]), int.Parse(received_array[2 + _index])));
			_index += 3;
		}

		ListLeaders ();
	}

	/// <summary>
	/// Row i of the list goes to playerInfos[i], so more scores than rows throws an index error.
	/// Each flag is scaled to zero.
	/// </summary>
	private void ListLeaders()
	{
		for (int i = 0; i < Scores.Count; i++) 
		{
			ObnozoLeaderboard.Static.playerInfos[i].rank.text = string.Empty + Scores[i]._rank;
			ObnozoLeaderboard.Static.playerInfos[i].name.text = string.Empty + Scores[i]._username;
			ObnozoLeaderboard.Static.playerInfos[i].kill.text = string.Empty + Scores[i]._score;
			ObnozoLeaderboard.Static.playerInfos[i].flag.spriteName = string.Empty + Scores[i]._countryID;
			ObnozoLeaderboard.Static.playerInfos[i].flag.transform.localScale = Vector3.zero;
		}
	}

	private void AddScore(int _value)
	{
		score += _value;
		PlayerPrefs.SetInt("score", score);
	}

	private Rect RectForAllResolutions(Rect _rect)
	{
		return new Rect(_rect.x * Screen.width * 0.01f, _rect.y * Screen.height * 0.01f, _rect.width * Screen.width * 0.01f, _rect.height * Screen.height * 0.01f);
	}

	private int FontSizeForAllResolutions(float _size)
	{
		return Mathf.RoundToInt(_size * Screen.width / 1920f);
	}
}
