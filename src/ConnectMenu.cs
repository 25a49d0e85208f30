/*
 * Drives an NGUI main menu over Photon: button callbacks swap which screen GameObjects are active,
 * write choices to PlayerPrefs and start coroutines. For online play, a mode button sets one
 * mapKontrol flag. The MapSecimKontrol poll then turns toggle states into selectedMap,
 * randomMapInt or randomUlke, and a search reconnects, reads the room list and calls
 * JoinCreateRoom. Tutorial, VS and single-player switch Photon to offline mode and create a local
 * room instead. OnJoinedRoom loads the scene named by the room's MapName, and OnLevelWasLoaded
 * then spawns the room controller and destroys this object. Several coroutines restart themselves,
 * so StopAllCoroutines ends those loops until a caller starts them again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;
using Beebyte.Obfuscator;

using UnityEngine.SceneManagement;

[Skip]
public class ConnectMenu : Photon.MonoBehaviour
{
	/// <summary>
	/// Window state read by Update, which enables the OptionsSettings component only while this is
	/// Options; the IMGUI window methods set it back to Main when closed or saved.
	/// </summary>
	public enum CurrentWindow
	{
		Main,
		PlayNow,
		Options,
		Profile,
		None
	}
	
	[SerializeField]
	public GameObject main_Scenes;
	[SerializeField]
	public GameObject IAP_Scenes;
	[SerializeField]
	public GameObject scoreboardEkrani;
	[SerializeField]
	public GameObject modeSelectEkrani;
	[SerializeField]
	public GameObject rateEkrani;
	[SerializeField]
	public GameObject rateEkraniPopUp;	
	[SerializeField]
	public GameObject rateButonu;
	[SerializeField]
	public GameObject tesekkurEkrani;
	[SerializeField]
	public GameObject referEkrani;
	[SerializeField]
	public GameObject prizeEkrani;
	[SerializeField]
	public GameObject hangarPerde;
	[SerializeField]
	public GameObject freeMoneyPanel;
	[SerializeField]
	public GameObject yetersizParaEkrani;
	[SerializeField]
	public GameObject yetersizGoldEkrani;
	[SerializeField]
	public GameObject gold_money_buttons;
	[SerializeField]
	public GameObject randomMapShowCase;
	[SerializeField]
	public GameObject secilenMapShowCase;
	[SerializeField]
	public GameObject gameSelectPanelleri;
	[SerializeField]
	public GameObject vsPaneli;
	[SerializeField]
	public GameObject customButtonGO;
	[SerializeField]
	public GameObject gameSelectBackButtonGO;
	[SerializeField]
	public GameObject videolarEkrani;
	[SerializeField]
	public UILabel gameSelectInfo;
	[SerializeField]
	public GameObject gunBildirim;
	[SerializeField]
	public GameObject playButton;
	[SerializeField]
	public GameObject tutorPerdesi;
	[SerializeField]
	public UILabel loadingText;	
	[SerializeField]
	public UILabel loadingSayacText;
	[SerializeField]
	public GameObject loadingBarGO;	
	[SerializeField]
	public UISlider loadingBarUISlider;
	
	/// <summary>
	/// Handle of the scene load started in Loading; its progress drives the loading bar and
	/// percentage label until the load finishes.
	/// </summary>
	AsyncOperation ao;
	/// <summary>
	/// Per-country name pools; DostRakipIsimBelirle picks a random entry, then a random string from
	/// its names array, so every entry needs at least one name.
	/// </summary>
	public Names[] dostRakipUlkeIsimleri;
	[SerializeField]
	public GameObject quickBattleDM;
	[SerializeField]
	public GameObject quickBattleTDM;
	[SerializeField]
	public GameObject quickBattleNation;
	[SerializeField]
	public GameObject quick1vs1;
	[SerializeField]
	public GameObject loobyButtonsGO;
	/// <summary>
	/// Map toggles of the DM panel; MapSecimKontrol takes the index of the last toggle that is on
	/// as selectedMap.
	/// </summary>
	[SerializeField]
	public UIToggle[] quickMapsDM;
	/// <summary>
	/// Map toggles of the TDM panel; index 0 means a random map and indices 1 and up pick mapsNames
	/// entries 0 and up through the minus-one offset used when a map name is built.
	/// </summary>
	[SerializeField]
	public UIToggle[] quickMapsTM;
	[SerializeField]
	public UIToggle[] quickMapsVS;
	/// <summary>
	/// Opponent-country toggles of the nation panel; MapSecimKontrol maps their index to
	/// randomUlke.
	/// </summary>
	[SerializeField]
	public UIToggle[] quickMapsNation;
	[SerializeField]
	public UIToggle[] customMaps;
	/// <summary>
	/// Preview objects for the TDM map choice; entry j is shown only when j equals selectedMap
	/// minus 1, so the random toggle at index 0 hides them all.
	/// </summary>
	[SerializeField]
	public GameObject[] SecilenMap;
	[SerializeField]
	public GameObject quest_Ekrani;
	[SerializeField]
	public GameObject IAP_Ekrani;
	[SerializeField]
	public GameObject coin_IAP_Ekrani;
	[SerializeField]
	public UILabel gem_100_text;
	[SerializeField]
	public UILabel gem_250_text;
	[SerializeField]
	public UILabel gem_500_text;
	[SerializeField]
	public UILabel gem_1000_text;
	[SerializeField]
	public UILabel gem_5000_text;
	[SerializeField]
	public GameObject gameSelectEkrani;
	[SerializeField]
	public GameObject quickDeathMatchPanel;
	[SerializeField]
	public GameObject quickTeamFightPanel;
	[SerializeField]
	public GameObject quickNationPanel;
	[SerializeField]
	public GameObject vsPanel;
	[SerializeField]
	public GameObject quickDeathMatchSeciliEffect;
	[SerializeField]
	public GameObject quickTeamFightSeciliEffect;
	[SerializeField]
	public GameObject quickNationSeciliEffect;
	[SerializeField]
	public GameObject vsSeciliEffect;
	[SerializeField]
	public UILabel serverName;
	[SerializeField]
	public UILabel inputLabel;
	[SerializeField]
	public GameObject profileIsimGirGo;
	[SerializeField]
	public GameObject profileEkrani;
	[SerializeField]
	public UILabel refreshingText;
	[SerializeField]
	public UILabel createDurumText;
	[SerializeField]
	public GameObject createButton;
	[SerializeField]
	public GameObject silahSecimSahnesi;
	[SerializeField]
	public UILabel killLimitText;
	[SerializeField]
	public UIButton tdmButton;
	[SerializeField]
	public UIButton ffaButton;
	[SerializeField]
	public GameObject killLimitGO;
	[SerializeField]
	public UILabel playerLimitLabel;
	[SerializeField]
	public UILabel roomNameLabel;
	/// <summary>
	/// Set once OdaAramaEkraniCalistir has built the room rows for the current room list; each
	/// refresh clears it so the rows are rebuilt exactly once per refresh.
	/// </summary>
	bool odalariYaratti;
	[SerializeField]
	public UIButton joinButton;
	[SerializeField]
	public GameObject refreshingTextGO;
	[SerializeField]
	public GameObject refreshingCustomTextGO;
	[SerializeField]
	public GameObject ourTeamEkrani;
	[SerializeField]
	public GameObject spinEkrani;
	[SerializeField]
	public GameObject roomObje;
	[SerializeField]
	public GameObject roomObjeParent;
	[SerializeField]
	public GameObject girisEkrani;
	[SerializeField]
	public GameObject silahSecimEkrani;
	[SerializeField]
	public GameObject lobbyEkrani;
	[SerializeField]
	public GameObject createEkrani;
	[SerializeField]
	public GameObject kontrolSettingEkrani;
	[SerializeField]
	public GameObject graphicSettingEkrani;
	[SerializeField]
	public GameObject anaSettingEkrani;
	[SerializeField]
	public GameObject selectServerEkrani;
	/// <summary>
	/// Replaced by OdaAramaEkraniCalistir with one instantiated row per listed room;
	/// SeciliOdaKontrol reads each row's UIToggle to work out selectedRoom.
	/// </summary>
	[SerializeField]
	public GameObject[] rooms;
	
	/// <summary>
	/// Scene names used as the room's MapName. Quick TDM and nation index it with selectedMap +
	/// randomMapInt - 1, while DM and custom creation use selectedMap directly, so the two index
	/// schemes differ by one.
	/// </summary>
	[SerializeField]
	public string[] mapsNames;
	
	/// <summary>
	/// Start resets this to Main; Update reads it every frame to enable or disable the options
	/// component.
	/// </summary>
	[HideInInspector]
	public ConnectMenu.CurrentWindow currentWindow = ConnectMenu.CurrentWindow.Main;
	
	public GameObject roomControllerPrefab;
	
	public GameObject buySpotPrefab;
	
	public Texture2D background;
	public Texture2D defaultMapPreview;
	
	/// <summary>
	/// Offset added to selectedMap when a map name is built. It is 0 when a concrete map is chosen
	/// and 1..n-1 when the TDM random toggle is on. Example: random with randomMapInt 3 and
	/// selectedMap 0 gives mapsNames[2]; toggle 2 with randomMapInt 0 gives mapsNames[1].
	/// </summary>
	int randomMapInt;
	/// <summary>
	/// Country index shared by MapSecimKontrol and DostRakipIsimBelirle; quick nation play stores
	/// it under GelenUlke, which OnJoinedRoom sends as RakipUlkeInt.
	/// </summary>
	int randomUlke;
	
	private Vector2 browseWindowSize = new Vector2(750.0f, 500.0f);
	private Vector2 roomBrowserScroll = Vector2.zero;
	
	private string buildVersion = "2.2";
	/// <summary>
	/// Passed to every ConnectUsingSettings call; Photon only matches clients that use the same
	/// game version string.
	/// </summary>
	public string networkVersion = "1.45";
	
	// Room variables
	private string roomName = string.Empty;
	/// <summary>
	/// Eight entries, all 4, so every valid selectedPlayerLimit (0 to 7) yields a room of four
	/// players.
	/// </summary>
	private int[] playerLimits = new int[] { 4, 4, 4, 4, 4, 4, 4, 4 };
	/// <summary>
	/// Index 0 is TDM and index 1 is FFA; selectedGameMode, the TDM/FFA buttons and roundDurations
	/// all rely on this order.
	/// </summary>
	private string[] gameModes = new string[] { "TDM", "FFA" };
	/// <summary>
	/// Indexed by selectedGameMode; both modes last 270 seconds.
	/// </summary>
	private int[] roundDurations = new int[] { 270, 270 };
	/// <summary>
	/// Kill limits offered for FFA; the default index 1 gives 50, and the arrow buttons keep the
	/// index within 0..3.
	/// </summary>
	private int[] killLimits = new int[] { 25, 50, 75, 100 };
	private int selectedKillLimit = 1;
	/// <summary>
	/// Row under the mouse in the IMGUI room browser, or -1 for none; only used to dim the other
	/// rows.
	/// </summary>
	private int roomFieldCurrentlyHovering = -1;
	/// <summary>
	/// Index into availableRooms of the chosen row, or -1 when nothing is chosen; Join and the
	/// IMGUI Connect button act only when it is 0 or more.
	/// </summary>
	private int selectedRoom = -1;
	/// <summary>
	/// Ping sampled at the last refresh; -1 until a refresh completes.
	/// </summary>
	private int currentPing = -1;
	
	public ConnectMenu.AvailableMaps[] availableMaps;
	
	private CloudRegionCode selectedRegion;
	/// <summary>
	/// Starts as an empty array rather than null, so the Length checks in CustomPlay,
	/// QuickPlayHazirlik and the join paths work before the first refresh.
	/// </summary>
	private RoomInfo[] availableRooms = new RoomInfo[0];
	
	private int totalPlayers;
	private int totalRooms;
	
	/// <summary>
	/// True while the create-room panel is open; it switches OdaAramaEkraniCalistir and
	/// BrowseRoomsWindow from listing rooms to reading room-creation input.
	/// </summary>
	private bool createRoom;
	
	private int selectedPlayerLimit;
	private int selectedGameMode;
	private int selectedMap;
	private int selectedRakipUlke;
	// Player
	private string playerName = string.Empty;
	
	// prefs
	private string playerNamePrefsName = "PlayerName";
	private string playerLimitPrefsName = "SelectedPlayerLimit";
	private string gameModePrefsName = "SelectedGameMode";
	private string selectedMapPrefsName = "SelectedMap";
	
	/// <summary>
	/// Set while a join/create or an error is pending and cleared by MainMenu.
	/// </summary>
	private bool loadingMap;
	/// <summary>
	/// True between the start of a room refresh and the moment the new list is stored; while set,
	/// OdaAramaEkraniCalistir does not rebuild rows and the IMGUI browser disables its buttons.
	/// </summary>
	private bool refreshingRooms;
	
	/// <summary>
	/// Edit buffer of the IMGUI profile text field; it is copied into playerName only when Save is
	/// pressed.
	/// </summary>
	private string tmpPlayerName;
	
	private OptionsSettings os;
	
	/// <summary>
	/// Mode flags set by the quick-mode buttons, exactly one at a time; MapSecimKontrol tests them
	/// in the order DM, TM, 1v1, nation, custom.
	/// </summary>
	bool mapKontrolQuickDM;
	bool mapKontrolQuickNation;
	bool mapKontrol1v1;
	bool mapKontrolCustom;
	/// <summary>
	/// Gates the whole MapSecimKontrol branch. The search and create paths set it false so the poll
	/// keeps the quick-play buttons hidden; failure handlers and CancelPlay set it back to true.
	/// </summary>
	bool mapKontrol = true;
	bool mapKontrolQuickTM = true;
	/// <summary>
	/// Marks that a quick-play search already picked a room, so later matches in the same scan are
	/// ignored.
	/// </summary>
	bool quickPlayOdaBuldu;
	/// <summary>
	/// Seconds shown by LoadingSayac as mm:ss; each search start resets it to 0.
	/// </summary>
	int loadingSayacInt;
	int loadingSec;
	int loadingMin;
	
	bool ratePopUp;
	int totalMatch;
	
	public string gamePackageID;
	
	/// <summary>
	/// Setup order matters: the rate prompt, timer and tutorial check start first, then the name
	/// prompt on first launch, then DontDestroyOnLoad. The OptionsSettings lookup must happen here
	/// because Update uses os on every frame. Saved preferences are read with range checks so stale
	/// values fall back to defaults, and finally the resolution is fixed and the IAP label loop
	/// starts.
	/// </summary>
	private void Start()
	{
		StartCoroutine(RatePopUpGoster());
		StartCoroutine(LoadingSayac());
		gold_money_buttons.SetActive(true);
		TutorModeKontrol();
		
		// No saved player name means a first launch: the name entry panel is shown over the
		// curtain and the main menu and currency buttons are hidden until EnterName runs.
		if (!PlayerPrefs.HasKey(playerNamePrefsName))
		{
			hangarPerde.SetActive(true);
			profileIsimGirGo.SetActive(true);
			profileIsimGirGo.GetComponent<TweenScale>().ResetToBeginning();
			profileIsimGirGo.GetComponent<TweenScale>().enabled = true;
			girisEkrani.SetActive(false);
			gold_money_buttons.SetActive(false);			
		}
		
		// Keeps this object alive through the scene load in Loading, so OnLevelWasLoaded can run
		// in the new scene and set up the match.
		DontDestroyOnLoad(gameObject);
		
		
		// GunBildirim stays 0 until the armory is opened, so the notification badge is shown on
		// every launch until then.
		if (PlayerPrefs.GetInt("GunBildirim",0)==0)
		{			
			gunBildirim.SetActive(true);
		}
		else
		{			
			gunBildirim.SetActive(false);
		}
		silahSecimSahnesi.SetActive(false);
		currentWindow = ConnectMenu.CurrentWindow.Main;
		os = GetComponent<OptionsSettings>();
		os.cm = this;
		ServerSettingLoad();
		
		// A leftover error from a failed match keeps loadingMap set until MainMenu clears it.
		if (GameSettings.errorText != string.Empty)
		{
			loadingMap = true;
		}
		serverName.text = "Server : " + PhotonNetwork.CloudRegion;
		serverName.text = "";
		
		
		// Lets the Photon connection survive 45 seconds with the app in the background before it
		// times out.
		PhotonNetwork.BackgroundTimeout = 45;
		
		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = true;
		
		// Default room and player names get a random number from 11111 to 99998, because
		// Random.Range with ints excludes its maximum; a saved name then replaces the player
		// default.
		roomName = "房间 " + UnityEngine.Random.Range(11111, 99999).ToString();
		playerName = "玩家 " + UnityEngine.Random.Range(11111, 99999).ToString();
		
		if (PlayerPrefs.HasKey(playerNamePrefsName))
		{
			playerName = PlayerPrefs.GetString(playerNamePrefsName);
		}
				
		// Saved index or the middle index: playerLimits.Length / 2 = 4. The next statement clamps
		// to 0..7, so a stored 9 becomes 4.
		selectedPlayerLimit = (PlayerPrefs.HasKey(playerLimitPrefsName))
			? selectedPlayerLimit = PlayerPrefs.GetInt(playerLimitPrefsName)
			: selectedPlayerLimit = playerLimits.Length / 2;
		
		
		selectedPlayerLimit = (selectedPlayerLimit > -1 && selectedPlayerLimit < playerLimits.Length)
			? selectedPlayerLimit : playerLimits.Length / 2;
		
		
		// Defaults to TDM (0); the following clamp keeps it within the two gameModes entries.
		selectedGameMode = (PlayerPrefs.HasKey(gameModePrefsName))
			? selectedGameMode = PlayerPrefs.GetInt(gameModePrefsName)
			: selectedGameMode = 0;
		
		
		selectedGameMode = (selectedGameMode > -1 && selectedGameMode < gameModes.Length)
			? selectedGameMode : 0;
			
		// Clamped against availableMaps, the list the IMGUI creator browses, rather than against
		// mapsNames.
		selectedMap = (PlayerPrefs.HasKey(selectedMapPrefsName))
			? selectedMap = PlayerPrefs.GetInt(selectedMapPrefsName)
			: selectedMap = 0;
		selectedMap = (selectedMap > -1 && selectedMap < availableMaps.Length) ? selectedMap : 0;

		// The button of the active mode is disabled so it reads as selected, and the kill-limit
		// control only appears for FFA.
		if (selectedGameMode == 0)
		{
			// TDM selected
			tdmButton.isEnabled = false;
			ffaButton.isEnabled = true;
			killLimitGO.SetActive (false);
		}
		else
		{
			// FFA Selected
			tdmButton.isEnabled = true;
			ffaButton.isEnabled = false;
			killLimitGO.SetActive (true);
		}
		
		playerLimitLabel.text = playerLimits[selectedPlayerLimit] + "";
		killLimitText.text = killLimits[selectedKillLimit] + ""; 
		
		// Keeps the aspect ratio while the long side becomes 1000 pixels. Example: 1920x1080 gives
		// Size 0.5625 and 1000x562; 1080x1920 gives 562x1000; a square screen gives 1000x1000. All
		// three run full screen.
		int longSide;
		longSide = 1000; 
		if (Screen.width == Screen.height)
			Screen.SetResolution(longSide, longSide, true);
		else if (Screen.width > Screen.height) {
			float Size = (float)Screen.height / (float)Screen.width;
			Screen.SetResolution (longSide, (int)(longSide * Size), true);
		} else {
			float Size = (float)Screen.width / (float)Screen.height;
			Screen.SetResolution ((int)(longSide * Size), longSide, true);
		}
		
		Application.targetFrameRate = 60;
		// Keeps the gem price labels updated for the rest of the session, until a
		// StopAllCoroutines call ends the loop.
		StartCoroutine(IAP_Reset());
	}
	/// <summary>
	/// Shows the leaderboard screen behind the curtain and asks ObnozoDataBase to fetch the entries
	/// to fill it.
	/// </summary>
	public void ScoreboardAc()
	{
		hangarPerde.SetActive(true);
		SoundController.Static.PlayClickSound();
		scoreboardEkrani.SetActive(true);
		girisEkrani.SetActive(false);
		ObnozoDataBase.Static.GetLeaderboard();
	}
	public void ScoreboardKapa()
	{
		hangarPerde.SetActive(false);
		SoundController.Static.PlayClickSound();
		scoreboardEkrani.SetActive(false);
		girisEkrani.SetActive(true);
	}
	public void SelectGameModeEkrani()
	{
		modeSelectEkrani.SetActive(true);
		girisEkrani.SetActive(false);
		SoundController.Static.PlayClickSound();
	}
	public void MenuFromSelectGameMode()
	{
		modeSelectEkrani.SetActive(false);
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled=true;
		SoundController.Static.PlayClickSound();
	}
	/// <summary>
	/// Hides the rate button, waits one second, then lets RatePopUp decide whether to show the
	/// prompt or the button.
	/// </summary>
	IEnumerator RatePopUpGoster ()
	{
		rateButonu.SetActive(false);
		yield return new WaitForSeconds(1.0f);
		RatePopUp();
	}
	
	/// <summary>
	/// Only acts while the RatePopUp pref is 0; the pref defaults to 1, and every rating action
	/// shown here writes 1. The match count is wins plus losses plus draws. The popup appears when
	/// the count mod 5 is 4, so after 4, 9, 14 and so on, and the rate button appears once the
	/// count is above 3.
	/// </summary>
	private void RatePopUp()
	{
		ratePopUp = PlayerPrefs.GetInt("RatePopUp",1)==1;
		totalMatch = PlayerPrefs.GetInt("Win_Stat",0) + PlayerPrefs.GetInt("Lose_Stat",0) + PlayerPrefs.GetInt("Draw_Stat",0);
		
		if (!ratePopUp && (totalMatch) % 5 == 4)
		{
			SoundController.Static.PlayClickSound();
			rateEkraniPopUp.SetActive(true);
		}

		if (!ratePopUp && totalMatch > 3)
		{
			rateButonu.SetActive(true);
		}
	}
	
	/// <summary>
	/// Opens the store page of gamePackageID and records that the player rated, so RatePopUp stops
	/// prompting.
	/// </summary>
	public void GoToRate()
	{
		SoundController.Static.PlayClickSound();		
		rateEkraniPopUp.SetActive(false);
		Application.OpenURL("https://play.google.com/store/apps/details?id="+gamePackageID+"");
		PlayerPrefs.SetInt("RatePopUp",1);
	}
	
	public void CancelRate()
	{
		SoundController.Static.PlayClickSound();		
		rateEkraniPopUp.SetActive(false);
	}
	
	/// <summary>
	/// The pref is written before the rating screen opens, so even leaving the screen counts as
	/// rated.
	/// </summary>
	public void RateUs()
	{
		PlayerPrefs.SetInt("RatePopUp",1);
		rateEkrani.SetActive(true);
		girisEkrani.SetActive(false);
		SoundController.Static.PlayClickSound();
	}
	/// <summary>
	/// A low rating only shows the thank-you screen, whereas GiveRate4_5 also sends the player to
	/// the store.
	/// </summary>
	public void GiveRate()
	{
		tesekkurEkrani.SetActive(true);
		rateEkrani.SetActive(false);
		SoundController.Static.PlayClickSound();
	}
	public void GiveRate4_5()
	{
		tesekkurEkrani.SetActive(true);
		rateEkrani.SetActive(false);
		SoundController.Static.PlayClickSound();
		PlayerPrefs.SetInt("RatePopUp",1);
		Application.OpenURL("https://play.google.com/store/apps/details?id="+gamePackageID+"");
	}
	
	/// <summary>
	/// Closes the thank-you screen and replays the main menu's scale-in tween from the start.
	/// </summary>
	public void RateBitir ()
	{
		PlayerPrefs.SetInt("RatePopUp",1);
		tesekkurEkrani.SetActive(false);
		SoundController.Static.PlayClickSound();
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled = true;
	}
	public void OurTeam()
	{
		SoundController.Static.PlayClickSound();
		girisEkrani.SetActive(false);
		ourTeamEkrani.SetActive(true);
		hangarPerde.SetActive(true);
	}

	public void OurTeam_Back()
	{
		SoundController.Static.PlayClickSound();
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled = true;
		ourTeamEkrani.SetActive(false);
		hangarPerde.SetActive(false);
	}

	public void IxvitoFB()
	{
		SoundController.Static.PlayClickSound();
		Application.OpenURL("https://member-one.example/");
	}

	public void CyvedorFB()
	{
		Application.OpenURL("https://member-two.example/");
		SoundController.Static.PlayClickSound();
	}

	

	public void OurPage()
	{
		SoundController.Static.PlayClickSound();
		
		Application.OpenURL("https://game-page.example/");
	}
	
	/// <summary>
	/// Passes the request to GPS_AKI, which shows the platform leaderboard UI.
	/// </summary>
	public void ShowLeaderboard()
	{
		SoundController.Static.PlayClickSound();
		GPS_AKI.Static.ShowLeaderboard();
	}
	
	/// <summary>
	/// Runs at startup: while the Tutor pref is 0 the tutorial match starts at once and the main
	/// menu stays hidden behind the tutorial curtain.
	/// </summary>
	public void TutorModeKontrol ()
	{
		if (PlayerPrefs.GetInt("Tutor",0)==0)
		{
			Tutor();
			tutorPerdesi.SetActive(true);
			girisEkrani.SetActive(false);
		}
	}
	
	public void Tutor()
	{
		StartCoroutine(Tutor_Baslat());
	}

	/// <summary>
	/// Builds an offline tutorial room. With PhotonNetwork.offlineMode on, CreateRoom creates a
	/// local room and OnJoinedRoom fires, which makes Loading open the scene named in MapName. The
	/// round lasts 1200 seconds (20 minutes). The PlayerPrefs flags written here are the ones the
	/// match scene reads to pick its behavior, and they are set before the room exists.
	/// </summary>
	IEnumerator Tutor_Baslat ()
	{		
		mapKontrol1v1 = false;
		LigSistemi.Static.Searching();
		quick1vs1.SetActive(false);
		loadingBarGO.SetActive(true);
		PlayerPrefs.SetInt("SingleMode",1);
		PlayerPrefs.SetInt("NationMatch",0);
		yield return new WaitForSeconds(0.1f);		
		PlayerPrefs.SetInt("ghostMode",0);
		PlayerPrefs.SetInt("VS",1);
		
		SoundController.Static.PlayClickSound();
		PhotonNetwork.offlineMode = true;
		ExitGames.Client.Photon.Hashtable roomProperties = new ExitGames.Client.Photon.Hashtable();
		roomProperties["MapName"] = "Tutor";
		roomProperties["GameMode"] = "TDM";
		roomProperties["RoundDuration"] = 1200f;
		RoomOptions roomOptions = new RoomOptions();
		roomOptions.CleanupCacheOnLeave = true;
		roomOptions.IsOpen = true;
		roomOptions.IsVisible = true;
		roomOptions.CustomRoomProperties = roomProperties;
		string newRoomName = "Oda" + UnityEngine.Random.Range(0, 1000000);
		yield return new WaitForSeconds(1.0f);
		PhotonNetwork.CreateRoom(newRoomName, roomOptions, TypedLobby.Default);
	}
	
	public void VS_Mode()
	{
		StartCoroutine(VS_Baslat());
	}
	
	/// <summary>
	/// Offline VS match shown as a search: it resets the timer, shows the VS panel and searching
	/// UI, then waits a random 2 to 5 seconds before LigSistemi ends the search display, and 2.5
	/// seconds more before the local room is created. The total delay is 4.6 to 7.6 seconds,
	/// counting the first 0.1 second wait. The room is a 120-second TDM on Ice Town with ghostMode
	/// 1.
	/// </summary>
	IEnumerator VS_Baslat ()
	{
		loadingSayacInt = 0;
		PlayerPrefs.SetInt("NationMatch",1);
		PlayerPrefs.SetInt("QuickPlayMode",1);
		PlayerPrefs.SetInt("ghostMode", 1);
		PlayerPrefs.SetInt("SingleMode", 0);
		mapKontrol = false;
		LigSistemi.Static.Searching();
		quick1vs1.SetActive(false);
		loadingBarGO.SetActive(true);
		customButtonGO.SetActive(false);
		gameSelectBackButtonGO.SetActive(false);
		gameSelectPanelleri.SetActive(false);
		vsPaneli.SetActive(true);
		yield return new WaitForSeconds(0.1f);				
		PlayerPrefs.SetInt("VS", 1);
		
		SoundController.Static.PlayClickSound();
		PhotonNetwork.offlineMode = true;
		ExitGames.Client.Photon.Hashtable roomProperties = new ExitGames.Client.Photon.Hashtable();
		roomProperties["MapName"] = "Ice Town";
		roomProperties["GameMode"] = "TDM";
		roomProperties["RoundDuration"] = 120f;
		RoomOptions roomOptions = new RoomOptions();
		roomOptions.CleanupCacheOnLeave = true;
		roomOptions.IsOpen = true;
		roomOptions.IsVisible = true;
		roomOptions.CustomRoomProperties = roomProperties;
		string newRoomName = "Oda" + UnityEngine.Random.Range(0, 1000000);
		yield return new WaitForSeconds(UnityEngine.Random.Range(2f, 5f));
		LigSistemi.Static.SearchingBitir();
		yield return new WaitForSeconds(2.5f);		
		PhotonNetwork.CreateRoom(newRoomName, roomOptions, TypedLobby.Default);
	}
	public void SinglePlayer()
	{
		StartCoroutine(SingleBaslat());
	}
	
	/// <summary>
	/// Single-player match: the disconnect is requested and a frame is awaited before offlineMode
	/// is switched on, because Photon does not enter offline mode while still connected. The local
	/// room then loads Single0 for 600 seconds.
	/// </summary>
	IEnumerator SingleBaslat ()
	{
		yield return new WaitForSeconds(0.1f);
		PlayerPrefs.SetInt("ghostMode",0);
		PlayerPrefs.SetInt("SingleMode",1);
		SoundController.Static.PlayClickSound();
		ExitGames.Client.Photon.Hashtable roomProperties = new ExitGames.Client.Photon.Hashtable();
		roomProperties["MapName"] = "Single0";
		roomProperties["GameMode"] = "TDM";
		roomProperties["RoundDuration"] = 600f;
		RoomOptions roomOptions = new RoomOptions();
		roomOptions.CleanupCacheOnLeave = true;
		roomOptions.IsOpen = true;
		roomOptions.IsVisible = true;
		roomOptions.CustomRoomProperties = roomProperties;
		PhotonNetwork.Disconnect();
		yield return new WaitForEndOfFrame();
		PhotonNetwork.offlineMode = true;
		PhotonNetwork.CreateRoom("Oda" + UnityEngine.Random.Range(0, 1000000), roomOptions, TypedLobby.Default);
	}
	
	public void YoutubeVideoAc()
	{
		videolarEkrani.SetActive(true);
		SoundController.Static.PlayClickSound();
		girisEkrani.SetActive(false);
		gold_money_buttons.SetActive(false);
		hangarPerde.SetActive(true);
	}
	
	public void YoutubeVideoKapa()
	{
		SoundController.Static.PlayClickSound();
		videolarEkrani.SetActive(false);
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled = true;
		gold_money_buttons.SetActive(true);
		hangarPerde.SetActive(false);
	}	
	
	/// <summary>
	/// Opens a fixed video page in the system browser.
	/// </summary>
	public void Video0()
	{
		Application.OpenURL("https://www.youtube.com/watch?v=XsqSMEtDa0c");
		SoundController.Static.PlayClickSound();
	}
	
	/// <summary>
	/// Prepares online play: clears SingleMode, generates the four opponent names, resets quest
	/// data and selects quick TDM as the default mode before the panel opens. Then it starts the
	/// MapSecimKontrol poll that keeps the panel in sync with the toggles.
	/// </summary>
	public void GameSelectEkraniAc()
	{
		PlayerPrefs.SetInt("SingleMode",0);
		DostRakipIsimBelirle();
		QuestController.instance.QuestVeriReset();
		mapKontrol = true;
		mapKontrolQuickDM = false;
		mapKontrolQuickTM = true;
		mapKontrolQuickNation = false;
		mapKontrol1v1 = false;
		mapKontrolCustom = false;
		SoundController.Static.PlayClickSound();
		gameSelectEkrani.SetActive(true);
		girisEkrani.SetActive(false);
		gold_money_buttons.SetActive(true);
		hangarPerde.SetActive(true);
		StartCoroutine(MapSecimKontrol());
	}
	
	/// <summary>
	/// With no cached rooms, every coroutine is stopped before a refresh so loops do not run twice;
	/// RefreshRooms restarts the map poll and timer when it finishes. Otherwise only the map poll
	/// is started.
	/// </summary>
	public void QuickPlayHazirlik()
	{
		if (availableRooms.Length==0)
		{
			StopAllCoroutines();
			StartCoroutine(RefreshRooms());
		}
		else
		{
			StartCoroutine(MapSecimKontrol());
		}
	}
	
	
	public void SpinEkraniAc()
	{
		SoundController.Static.PlayClickSound();
		SoundController.Static.PlayCasino();
		spinEkrani.SetActive(true);
		girisEkrani.SetActive(false);
		gold_money_buttons.SetActive(true);
		hangarPerde.SetActive(true);
	}
	
	public void SpinEkraniKapa()
	{
		SoundController.Static.PlayClickSound();
		spinEkrani.SetActive(false);
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled = true;
		gold_money_buttons.SetActive(true);
		hangarPerde.SetActive(false);
	}
	
	/// <summary>
	/// Every half second, once Purchaser reports it is initialized, overwrites all five gem price
	/// labels with the same buy text. The coroutine starts a new copy of itself each time it ends.
	/// </summary>
	IEnumerator IAP_Reset()
	{
		if (Purchaser.Instance.IsInitialized())
		{
			gem_100_text.text = "购买";
			gem_250_text.text = "购买";
			gem_500_text.text = "购买";
			gem_1000_text.text = "购买";
			gem_5000_text.text = "购买";
		}
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(IAP_Reset());
	}
	
	/// <summary>
	/// Coin and gem stores share the IAP scene root: the main scene root is hidden and only the
	/// coin screen is shown; IAP_AC does the same for the gem screen.
	/// </summary>
	public void Coin_IAP_AC()
	{
		main_Scenes.SetActive(false);
		IAP_Scenes.SetActive(true);
		SoundController.Static.PlayClickSound();		
		coin_IAP_Ekrani.SetActive(true);
		
		hangarPerde.SetActive(true);
		IAP_Ekrani.SetActive(false);
	}
	
	public void Coin_IAP_Back()
	{
		main_Scenes.SetActive(true);
		IAP_Scenes.SetActive(false);
		SoundController.Static.PlayClickSound();
		coin_IAP_Ekrani.SetActive(false);
		hangarPerde.SetActive(false);
	}
	
	/// <summary>
	/// Exchanges gold for coins only when the TotalGold pref covers the cost; otherwise nothing
	/// happens. The rates rise with the pack size: 50 gold gives 2400 coins (48 each), 100 gives
	/// 6000 (60), 250 gives 18000 (72) and 1000 gives 90000 (90). Coins are added before the gold
	/// is taken.
	/// </summary>
	public void Buy_50_Money()
	{
		SoundController.Static.PlayClickSound();
		if (PlayerPrefs.GetInt("TotalGold",0)>=50)
		{
			CoinController.Static.AddCoin(2400);
			CoinController.Static.DecreaseGold(50);
		}
	}
	
	public void Buy_100_Money()
	{
		SoundController.Static.PlayClickSound();
		if (PlayerPrefs.GetInt("TotalGold",0)>=100)
		{
			CoinController.Static.AddCoin(6000);
			CoinController.Static.DecreaseGold(100);
		}	
	}
	
	public void Buy_250_Money()
	{
		SoundController.Static.PlayClickSound();
		if (PlayerPrefs.GetInt("TotalGold",0)>=250)
		{
			CoinController.Static.AddCoin(18000);
			CoinController.Static.DecreaseGold(250);
		}
	}
	
	public void Buy_1000_Money()
	{
		SoundController.Static.PlayClickSound();
		if (PlayerPrefs.GetInt("TotalGold",0)>=1000)
		{
			CoinController.Static.AddCoin(90000);
			CoinController.Static.DecreaseGold(1000);
		}
	}
	
	public void IAP_AC()
	{
		main_Scenes.SetActive(false);
		IAP_Scenes.SetActive(true);
		SoundController.Static.PlayClickSound();
		hangarPerde.SetActive(true);
		coin_IAP_Ekrani.SetActive(false);
		IAP_Ekrani.SetActive(true);
	}
	
	public void IAP_Back()
	{
		main_Scenes.SetActive(true);
		IAP_Scenes.SetActive(false);
		SoundController.Static.PlayClickSound();
		IAP_Ekrani.SetActive(false);
		hangarPerde.SetActive(false);
	}

	/// <summary>
	/// Gem packs go through Purchaser, which handles the store purchase and its result; this
	/// handler only plays the click sound.
	/// </summary>
	public void Buy_100_Gems()
	{
		SoundController.Static.PlayClickSound();
		Purchaser.Instance.BuyConsumable_Gem_100();
	}
	
	public void Buy_250_Gems()
	{
		SoundController.Static.PlayClickSound();
		Purchaser.Instance.BuyConsumable_Gem_250();
	}
	
	public void Buy_500_Gems()
	{
		SoundController.Static.PlayClickSound();
		Purchaser.Instance.BuyConsumable_Gem_500();
	}
	
	public void Buy_1000_Gems()
	{
		SoundController.Static.PlayClickSound();
		Purchaser.Instance.BuyConsumable_Gem_1000();
	}
	
	public void Buy_5000_Gems()
	{
		SoundController.Static.PlayClickSound();
		Purchaser.Instance.BuyConsumable_Gem_5000();
	}
	
	public void GameSelectBack()
	{
		SoundController.Static.PlayClickSound();
		gameSelectEkrani.SetActive(false);
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled = true;
		gold_money_buttons.SetActive(true);
		hangarPerde.SetActive(false);
	}

	public void FreeMoneyBack()
	{
		SoundController.Static.PlayClickSound();
		freeMoneyPanel.SetActive(false);
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled = true;
		gold_money_buttons.SetActive(true);
		hangarPerde.SetActive(false);
	}

	public void FreeMoneyAC()
	{
		SoundController.Static.PlayClickSound();
		girisEkrani.SetActive(false);
		freeMoneyPanel.SetActive(true);
		yetersizParaEkrani.SetActive(false);
		hangarPerde.SetActive(true);
	}
	
	/// <summary>
	/// Moves from the not-enough-gold screen straight to the gem store through IAP_AC.
	/// </summary>
	public void GoToStore ()
	{
		SoundController.Static.PlayClickSound();
		yetersizGoldEkrani.SetActive(false);
		hangarPerde.SetActive(true);
		yetersizGoldEkrani.SetActive(false);
		gold_money_buttons.SetActive(true);
		IAP_AC();
	}
	
	public void YetersizGoldBack ()
	{
		SoundController.Static.PlayClickSound();
		yetersizGoldEkrani.SetActive(false);
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled = true;
		gold_money_buttons.SetActive(true);
		hangarPerde.SetActive(false);
	}
	
	/// <summary>
	/// Each quick-mode button shows its own panel and highlight, hides the other three, and sets
	/// only its own mapKontrol flag. MapSecimKontrol picks up the change on its next tick, about
	/// 0.15 seconds later.
	/// </summary>
	public void QuickDeathMacth()
	{
		PlayerPrefs.SetInt("QuickPlayMode",1);
		SoundController.Static.PlayClickSound();
		quickDeathMatchPanel.SetActive(true);
		quickTeamFightPanel.SetActive(false);
		quickNationPanel.SetActive(false);
		vsPanel.SetActive(false);
		quickDeathMatchSeciliEffect.SetActive(true);
		quickTeamFightSeciliEffect.SetActive(false);
		quickNationSeciliEffect.SetActive(false);
		vsSeciliEffect.SetActive(false);
		mapKontrolQuickDM = true;
		mapKontrolQuickTM = false;
		mapKontrolQuickNation = false;
		mapKontrol1v1 = false;
		mapKontrolCustom = false;
	}
	
	public void QuickTeamFight()
	{
		PlayerPrefs.SetInt("QuickPlayMode",1);
		SoundController.Static.PlayClickSound();
		quickDeathMatchPanel.SetActive(false);
		quickTeamFightPanel.SetActive(true);
		quickNationPanel.SetActive(false);
		vsPanel.SetActive(false);
		quickDeathMatchSeciliEffect.SetActive(false);
		quickTeamFightSeciliEffect.SetActive(true);
		quickNationSeciliEffect.SetActive(false);
		vsSeciliEffect.SetActive(false);
		mapKontrolQuickDM = false;
		mapKontrolQuickTM = true;
		mapKontrolQuickNation = false;
		mapKontrol1v1 = false;
		mapKontrolCustom = false;
	}
	
	public void NationFight()
	{
		PlayerPrefs.SetInt("QuickPlayMode",1);
		SoundController.Static.PlayClickSound();
		quickDeathMatchPanel.SetActive(false);
		quickTeamFightPanel.SetActive(false);
		quickNationPanel.SetActive(true);
		vsPanel.SetActive(false);
		quickDeathMatchSeciliEffect.SetActive(false);
		quickTeamFightSeciliEffect.SetActive(false);
		quickNationSeciliEffect.SetActive(true);
		vsSeciliEffect.SetActive(false);
		mapKontrolQuickDM = false;
		mapKontrolQuickTM = false;
		mapKontrolQuickNation = true;
		mapKontrol1v1 = false;
		mapKontrolCustom = false;
	}
	
	public void VS()
	{
		PlayerPrefs.SetInt("QuickPlayMode",1);
		SoundController.Static.PlayClickSound();
		vsPanel.SetActive(true);
		quickDeathMatchPanel.SetActive(false);
		quickTeamFightPanel.SetActive(false);
		quickNationPanel.SetActive(false);
		quickDeathMatchSeciliEffect.SetActive(false);
		quickTeamFightSeciliEffect.SetActive(false);
		quickNationSeciliEffect.SetActive(false);
		vsSeciliEffect.SetActive(true);
		mapKontrolQuickDM = false;
		mapKontrolQuickTM = false;
		mapKontrolQuickNation = false;
		mapKontrol1v1 = true;
		mapKontrolCustom = false;
	}
	
	/// <summary>
	/// Opens the region picker; each region button below stores its choice and returns to the main
	/// menu.
	/// </summary>
	public void SelectServer ()
	{
		SoundController.Static.PlayClickSound();
		selectServerEkrani.SetActive(true);
		selectServerEkrani.GetComponent<TweenScale>().ResetToBeginning();
		selectServerEkrani.GetComponent<TweenScale>().enabled = true;
		girisEkrani.SetActive(false);
		gold_money_buttons.SetActive(false);
		hangarPerde.SetActive(true);
	}
	
	/// <summary>
	/// Stores the region in ServerSettings and as index 0 (eu) in the Server pref, which
	/// ServerSettingLoad reads at startup. The new region is used from the next
	/// ConnectUsingSettings call, which the refresh coroutines make after forcing a disconnect.
	/// </summary>
	public void EuServer ()
	{
		SoundController.Static.PlayClickSound();
		PhotonNetwork.PhotonServerSettings.PreferredRegion = CloudRegionCode.eu;
		serverName.text = "Server : " + PhotonNetwork.PhotonServerSettings.PreferredRegion.ToString();
		serverName.text = "";
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled = true;
		selectServerEkrani.SetActive(false);
		PlayerPrefs.SetInt("Server",0);
	}
	
	public void USServer ()
	{
		PlayerPrefs.SetInt("Server",1);
		SoundController.Static.PlayClickSound();
		PhotonNetwork.PhotonServerSettings.PreferredRegion = CloudRegionCode.us;
		serverName.text = "Server : " + PhotonNetwork.PhotonServerSettings.PreferredRegion.ToString();
		serverName.text = "";
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled = true;
		selectServerEkrani.SetActive(false);
	}
	
	public void AsiaServer ()
	{
		PlayerPrefs.SetInt("Server",2);
		SoundController.Static.PlayClickSound();
		PhotonNetwork.PhotonServerSettings.PreferredRegion = CloudRegionCode.asia;
		serverName.text = "Server : " + PhotonNetwork.PhotonServerSettings.PreferredRegion.ToString();
		serverName.text = "";
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled = true;
		selectServerEkrani.SetActive(false);
	}
	
	public void AuServer ()
	{
		PlayerPrefs.SetInt("Server",3);
		SoundController.Static.PlayClickSound();
		PhotonNetwork.PhotonServerSettings.PreferredRegion = CloudRegionCode.au;
		serverName.text = "Server : " + PhotonNetwork.PhotonServerSettings.PreferredRegion.ToString();
		serverName.text = "";
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled = true;
		selectServerEkrani.SetActive(false);
	}
	
	public void JpServer ()
	{
		PlayerPrefs.SetInt("Server",4);
		SoundController.Static.PlayClickSound();
		PhotonNetwork.PhotonServerSettings.PreferredRegion = CloudRegionCode.jp;
		serverName.text = "Server : " + PhotonNetwork.PhotonServerSettings.PreferredRegion.ToString();
		serverName.text = "";
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled = true;
		selectServerEkrani.SetActive(false);
	}
	/// <summary>
	/// Maps the saved index back to a region: 0 eu, 1 us, 2 asia, 3 au, 4 jp. A missing pref reads
	/// as 0, so eu is the default, and an unknown value leaves the region set in the settings
	/// asset.
	/// </summary>
	private void ServerSettingLoad()
	{
		int serverValue = PlayerPrefs.GetInt("Server",0);
		switch (serverValue)
		{
		case 0:	
			PhotonNetwork.PhotonServerSettings.PreferredRegion = CloudRegionCode.eu;
			break;

		case 1:
			PhotonNetwork.PhotonServerSettings.PreferredRegion = CloudRegionCode.us;
			break;
			
		case 2:	
			PhotonNetwork.PhotonServerSettings.PreferredRegion = CloudRegionCode.asia;
			break;
			
		case 3:	
			PhotonNetwork.PhotonServerSettings.PreferredRegion = CloudRegionCode.au;
			break;
			
		case 4:	
			PhotonNetwork.PhotonServerSettings.PreferredRegion = CloudRegionCode.jp;
			break;
			
		default:
			break;
		}
		serverName.text = "Server : " + PhotonNetwork.PhotonServerSettings.PreferredRegion.ToString();
		serverName.text = "";
	}
	
	/// <summary>
	/// Runs every frame. The L key raises the draw depth of the first room row and re-lays the
	/// grid, which needs at least one row in rooms. The options component is enabled only in the
	/// Options window. OdaAramaEkraniCalistir runs each frame but rebuilds rows only once per
	/// refresh.
	/// </summary>
	private void Update()
	{
		if(Input.GetKeyDown(KeyCode.L))		
		{
			Debug.Log("roomObjeParent.GetComponent<UIGrid> ().Reposition();");
			
			rooms[0].transform.Find("RoomNameText").GetComponent<UILabel>().depth = 20;
			rooms[0].transform.Find("GameModeText").GetComponent<UILabel>().depth = 20;
			rooms[0].transform.Find("PlayersText").GetComponent<UILabel>().depth = 20;
			rooms[0].transform.Find("Map").GetComponent<UILabel>().depth = 20;
			
			roomObjeParent.GetComponent<UIGrid> ().Reposition();
			rooms[0].GetComponent<UIWidget>().depth = 20;
		}
		
		os.enabled = currentWindow == ConnectMenu.CurrentWindow.Options;
		
		OdaAramaEkraniCalistir();
	}
	
	
	public void KontrolSetting ()
	{
		SoundController.Static.PlayClickSound();
		kontrolSettingEkrani.SetActive(true);
		kontrolSettingEkrani.GetComponent<TweenScale>().ResetToBeginning();
		kontrolSettingEkrani.GetComponent<TweenScale>().enabled = true;
		anaSettingEkrani.SetActive(false);
	}
	
	public void GraphicSettingAc ()
	{
		SoundController.Static.PlayClickSound();
		graphicSettingEkrani.SetActive(true);
		graphicSettingEkrani.GetComponent<TweenScale>().ResetToBeginning();
		graphicSettingEkrani.GetComponent<TweenScale>().enabled = true;
		anaSettingEkrani.SetActive(false);
	}
	
	public void GraphicSettingKapa ()
	{
		SoundController.Static.PlayClickSound();
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled = true;
		graphicSettingEkrani.SetActive(false);
		gold_money_buttons.SetActive(true);
		hangarPerde.SetActive(false);
	}	
	
	public void AnaSettingAc ()
	{
		SoundController.Static.PlayClickSound();
		anaSettingEkrani.SetActive(true);
		girisEkrani.SetActive(false);
		gold_money_buttons.SetActive(false);
		hangarPerde.SetActive(true);
	}
	
	public void AnaSettingsKapa()
	{
		SoundController.Static.PlayClickSound();
		anaSettingEkrani.SetActive(false);
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled = true;
		gold_money_buttons.SetActive(true);
		hangarPerde.SetActive(false);
	}

	
	/// <summary>
	/// Acts only in build index 0. It stops every coroutine, including the polling loops, leaves
	/// any current room and clears the stored error, so the menu starts clean.
	/// </summary>
	public void MainMenu()
	{
		if (SceneManager.GetActiveScene().buildIndex==0)
		{
			SoundController.Static.PlayClickSound();
			StopAllCoroutines();
			if (PhotonNetwork.room != null)
			{
				PhotonNetwork.LeaveRoom();
			}
			GameSettings.errorText = string.Empty;
			loadingMap = false;
		}
	}
	
	/// <summary>
	/// Opening the armory clears the gun badge for good by writing GunBildirim 1, resets quest data
	/// and replays the scale tweens of both the weapon scene and its screen. The _Inventory variant
	/// also closes the game-select screen.
	/// </summary>
	public void SilahSecimEkraninaGit()
	{
		PlayerPrefs.SetInt("GunBildirim",1);		
		gunBildirim.SetActive(false);
		SoundController.Static.PlayArmory();
		QuestController.instance.QuestVeriReset();
		silahSecimSahnesi.SetActive(true);
		silahSecimEkrani.SetActive(true);
		girisEkrani.SetActive(false);
		gold_money_buttons.SetActive(true);
		hangarPerde.SetActive(true);
		
		silahSecimEkrani.GetComponent<TweenScale>().ResetToBeginning();
		silahSecimEkrani.GetComponent<TweenScale>().enabled = true;
		
		silahSecimSahnesi.GetComponent<TweenScale>().ResetToBeginning();
		silahSecimSahnesi.GetComponent<TweenScale>().enabled = true;
	}
	public void SilahSecimEkraninaGit_Inventory()
	{
		PlayerPrefs.SetInt("GunBildirim",1);		
		gunBildirim.SetActive(false);
		SoundController.Static.PlayArmory();
		QuestController.instance.QuestVeriReset();
		silahSecimSahnesi.SetActive(true);
		silahSecimEkrani.SetActive(true);
		girisEkrani.SetActive(false);
		gold_money_buttons.SetActive(true);
		gameSelectEkrani.SetActive(false);
		hangarPerde.SetActive(true);
		
		silahSecimEkrani.GetComponent<TweenScale>().ResetToBeginning();
		silahSecimEkrani.GetComponent<TweenScale>().enabled = true;
		
		silahSecimSahnesi.GetComponent<TweenScale>().ResetToBeginning();
		silahSecimSahnesi.GetComponent<TweenScale>().enabled = true;
	}
	
	/// <summary>
	/// Switches the poll to custom mode and opens the room lobby. createRoom is cleared so
	/// OdaAramaEkraniCalistir lists rooms rather than reading creation input, and a refresh only
	/// runs if no rooms are cached yet.
	/// </summary>
	public void CustomPlay()
	{
		PlayerPrefs.SetInt("QuickPlayMode",1);
		mapKontrolQuickDM = false;
		mapKontrolQuickTM = false;
		mapKontrolQuickNation = false;
		mapKontrol1v1 = false;
		mapKontrolCustom = true;
		SoundController.Static.PlayClickSound();
		gameSelectEkrani.SetActive(false);
		lobbyEkrani.SetActive(true);
		
		createRoom = false;
		if (availableRooms.Length==0)
		{
			StopAllCoroutines();
			StartCoroutine(RefreshRooms());
		}
	}
	
	public void Option()
	{
		SoundController.Static.PlayClickSound();
	}
	
	public void ProfileEkraniAc()
	{
		SoundController.Static.PlayClickSound();
		profileEkrani.SetActive(true);
		profileEkrani.GetComponent<TweenScale>().ResetToBeginning();
		profileEkrani.GetComponent<TweenScale>().enabled = true;
		girisEkrani.SetActive(false);
		gold_money_buttons.SetActive(false);
		hangarPerde.SetActive(true);
	}
	
	public void ProfileEkraniKapa()
	{
		SoundController.Static.PlayClickSound();
		profileEkrani.SetActive(false);
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled = true;
		gold_money_buttons.SetActive(true);
		hangarPerde.SetActive(false);
	}
	
	
	public void IsilGirEkraniAc()
	{
		SoundController.Static.PlayClickSound();
		profileEkrani.SetActive(false);
		profileIsimGirGo.SetActive(true);
		profileIsimGirGo.GetComponent<TweenScale>().ResetToBeginning();
		profileIsimGirGo.GetComponent<TweenScale>().enabled = true;
		girisEkrani.SetActive(false);
		hangarPerde.SetActive(true);
		gold_money_buttons.SetActive(false);
	}
	
	/// <summary>
	/// Saves the typed name first, then picks the next screen: with the Kayitli pref nonzero it
	/// returns to the main menu, otherwise it opens control settings. If the label still shows the
	/// placeholder "..." or is null, a random prefixed name replaces the saved one. The chosen name
	/// is copied to both StatisticManager labels and to playerName, which JoinCreateRoom later
	/// gives to Photon.
	/// </summary>
	public void EnterName ()
	{
		SoundController.Static.PlayClickSound();
		PlayerPrefs.SetString(playerNamePrefsName, inputLabel.text);
		profileIsimGirGo.SetActive(false);

		if (PlayerPrefs.GetInt ("Kayitli", 0) != 0) {
			girisEkrani.SetActive (true);
			girisEkrani.GetComponent<TweenScale> ().ResetToBeginning ();
			girisEkrani.GetComponent<TweenScale> ().enabled = true;
			gold_money_buttons.SetActive (true);
			hangarPerde.SetActive (false);
		} else {
			kontrolSettingEkrani.SetActive (true);
			kontrolSettingEkrani.GetComponent<TweenScale> ().ResetToBeginning ();
			kontrolSettingEkrani.GetComponent<TweenScale> ().enabled = true;
		}
		
		if (inputLabel.text == "...")
		{
			string nameNull = "玩家 " + UnityEngine.Random.Range(11111, 99999).ToString();
			PlayerPrefs.SetString(playerNamePrefsName, nameNull);
			StatisticManager.Static.playerNameUI.text = nameNull;
			StatisticManager.Static.playerNameUIStats.text = nameNull;
			playerName = nameNull;
		}
		else if(inputLabel.text==null)
		{
			string nameNull = "玩家 " + UnityEngine.Random.Range(11111, 99999).ToString();
			PlayerPrefs.SetString(playerNamePrefsName, nameNull);
			StatisticManager.Static.playerNameUI.text = nameNull;
			StatisticManager.Static.playerNameUIStats.text = nameNull;
			playerName = nameNull;
		}
		else
		{
			StatisticManager.Static.playerNameUI.text = inputLabel.text;
			StatisticManager.Static.playerNameUIStats.text = inputLabel.text;
			playerName = inputLabel.text;
		}
	}
	
	/// <summary>
	/// Joins the row chosen in the lobby list, with selectedRoom kept up to date by
	/// SeciliOdaKontrol. Room settings are read back from the listed custom properties, which
	/// JoinCreateRoom exposes to the lobby. The RoundDuration cast needs a boxed float, which is
	/// what JoinCreateRoom stores. A missing KillLimit becomes -1, so JoinCreateRoom leaves that
	/// property out.
	/// </summary>
	public void Join()
	{
		loadingSayacInt = 0;
		PlayerPrefs.SetInt("QuickPlayMode",1);
		PlayerPrefs.SetInt("NationMatch",0);
		PlayerPrefs.SetInt("ghostMode", 0);		
		loobyButtonsGO.SetActive(false);
		SoundController.Static.PlayClickSound();
		if (availableRooms.Length>0 && selectedRoom >= 0)
		{
			string newRoomName = availableRooms[selectedRoom].Name;
			string newMapName = (string)availableRooms[selectedRoom].CustomProperties["MapName"];
			byte newMaxPlayers = availableRooms[selectedRoom].MaxPlayers;
			string newGameMode = (string)availableRooms[selectedRoom].CustomProperties["GameMode"];
			float roundDuration = (float)availableRooms[selectedRoom].CustomProperties["RoundDuration"];
			int newKillLimit = availableRooms[selectedRoom].CustomProperties["KillLimit"] != null
			? (int)availableRooms[selectedRoom].CustomProperties["KillLimit"] :
				-1;
			
			StartCoroutine(JoinCreateRoom(
				newRoomName,
				newMapName,
				newMaxPlayers,
				newGameMode,
				roundDuration,
				newKillLimit));
		}
	}
	
	/// <summary>
	/// Starts a quick TDM search. selectedGameMode 0 makes the fallback room TDM with no kill
	/// limit, and mapKontrol false makes the map poll keep the quick buttons hidden while
	/// RefreshRoomsAndPlay reconnects and searches.
	/// </summary>
	public void QuickJoinTDM()
	{
		SoundController.Static.PlayClickSound();
		PlayerPrefs.SetInt("SingleMode",0);
		PlayerPrefs.SetInt("NationMatch",0);
		PlayerPrefs.SetInt("QuickPlayMode",1);
		PlayerPrefs.SetInt("ghostMode", 0);	
		selectedGameMode = 0;
		mapKontrol = false;
		StopCoroutine(MapSecimKontrol());
		quickBattleTDM.SetActive(false);
		customButtonGO.SetActive(false);
		gameSelectBackButtonGO.SetActive(false);
		StartCoroutine(RefreshRoomsAndPlay());
	}
	
	/// <summary>
	/// Shows loadingSayacInt as minutes:seconds once a second, then starts a new copy of itself.
	/// Example: 75 gives 01:15; minutes wrap at 60, so 3600 shows 00:00.
	/// </summary>
	IEnumerator LoadingSayac ()
	{
		loadingSec = Mathf.FloorToInt (Mathf.CeilToInt (loadingSayacInt) % 60);
		loadingMin = Mathf.FloorToInt (Mathf.CeilToInt (loadingSayacInt) / 60 % 60);
		loadingSayacText.text = "" + string.Format ("{0:00}:{1:00}", loadingMin, loadingSec);
		yield return new WaitForSeconds(1.0f);
		loadingSayacInt += 1;
		StartCoroutine(LoadingSayac());
	}
	
	/// <summary>
	/// Quick TDM/nation search. Ranked is 1 only for a random map. The coroutine forces a
	/// disconnect, reconnects and waits a second for the lobby list, then stores the list, ping and
	/// player count. After one more second it restarts the map poll and joins the first suitable
	/// room, or creates one. Each branch ends with yield break, so the outer loop runs only once.
	/// </summary>
	IEnumerator RefreshRoomsAndPlay()
	{
		if (randomMapInt == 0)
		{
			PlayerPrefs.SetInt("Ranked",0);
			randomMapShowCase.SetActive(false);
			secilenMapShowCase.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("Ranked",1);
			randomMapShowCase.SetActive(true);
			secilenMapShowCase.SetActive(false);
		}
		loadingSayacInt = 0;
		refreshingCustomTextGO.SetActive(true);
		loadingBarGO.SetActive(true);
		loadingText.text = "刷新...";
		gameSelectPanelleri.SetActive(false);
		vsPaneli.SetActive(false);
		quickBattleDM.SetActive(false);
		quickBattleTDM.SetActive(false);
		customButtonGO.SetActive(false);
		gameSelectBackButtonGO.SetActive(false);
		quickBattleNation.SetActive(false);
		quick1vs1.SetActive(false);
		loobyButtonsGO.SetActive(false);
		StartCoroutine(SeciliOdaKontrol());
		refreshingRooms = true;
		selectedRoom = -1;
		// Disconnect is requested on each frame until the client reports disconnected, except
		// while a disconnect is already in progress.
		while(PhotonNetwork.connected == true)
		{
			if (PhotonNetwork.connectionState != ConnectionState.Disconnecting)
			{
				PhotonNetwork.Disconnect();
			}
			yield return null;
		}
		
		// ConnectUsingSettings is only called when no connect or disconnect is in progress, so one
		// attempt runs at a time until the client is connected.
		while (!PhotonNetwork.connected)
		{
			if (PhotonNetwork.connectionState != ConnectionState.InitializingApplication
				&& PhotonNetwork.connectionState != ConnectionState.Connecting
				&& PhotonNetwork.connectionState != ConnectionState.Disconnecting
				&& PhotonNetwork.connectionState != ConnectionState.Connected)
			{
				PhotonNetwork.ConnectUsingSettings(networkVersion);
			}
			yield return null;
		}
		
		yield return new WaitForSeconds(1);
		currentPing = PhotonNetwork.GetPing();
		availableRooms = PhotonNetwork.GetRoomList();
		totalPlayers = PhotonNetwork.countOfPlayers;
		totalRooms = availableRooms.Length;
		refreshingRooms = false;
		
		yield return new WaitForSeconds(1);
		StartCoroutine(MapSecimKontrol());
		quickBattleDM.SetActive(false);
		quickBattleTDM.SetActive(false);
		quickBattleNation.SetActive(false);
		quick1vs1.SetActive(false);
		loobyButtonsGO.SetActive(false);
		refreshingTextGO.SetActive(false);
		refreshingCustomTextGO.SetActive(false);
		odalariYaratti = false;
		OdaAramaEkraniCalistir();
		SoundController.Static.PlayClickSound();
		if (availableRooms.Length!=0)
		{
			// The quickPlayOdaBuldu flag and yield break stop the search after the first join; when
			// no room matches, one new TDM room is created and the search stops too.
			quickPlayOdaBuldu = false;
			for (int i = 0; i < availableRooms.Length; i++)
			{
				if (randomMapInt == 0)
				{
					foreach (RoomInfo game in availableRooms)
					{
						// A concrete map (randomMapInt 0) must match by scene name: toggle 2
						// compares against mapsNames[1]. The room must also be TDM and have a free
						// slot.
						if (mapsNames[selectedMap + randomMapInt - 1] == game.CustomProperties["MapName"].ToString() && game.CustomProperties["GameMode"].ToString() == "TDM" && game.MaxPlayers != game.PlayerCount && !quickPlayOdaBuldu)
						{
							
							quickPlayOdaBuldu = true;
							
							string newRoomName = game.Name;
							string newMapName = (string)game.CustomProperties["MapName"];
							byte newMaxPlayers = game.MaxPlayers;
							string newGameMode = (string)game.CustomProperties["GameMode"];
							float roundDuration = (float)game.CustomProperties["RoundDuration"];
							int newKillLimit = game.CustomProperties["KillLimit"] != null
								? (int)game.CustomProperties["KillLimit"]
									:
									-1;
							StartCoroutine(JoinCreateRoom(
								newRoomName,
								newMapName,
								newMaxPlayers,
								newGameMode,
								roundDuration,
								newKillLimit));
							
							yield break;
						}
					}
					// No suitable room: creation uses the same map index, playerLimits gives 4
					// players, roundDurations[0] gives 270 seconds, and the kill limit is -1
					// because the callers set selectedGameMode to TDM.
					string createdMapName = mapsNames[selectedMap + randomMapInt - 1];
					int createdMaxPlayers = playerLimits[selectedPlayerLimit];
					string createdGameMode = "TDM";
					float createdRoundDuration = (float)roundDurations[0];
					int createdKillLimit = (gameModes[selectedGameMode] == "FFA")
						? 50
							: -1;
					
					StartCoroutine(JoinCreateRoom(
						null,
						createdMapName,
						createdMaxPlayers,
						createdGameMode,
						createdRoundDuration,
						createdKillLimit));
					yield break;
				}
				else
				{
					foreach (RoomInfo game in availableRooms)
					{
						// With a random map, any TDM room with a free slot is taken whatever its
						// map.
						if (game.CustomProperties["GameMode"].ToString()=="TDM"  && game.MaxPlayers != game.PlayerCount && !quickPlayOdaBuldu)
						{
							
							quickPlayOdaBuldu = true;
							string newRoomName = game.Name;
							string newMapName = (string)game.CustomProperties["MapName"];
							byte newMaxPlayers = game.MaxPlayers;
							string newGameMode = (string)game.CustomProperties["GameMode"];
							float roundDuration = (float)game.CustomProperties["RoundDuration"];
							int newKillLimit = game.CustomProperties["KillLimit"] != null
								? (int)game.CustomProperties["KillLimit"]
									:
									-1;
							StartCoroutine(JoinCreateRoom(
								newRoomName,
								newMapName,
								newMaxPlayers,
								newGameMode,
								roundDuration,
								newKillLimit));
							
							yield break;
						}
					}
					
					string createdMapName = mapsNames[selectedMap + randomMapInt - 1];
					int createdMaxPlayers = playerLimits[selectedPlayerLimit];
					string createdGameMode = "TDM";
					float createdRoundDuration = (float)roundDurations[0];
					int createdKillLimit = (gameModes[selectedGameMode] == "FFA")
						? 50
							: -1;
					
					StartCoroutine(JoinCreateRoom(
						null,
						createdMapName,
						createdMaxPlayers,
						createdGameMode,
						createdRoundDuration,
						createdKillLimit));					
					yield break;
				}
			}
		}
		else
		{
			// An empty room list skips the search and creates a room with the same settings as the
			// no-match case.
			string createdMapName = mapsNames[selectedMap + randomMapInt - 1];
			int createdMaxPlayers = playerLimits[selectedPlayerLimit];
			string createdGameMode = "TDM";
			float createdRoundDuration = (float)roundDurations[0];
			int createdKillLimit = (gameModes[selectedGameMode] == "FFA")
				? 50
					: -1;
			
			StartCoroutine(JoinCreateRoom(
				null,
				createdMapName,
				createdMaxPlayers,
				createdGameMode,
				createdRoundDuration,
				createdKillLimit));
		}
	}
	
	/// <summary>
	/// Cancels a search: every coroutine stops, including any running JoinCreateRoom. The
	/// room-selection poll, map poll and timer are restarted, the game-select UI comes back,
	/// mapKontrol is set again and LigSistemi resets its search display.
	/// </summary>
	public void CancelPlay ()
	{
		SoundController.Static.PlayClickSound();
		StopAllCoroutines();
		StartCoroutine(SeciliOdaKontrol());
		StartCoroutine(MapSecimKontrol());
		StartCoroutine(LoadingSayac());
		loadingBarGO.SetActive(false);
		randomMapShowCase.SetActive(false);
		secilenMapShowCase.SetActive(false);
		gameSelectPanelleri.SetActive(true);
		customButtonGO.SetActive(true);
		gameSelectBackButtonGO.SetActive(true);
		loobyButtonsGO.SetActive(true);
		mapKontrol = true;
		LigSistemi.Static.Reset();
	}
	
	/// <summary>
	/// GelenUlke is written before DostRakipIsimBelirle runs, because that call overwrites
	/// randomUlke; the value stored is therefore the opponent country chosen by the nation toggles
	/// in MapSecimKontrol.
	/// </summary>
	public void QuickJoinNation()
	{		
		PlayerPrefs.SetInt("NationMatch",1);
		PlayerPrefs.SetInt("QuickPlayMode",1);
		PlayerPrefs.SetInt("ghostMode", 0);
		PlayerPrefs.SetInt("GelenUlke", randomUlke);
		DostRakipIsimBelirle();
		
		selectedGameMode = 0;
		mapKontrol = false;
		StopCoroutine(MapSecimKontrol());
		quickBattleTDM.SetActive(false);
		customButtonGO.SetActive(false);
		gameSelectBackButtonGO.SetActive(false);
		PlayerPrefs.SetInt("ghostMode", 0);
		
		
		SoundController.Static.PlayClickSound();
		StartCoroutine(RefreshRoomsAndPlay());
	}
	
	/// <summary>
	/// Searches the cached room list without refreshing it. In DM, selectedMap is the toggle index
	/// with no offset, so it indexes mapsNames directly. The first FFA room on that map with a free
	/// slot is joined. If the last room checked does not match and nothing was found, an FFA room
	/// is created with kill limit 50, since selectedGameMode 1 is FFA.
	/// </summary>
	public void QuickJoinDM()
	{
		PlayerPrefs.SetInt("NationMatch",0);
		PlayerPrefs.SetInt("QuickPlayMode",1);
		PlayerPrefs.SetInt("ghostMode", 0);
		Debug.Log("availableRooms.Length =" + availableRooms.Length);
		
		selectedGameMode = 1;
		mapKontrol = false;
		StopCoroutine(MapSecimKontrol());
		quickBattleDM.SetActive(false);
		SoundController.Static.PlayClickSound();
		
		if (availableRooms.Length>0)
		{
			Debug.Log("availableRooms. MapName =" + availableRooms[0].CustomProperties["MapName"]);
			Debug.Log("secili MapName =" + mapsNames[selectedMap]);
			Debug.Log("availableRooms. GameMode =" + availableRooms[0].CustomProperties["GameMode"]);
			quickPlayOdaBuldu = false;
			for (int i = 0; i < availableRooms.Length; i++)
			{
				Debug.Log("Girdi");
				Debug.Log("availableRooms. MapName =" + availableRooms[0].CustomProperties["MapName"]);
				Debug.Log("availableRooms. GameMode =" + availableRooms[0].CustomProperties["GameMode"]);
				Debug.Log("Max Oyuncu" + availableRooms[0].MaxPlayers);
				Debug.Log("Oyuncu Sayisi" + availableRooms[0].PlayerCount);
				if ( mapsNames[selectedMap]==availableRooms[i].CustomProperties["MapName"].ToString() &&
				    availableRooms[i].CustomProperties["GameMode"].ToString()=="FFA" && 
				    availableRooms[i].MaxPlayers != availableRooms[i].PlayerCount)
				{
					if (!quickPlayOdaBuldu)
					{
						quickPlayOdaBuldu = true;
						Debug.Log("room name"+ availableRooms[i].Name);
						string newRoomName = availableRooms[i].Name;
						string newMapName = (string)availableRooms[i].CustomProperties["MapName"];
						byte newMaxPlayers = availableRooms[i].MaxPlayers;
						string newGameMode = (string)availableRooms[i].CustomProperties["GameMode"];
						float roundDuration = (float)availableRooms[i].CustomProperties["RoundDuration"];
						int newKillLimit = availableRooms[i].CustomProperties["KillLimit"] != null
							? (int)availableRooms[i].CustomProperties["KillLimit"]
								:
								-1;
						
						StartCoroutine(JoinCreateRoom(
							newRoomName,
							newMapName,
							newMaxPlayers,
							newGameMode,
							roundDuration,
							newKillLimit));
						
					}
				}
				else if (i == availableRooms.Length - 1 && !quickPlayOdaBuldu)
				{
					string createdMapName = mapsNames[selectedMap];
					int createdMaxPlayers = playerLimits[selectedPlayerLimit];
					string createdGameMode = "FFA";
					float createdRoundDuration = (float)roundDurations[0];
					int createdKillLimit = (gameModes[selectedGameMode] == "FFA")
						? 50
							: -1;
					StartCoroutine(JoinCreateRoom(
						null,
						createdMapName,
						createdMaxPlayers,
						createdGameMode,
						createdRoundDuration,
						createdKillLimit));
				}
			}
		}
		else
		{
			string createdMapName = mapsNames[selectedMap];
			int createdMaxPlayers = playerLimits[selectedPlayerLimit];
			string createdGameMode = "FFA";
			float createdRoundDuration = (float)roundDurations[0];
			int createdKillLimit = (gameModes[selectedGameMode] == "FFA")
				? 50
					: -1;
			StartCoroutine(JoinCreateRoom(
				null,
				createdMapName,
				createdMaxPlayers,
				createdGameMode,
				createdRoundDuration,
				createdKillLimit));
		}	
	}
	
	/// <summary>
	/// Stops every coroutine before refreshing so two refresh or poll loops never run together;
	/// RefreshRooms restarts the loops it needs.
	/// </summary>
	public void RefreshRoom()
	{
		SoundController.Static.PlayClickSound();
		StopAllCoroutines();
		StartCoroutine(RefreshRooms());
	}
	
	/// <summary>
	/// Opens the create panel with the current kill and player limits shown. createRoom makes
	/// OdaAramaEkraniCalistir read the room name label each frame.
	/// </summary>
	public void CreatePanelAc()
	{
		SoundController.Static.PlayClickSound();
		StartCoroutine(MapSecimKontrol());
		killLimitText.text = killLimits[selectedKillLimit] + ""; 
		playerLimitLabel.text = playerLimits[selectedPlayerLimit] + "";
		createRoom = true;
		createEkrani.SetActive(true);
		lobbyEkrani.SetActive(false);
	}
	
	/// <summary>
	/// Creates an FFA room at once, without searching, on mapsNames[selectedMap + randomMapInt - 1]
	/// with kill limit 50. The player-limit pref receives the limit value 4, which Start later
	/// reads as index 4, also giving 4 players.
	/// </summary>
	public void QuickJoinCreateRoomDM()
	{
		PlayerPrefs.SetInt("NationMatch",0);
		selectedGameMode = 1;
		mapKontrol = false;
		StopCoroutine(MapSecimKontrol());
		quickBattleDM.SetActive(false);
		PlayerPrefs.SetInt("ghostMode", 0);
		SoundController.Static.PlayClickSound();
		string newMapName = mapsNames[selectedMap + randomMapInt - 1];
		int newMaxPlayers = playerLimits[selectedPlayerLimit];
		string newGameMode = "FFA";
		float newRoundDuration = (float)(roundDurations[0]);
		int newKillLimit = (gameModes[selectedGameMode] == "FFA")
			? 50
				: -1;
		
		StartCoroutine(JoinCreateRoom(
			null,
			newMapName,
			newMaxPlayers,
			newGameMode,
			newRoundDuration,
			newKillLimit));
		
		
		PlayerPrefs.SetInt(playerLimitPrefsName, playerLimits[selectedPlayerLimit]);
		PlayerPrefs.SetInt(gameModePrefsName, 0);
		PlayerPrefs.SetInt(selectedMapPrefsName, selectedMap + randomMapInt - 1);
	}
	
	/// <summary>
	/// Same as the DM variant but TDM, so gameModes[0] gives kill limit -1 and no KillLimit
	/// property.
	/// </summary>
	public void QuickJoinCreateRoomTDM()
	{
		PlayerPrefs.SetInt("NationMatch",0);
		selectedGameMode = 0;
		mapKontrol = false;
		StopCoroutine(MapSecimKontrol());
		quickBattleDM.SetActive(false);
		PlayerPrefs.SetInt("ghostMode", 0);
		SoundController.Static.PlayClickSound();
		string newMapName = mapsNames[selectedMap + randomMapInt - 1];
		int newMaxPlayers = playerLimits[selectedPlayerLimit];
		string newGameMode = "TDM";
		float newRoundDuration = (float)(roundDurations[0]);
		int newKillLimit = (gameModes[selectedGameMode] == "FFA")
			? 50
				: -1;
		
		StartCoroutine(JoinCreateRoom(
			null,
			newMapName,
			newMaxPlayers,
			newGameMode,
			newRoundDuration,
			newKillLimit));
		
		
		PlayerPrefs.SetInt(playerLimitPrefsName, playerLimits[selectedPlayerLimit]);
		PlayerPrefs.SetInt(gameModePrefsName, 0);
		PlayerPrefs.SetInt(selectedMapPrefsName, selectedMap + randomMapInt - 1);
	}
	
	/// <summary>
	/// Nation variant: it stores the toggle-chosen country as GelenUlke before DostRakipIsimBelirle
	/// overwrites randomUlke, then creates a TDM room. It saves 8 as the player-limit pref, which
	/// Start treats as out of range and resets to index 4.
	/// </summary>
	public void QuickJoinCreateRoomNation()
	{
		PlayerPrefs.SetInt("NationMatch",1);
		selectedGameMode = 0;
		mapKontrol = false;
		StopCoroutine(MapSecimKontrol());
		PlayerPrefs.SetInt("GelenUlke", randomUlke);
		DostRakipIsimBelirle();
		quickBattleDM.SetActive(false);
		PlayerPrefs.SetInt("ghostMode", 0);
		SoundController.Static.PlayClickSound();
		string newMapName = mapsNames[selectedMap + randomMapInt - 1];
		int newMaxPlayers = playerLimits[selectedPlayerLimit];
		string newGameMode = "TDM";
		float newRoundDuration = (float)(roundDurations[0]);
		int newKillLimit = (gameModes[selectedGameMode] == "FFA")
			? 50
				: -1;
		
		StartCoroutine(JoinCreateRoom(
			null,
			newMapName,
			newMaxPlayers,
			newGameMode,
			newRoundDuration,
			newKillLimit));
		
		
		PlayerPrefs.SetInt(playerLimitPrefsName, 8);
		PlayerPrefs.SetInt(gameModePrefsName, 0);
		PlayerPrefs.SetInt(selectedMapPrefsName, selectedMap + randomMapInt - 1);
	}
	
	/// <summary>
	/// Creates or joins a room from the custom panel. roomName comes from the room name label
	/// through OdaAramaEkraniCalistir, and the map, limits and mode come from the current
	/// selections, with a kill limit only for FFA. Unlike the quick paths, it saves the selection
	/// indices, matching what Start reads back.
	/// </summary>
	public void CreateRoom()
	{
		PlayerPrefs.SetInt("NationMatch",0);
		PlayerPrefs.SetInt("ghostMode", 0);
		mapKontrol = false;
		StopCoroutine(MapSecimKontrol());
		createButton.SetActive(false);
		quickBattleDM.SetActive(false);
		quickBattleTDM.SetActive(false);
		customButtonGO.SetActive(false);
		gameSelectBackButtonGO.SetActive(false);
		quickBattleNation.SetActive(false);
		
		SoundController.Static.PlayClickSound();
		string newRoomName = roomName;
		string newMapName = mapsNames[selectedMap];
		int newMaxPlayers = playerLimits[selectedPlayerLimit];
		string newGameMode = gameModes[selectedGameMode];
		float roundDuration = (float)(roundDurations[selectedGameMode]);
		int newKillLimit = (gameModes[selectedGameMode] == "FFA")
			? killLimits[selectedKillLimit]
				: -1;
		
		StartCoroutine(JoinCreateRoom(
			newRoomName,
			newMapName,
			newMaxPlayers,
			newGameMode,
			roundDuration,
			newKillLimit));
		
		PlayerPrefs.SetInt(playerLimitPrefsName, selectedPlayerLimit);
		PlayerPrefs.SetInt(gameModePrefsName, selectedGameMode);
		PlayerPrefs.SetInt(selectedMapPrefsName, selectedMap);
	}
	
	/// <summary>
	/// Creates a room on the first availableMaps entry with playerLimits[1] and TDM, so the kill
	/// limit is -1; ghostMode is set to 1 for this path.
	/// </summary>
	public void CreateRoomQuick()
	{
		PlayerPrefs.SetInt("ghostMode", 1);
		SoundController.Static.PlayClickSound();
		string newRoomName = roomName;
		string newMapName = availableMaps[0].mapName;
		int newMaxPlayers = playerLimits[1];
		string newGameMode = gameModes[0];
		float roundDuration = (float)(roundDurations[selectedGameMode]);
		int newKillLimit = (gameModes[0] == "FFA")
			? killLimits[selectedKillLimit]
				: -1;
		
		StartCoroutine(JoinCreateRoom(
			newRoomName,
			newMapName,
			newMaxPlayers,
			newGameMode,
			roundDuration,
			newKillLimit));
		
		PlayerPrefs.SetInt(playerLimitPrefsName, 1);
		PlayerPrefs.SetInt(gameModePrefsName, 0);
		PlayerPrefs.SetInt(selectedMapPrefsName, 1);
	}
	
	public void BackGunSelection()
	{
		SoundController.Static.PlayClickSound();
		silahSecimSahnesi.SetActive(false);
		silahSecimEkrani.SetActive(false);
		lobbyEkrani.SetActive(false);
		createEkrani.SetActive(false);
		createRoom = false;
		girisEkrani.SetActive(true);
		girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
		girisEkrani.GetComponent<TweenScale>().enabled = true;
		gold_money_buttons.SetActive(true);
		hangarPerde.SetActive(false);
	}
	
	/// <summary>
	/// QuickTeamFight runs first to reset the mode to quick TDM, which plays its own click as well,
	/// before the game-select screen reopens.
	/// </summary>
	public void BackLobby()
	{
		QuickTeamFight();
		SoundController.Static.PlayClickSound();
		gameSelectEkrani.SetActive(true);
		girisEkrani.SetActive(false);
		hangarPerde.SetActive(true);
		
		lobbyEkrani.SetActive(false);
		createEkrani.SetActive(false);
		createRoom = false;
		silahSecimEkrani.GetComponent<TweenScale>().ResetToBeginning();
		silahSecimEkrani.GetComponent<TweenScale>().enabled = true;
		gold_money_buttons.SetActive(false);
	}
	
	public void BackOuickLooby()
	{
		SoundController.Static.PlayClickSound();
		silahSecimSahnesi.SetActive(true);
		silahSecimSahnesi.GetComponent<TweenScale>().ResetToBeginning();
		silahSecimSahnesi.GetComponent<TweenScale>().enabled = true;
		silahSecimEkrani.SetActive(true);
		girisEkrani.SetActive(false);
		hangarPerde.SetActive(true);
		
		lobbyEkrani.SetActive(false);
		createEkrani.SetActive(false);
		gold_money_buttons.SetActive(false);
		createRoom = false;
		
		silahSecimEkrani.GetComponent<TweenScale>().ResetToBeginning();
		silahSecimEkrani.GetComponent<TweenScale>().enabled = true;
	}
	
	public void BackCreate()
	{
		SoundController.Static.PlayClickSound();
		silahSecimEkrani.SetActive(false);
		girisEkrani.SetActive(false);
		hangarPerde.SetActive(true);
		lobbyEkrani.SetActive(true);
		createEkrani.SetActive(false);
		gold_money_buttons.SetActive(false);
		createRoom = false;
	}
	
	/// <summary>
	/// The cap 7 is the last index of playerLimits; the label shows 4 at any index.
	/// </summary>
	public void PlayerLimitArttir()
	{
		SoundController.Static.PlayClickSound();
		if (selectedPlayerLimit < 7)
		{
			selectedPlayerLimit += 1;
		}
		playerLimitLabel.text = playerLimits[selectedPlayerLimit] + "";
	}

	public void PlayerLimitAzalt()
	{
		SoundController.Static.PlayClickSound();
		if (selectedPlayerLimit > 0)
		{
			selectedPlayerLimit -= 1;
		}
		playerLimitLabel.text = playerLimits[selectedPlayerLimit] + "";
	}
	
	public void TDM()
	{
		SoundController.Static.PlayClickSound();
		selectedGameMode = 0;
		tdmButton.isEnabled = false;
		ffaButton.isEnabled = true;
		killLimitGO.SetActive(false);
	}

	public void FFA()
	{
		SoundController.Static.PlayClickSound();
		selectedGameMode = 1;
		tdmButton.isEnabled = true;
		ffaButton.isEnabled = false;
		killLimitGO.SetActive(true);
	}
	
	/// <summary>
	/// Index 0..3 selects 25, 50, 75 or 100.
	/// </summary>
	public void KillLimitArttir ()
	{
		SoundController.Static.PlayClickSound();
		if (selectedKillLimit < 3)
		{
			selectedKillLimit += 1;
		}
		killLimitText.text = killLimits[selectedKillLimit] + "";
	}
	
	public void KillLimitAzalt ()
	{
		SoundController.Static.PlayClickSound();
		if (selectedKillLimit > 0)
		{
			selectedKillLimit -= 1;
		}
		killLimitText.text = killLimits[selectedKillLimit] + "";
	}
	
	/// <summary>
	/// Sets the map index directly; while a map toggle of the active mode is on, the next
	/// MapSecimKontrol tick overwrites it.
	/// </summary>
	public void Map1 ()
	{
		selectedMap = 1;
	}
	
	public void Map2 ()
	{
		selectedMap = 2;
	}
	
	/// <summary>
	/// Polls every 0.1 to 0.15 seconds and starts a fresh copy of itself at the end, so it runs
	/// until StopAllCoroutines. When mapKontrol is set, the first true mode flag decides which
	/// quick button shows and how the toggles become selectedMap, randomMapInt or randomUlke. When
	/// mapKontrol is false, every quick button and the create button are hidden on each tick, which
	/// keeps them hidden during a search.
	/// </summary>
	IEnumerator MapSecimKontrol ()
	{
		if (mapKontrol)
		{
			yield return new WaitForSeconds(0.05f);
			if (mapKontrolQuickDM)
			{	
				// DM uses the toggle index directly, so the offset stays 0.
				randomMapInt = 0;
				quickBattleDM.SetActive(true);
				quickBattleTDM.SetActive(false);
				quickBattleNation.SetActive(false);
				quick1vs1.SetActive(false);
				
				for (int i = 0; i < quickMapsDM.Length; i++)
				{
					if (quickMapsDM[i].value==true)
					{
						selectedMap = i;
						
					}
				}
				yield return new WaitForSeconds(0.1f);
			}
			else if (mapKontrolQuickTM)
			{
				quickBattleDM.SetActive(false);
				quickBattleTDM.SetActive(true);
				quickBattleNation.SetActive(false);
				quick1vs1.SetActive(false);
				for (int i = 0; i < quickMapsTM.Length; i++)
				{
					if (quickMapsTM[i].value==true)
					{
						selectedMap = i;
						// Runs to quickMapsTM.Length - 2, so SecilenMap needs at least one fewer
						// entry than the toggles. Example: selectedMap 3 shows SecilenMap[2] only.
						for (int j = 0; j < quickMapsTM.Length-1; j++)
						{
							if (j==selectedMap-1)
							{
								SecilenMap[j].SetActive(true);
							}
							else
							{
								SecilenMap[j].SetActive(false);
							}
						}
					}
				}
				
				if (selectedMap == 0)
				{
					// The integer Random.Range excludes its maximum: with 5 toggles the offset is
					// 1 to 4, so mapsNames[0] to [3] can be drawn.
					randomMapInt = UnityEngine.Random.Range(1,quickMapsTM.Length);
					PlayerPrefs.SetInt("RandomMode",1);
				}
				else
				{
					PlayerPrefs.SetInt("RandomMode",0);
					randomMapInt = 0;
				}
				yield return new WaitForSeconds(0.1f);
			}
			else if (mapKontrol1v1)
			{
				PlayerPrefs.SetInt("RandomMode",1);
				randomMapInt = 0;
				quickBattleDM.SetActive(false);
				quickBattleTDM.SetActive(false);
				quickBattleNation.SetActive(false);
				quick1vs1.SetActive(true);
				yield return new WaitForSeconds(0.1f);
			}
			else if (mapKontrolQuickNation)
			{
				PlayerPrefs.SetInt("RandomMode",1);
				// An offset of 1 cancels the minus one in the name index, so nation rooms use
				// mapsNames[selectedMap] with whatever selectedMap was last set.
				randomMapInt = 1;
				quickBattleDM.SetActive(false);
				quickBattleTDM.SetActive(false);
				quickBattleNation.SetActive(true);
				quick1vs1.SetActive(false);
				
				for (int i = 0; i < quickMapsNation.Length; i++)
				{
					if (quickMapsNation[i].value==true)
					{
						selectedRakipUlke = i;
					}
				}
				
				// Toggle 0 draws a random country from 1 to Length-1; toggles 1 to 10 map to fixed
				// indices, e.g. toggle 1 gives 0, toggle 3 gives 4 and toggle 8 gives 10. A higher
				// toggle index leaves randomUlke unchanged.
				if (selectedRakipUlke == 0)
				{
					randomUlke = UnityEngine.Random.Range(1,quickMapsNation.Length);
				}
				else if (selectedRakipUlke == 1)
				{
					randomUlke = 0;
				}
				else if (selectedRakipUlke == 2)
				{
					randomUlke = 2;
				}
				else if (selectedRakipUlke == 3)
				{
					randomUlke = 4;
				}
				else if (selectedRakipUlke == 4)
				{
					randomUlke = 5;
				}
				else if (selectedRakipUlke == 5)
				{
					randomUlke = 6;
				}
				else if (selectedRakipUlke == 6)
				{
					randomUlke = 7;
				}
				else if (selectedRakipUlke == 7)
				{
					randomUlke = 8;
				}
				else if (selectedRakipUlke == 8)
				{
					randomUlke = 10;
				}
				else if (selectedRakipUlke == 9)
				{
					randomUlke = 11;
				}
				else if (selectedRakipUlke == 10)
				{
					randomUlke = 13;
				}
				yield return new WaitForSeconds(0.1f);
			}
			else if (mapKontrolCustom)
			{
				PlayerPrefs.SetInt("RandomMode",0);
				quickBattleDM.SetActive(false);
				quickBattleTDM.SetActive(false);
				quickBattleNation.SetActive(false);
				quick1vs1.SetActive(false);
				for (int i = 0; i < customMaps.Length; i++)
				{
					if (customMaps[i].value==true)
					{
						randomMapInt = 0;
						selectedMap = i;
					}
				}
				yield return new WaitForSeconds(0.1f);
			}
		}
		else
		{
			yield return new WaitForSeconds(0.1f);
			createButton.SetActive(false);
			quickBattleDM.SetActive(false);
			quickBattleTDM.SetActive(false);
			quickBattleNation.SetActive(false);
			quick1vs1.SetActive(false);
		}
		StartCoroutine(MapSecimKontrol());
	}
	
	/// <summary>
	/// Fills four opponent slots, numbered 0 to 3, in PlayerPrefs. For each slot it draws a country
	/// index, stores it as rakipUlkeN, and picks a name from that country's pool. With a 1 in 4
	/// chance (Range(0, 4) == 0) the name is replaced by the prefixed random-number form.
	/// randomUlke is left holding the last slot's country.
	/// </summary>
	private void DostRakipIsimBelirle()
	{
		randomUlke = UnityEngine.Random.Range(0,dostRakipUlkeIsimleri.Length);
		string dostRakipIsim = dostRakipUlkeIsimleri[randomUlke].names[UnityEngine.Random.Range(0,dostRakipUlkeIsimleri[randomUlke].names.Length)];
		PlayerPrefs.SetInt("rakipUlke0",randomUlke);
		
		if (UnityEngine.Random.Range(0, 4) == 0)
		{
			PlayerPrefs.SetString("rakipName0","玩家 " + UnityEngine.Random.Range(11111, 99999).ToString());
		}
		else
		{
			PlayerPrefs.SetString("rakipName0",dostRakipIsim);
		}
		
		randomUlke = UnityEngine.Random.Range(0,dostRakipUlkeIsimleri.Length);
		string rakipIsim = dostRakipUlkeIsimleri[randomUlke].names[UnityEngine.Random.Range(0,dostRakipUlkeIsimleri[randomUlke].names.Length)];
		PlayerPrefs.SetInt("rakipUlke1",randomUlke);
		
		if (UnityEngine.Random.Range(0, 4) == 0)
		{
			PlayerPrefs.SetString("rakipName1","玩家 " + UnityEngine.Random.Range(11111, 99999).ToString());
		}
		else
		{
			PlayerPrefs.SetString("rakipName1",rakipIsim);
		}
		
		randomUlke = UnityEngine.Random.Range(0,dostRakipUlkeIsimleri.Length);
		string rakipIsim0 = dostRakipUlkeIsimleri[randomUlke].names[UnityEngine.Random.Range(0,dostRakipUlkeIsimleri[randomUlke].names.Length)];
		PlayerPrefs.SetInt("rakipUlke2",randomUlke);
		
		if (UnityEngine.Random.Range(0, 4) == 0)
		{
			PlayerPrefs.SetString("rakipName2","玩家 " + UnityEngine.Random.Range(11111, 99999).ToString());
		}
		else
		{
			PlayerPrefs.SetString("rakipName2",rakipIsim0);
		}
		
		randomUlke = UnityEngine.Random.Range(0,dostRakipUlkeIsimleri.Length);
		string rakipIsim1 = dostRakipUlkeIsimleri[randomUlke].names[UnityEngine.Random.Range(0,dostRakipUlkeIsimleri[randomUlke].names.Length)];
		PlayerPrefs.SetInt("rakipUlke3",randomUlke);
		
		if (UnityEngine.Random.Range(0, 4) == 0)
		{
			PlayerPrefs.SetString("rakipName3","玩家 " + UnityEngine.Random.Range(11111, 99999).ToString());
		}
		else
		{
			PlayerPrefs.SetString("rakipName3",rakipIsim1);
		}
	}
	
	
	/// <summary>
	/// IMGUI profile window. Closing keeps the default name only when none is saved yet. The text
	/// field holds at most 19 characters, and Save stays disabled until the name has a non-space
	/// character; GUI.enabled is restored at the end so later controls draw normally.
	/// </summary>
	private void ProfileWindow(int windowID)
	{
		GUI.Label(new Rect(15, 0, 300, 35), "User Profile");
		
		if (GUI.Button(new Rect(270, 5, 25, 25), string.Empty, GameSettings.closeButtonStyle))
		{
			currentWindow = ConnectMenu.CurrentWindow.Main;
			if (!PlayerPrefs.HasKey(playerNamePrefsName))
			{
				PlayerPrefs.SetString(playerNamePrefsName, playerName);
			}
		}

		GUI.Label(new Rect(15, 40, 300, 30), "玩家名");
		tmpPlayerName = GUI.TextField(new Rect(15, 70, 270, 25), tmpPlayerName, 19);
		
		GUI.enabled = tmpPlayerName.ToLower().Replace(" ", string.Empty).Length > 0;
		
		if (GUI.Button(new Rect(160, 160, 125, 25), "Save"))
		{
			playerName = tmpPlayerName;
			PlayerPrefs.SetString(playerNamePrefsName, playerName);
			currentWindow = ConnectMenu.CurrentWindow.Main;
		}
		
		GUI.enabled = true;
	}
	
	/// <summary>
	/// Every 0.1 seconds: the join button state is set from the selection found on the previous
	/// tick, and then the rows are scanned. The first row whose toggle is on becomes selectedRoom,
	/// and -1 means no toggle is on. An empty rooms array leaves the value unchanged.
	/// </summary>
	IEnumerator SeciliOdaKontrol()
	{
		if (selectedRoom<0)
		{
			joinButton.isEnabled = false;
		}
		else
		{
			joinButton.isEnabled = true;
		}
		
		
		for (int i = 0; i < rooms.Length; i++)
		{
			if (rooms[i].GetComponent<UIToggle>().value)
			{
				selectedRoom = i;
				break;
			}
			else
			{
				selectedRoom = -1;
			}
		}
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(SeciliOdaKontrol());
	}
	
	/// <summary>
	/// In list mode, once a refresh has finished with at least one room, the old rows are destroyed
	/// and one row per room is built with its name, mode, player text and map. The player text
	/// shows PlayerCount + 6 over 10, so 2 players read "8/10". odalariYaratti stops a rebuild
	/// until the next refresh.
	/// </summary>
	void OdaAramaEkraniCalistir()
	{
		if (!createRoom)
		{
			if (!refreshingRooms && availableRooms.Length!=0 && odalariYaratti==false)
			{
				rooms = new GameObject[availableRooms.Length];
				NGUITools.DestroyChildren(roomObjeParent.transform);
				for (int i = 0; i < availableRooms.Length; i++)
				{
					Debug.Log("availableRooms.Length: " + availableRooms.Length);
					rooms[i] =(GameObject)Instantiate(roomObje,new Vector3(0,0,0),Quaternion.Euler(0,0,0),roomObjeParent.transform);
					rooms[i].transform.Find("RoomNameText").GetComponent<UILabel>().text = availableRooms[i].Name;
					rooms[i].transform.Find("GameModeText").GetComponent<UILabel>().text = (string)availableRooms[i].CustomProperties["GameMode"];
					rooms[i].transform.Find("PlayersText").GetComponent<UILabel>().text = (availableRooms[i].PlayerCount + 6) + "/10";
					rooms[i].transform.Find("Map").GetComponent<UILabel>().text = (string)availableRooms[i].CustomProperties["MapName"];
					
					roomObjeParent.GetComponent<UIGrid> ().Reposition();
				}
				odalariYaratti = true;
			}
		}
		else
		{
			// In create mode the label is copied each frame; while it still shows the placeholder,
			// a new random name is drawn every frame, and the value current when CreateRoom runs
			// is used.
			roomName = roomNameLabel.text;
			if (roomName=="Press here to type")
			{
				roomName = "Gaming Room " +  UnityEngine.Random.Range(11111, 99999).ToString();
			}
			if (refreshingRooms)
			{
				refreshingText.text = "Refreshing..";
			}
			else
			{
				refreshingText.text = "Refreshing..";
			}
		}
	}
	
	/// <summary>
	/// IMGUI room browser and creator, switched by createRoom. The list dims every row except the
	/// hovered one, highlights the selected one in yellow, and selects a row when the mouse goes
	/// down over it. The create side walks the limits, mode, kill limit and map with arrow buttons
	/// whose GUI.enabled guards keep every index in range.
	/// </summary>
	private void BrowseRoomsWindow(int windowID)
	{
		if(!createRoom)
		{
			GUI.Label(new Rect(15, 0, 450, 35), "Browse Rooms - " + totalPlayers + " players - " + totalRooms + " rooms - " + PhotonNetwork.PhotonServerSettings.PreferredRegion.ToString());
		}
		else
		{
			GUI.Label(new Rect(15, 0, 300, 35), "Create Room");
		}
		if (GUI.Button(new Rect(browseWindowSize.x - 30, 5, 25, 25), string.Empty, GameSettings.closeButtonStyle))
		{
			currentWindow = ConnectMenu.CurrentWindow.Main;
		}
		if (!createRoom)
		{
			GUI.enabled = !refreshingRooms;
			
			if (GUI.Button(new Rect(browseWindowSize.x - 360, browseWindowSize.y - 40, 165, 25), "Create New Room"))
			{
				createRoom = true;
			}
			
			if (GUI.Button(new Rect(browseWindowSize.x - 180, browseWindowSize.y - 40, 75, 25), "Refresh"))
			{
				StopAllCoroutines();
				StartCoroutine(RefreshRooms());
			}
			
			GUI.enabled = !refreshingRooms && selectedRoom != -1;
			
			if (GUI.Button(new Rect(browseWindowSize.x - 90, browseWindowSize.y - 40, 75, 25), "Connect"))
			{
				string newRoomName = availableRooms[selectedRoom].Name;
				string newMapName = (string)availableRooms[selectedRoom].CustomProperties["MapName"];
				byte newMaxPlayers = availableRooms[selectedRoom].MaxPlayers;
				string newGameMode = (string)availableRooms[selectedRoom].CustomProperties["GameMode"];
				float roundDuration = (float)availableRooms[selectedRoom].CustomProperties["RoundDuration"];
				int newKillLimit = availableRooms[selectedRoom].CustomProperties["KillLimit"] != null
					? (int)availableRooms[selectedRoom].CustomProperties["KillLimit"] :
						-1;
				
				StartCoroutine(JoinCreateRoom(
					newRoomName,
					newMapName,
					newMaxPlayers,
					newGameMode,
					roundDuration,
					newKillLimit));
			}
			
			GUI.enabled = true;
			
			GUI.Label(new Rect(10, 39, 270, 21), "Room name", GameSettings.roomBrowserHeadersStyle);
			GUI.Label(new Rect(288, 39, 100, 21), "Game mode", GameSettings.roomBrowserHeadersStyle);
			GUI.Label(new Rect(396, 39, 100, 21), "Players", GameSettings.roomBrowserHeadersStyle);
			GUI.Label(new Rect(504, 39, 100, 21), "Map", GameSettings.roomBrowserHeadersStyle);
			GUI.Label(new Rect(612, 39, 100, 21), "Ping", GameSettings.roomBrowserHeadersStyle);
			
			GUILayout.Space(50);
			
			roomBrowserScroll = GUILayout.BeginScrollView(roomBrowserScroll, true, true, GUILayout.Height(browseWindowSize.y - 115));
			
			if (!refreshingRooms)
			{
				if (availableRooms.Length == 0)
				{
					Debug.Log ("sadasd");
					Instantiate(roomObje,new Vector3(0,0,0),Quaternion.Euler(0,0,0),roomObjeParent.transform);
					
					GUILayout.Space(15);
					GUILayout.BeginHorizontal();
					GUILayout.Space(15);
					GUILayout.Label("No rooms created at the moment, be first one to create", GUILayout.Width(browseWindowSize.x - 50));
					GUILayout.EndHorizontal();
				}
				else
				{
					{
						for (int i = 0; i < availableRooms.Length; i++)
						{
							if (roomFieldCurrentlyHovering != i)
							{
								GUI.color = new Color(1, 1, 1, 0.35f);
							}
							else
							{
								GUI.color = Color.white;
							}
							
							GUILayout.BeginHorizontal("box");
							GUI.color = selectedRoom == i ? Color.yellow : Color.white;
							GUILayout.Label(availableRooms[i].Name, GUILayout.Width(260), GUILayout.Height(20));
							GUILayout.Space(18);
							GUILayout.Label((string)availableRooms[i].CustomProperties["GameMode"], GUILayout.Width(90), GUILayout.Height(20));
							GUILayout.Space(18);
							GUILayout.Label(availableRooms[i].PlayerCount + " / " + availableRooms[i].MaxPlayers, GUILayout.Width(90), GUILayout.Height(20));
							GUILayout.Space(18);
							GUILayout.Label((string)availableRooms[i].CustomProperties["MapName"], GUILayout.Width(90), GUILayout.Height(20));
							GUILayout.Space(18);
							GUILayout.Label(currentPing.ToString(), GUILayout.Width(90), GUILayout.Height(20));
							GUILayout.EndHorizontal();
							
							// GetLastRect gives the box row just closed, so the hover and click
							// test matches that room.
							if (GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition))
							{
								roomFieldCurrentlyHovering = i;
								
								if (Input.GetMouseButtonDown(0))
								{
									selectedRoom = i;
								}
							}
						}
						
						GUILayout.BeginVertical();
						GUILayout.FlexibleSpace();
						GUILayout.EndVertical();
						
						if (GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition))
						{
							roomFieldCurrentlyHovering = -1;
						}
					}
				}
			}
			
			GUILayout.EndScrollView();
			
			// With a 500-pixel window the list spans y 60 to 445; outside that band no row counts
			// as hovered.
			if (Event.current.mousePosition.y < 60 || Event.current.mousePosition.y > 60 + browseWindowSize.y - 115)
			{
				roomFieldCurrentlyHovering = -1;
			}
		}
		else
		{
			GUI.Label(new Rect(15, 40, 300, 30), "房间名");
			roomName = GUI.TextField(new Rect(15, 70, (int)(browseWindowSize.x * 0.75f), 25), roomName, 55);
			
			GUI.Label(new Rect(15, 100, 300, 30), "玩家限制");
			GUI.enabled = selectedPlayerLimit > 0;
			if (GUI.Button(new Rect(15, 130, 25, 25), "<"))
			{
				selectedPlayerLimit -= 1;
			}
			GUI.enabled = true;
			GUI.Label(new Rect(45, 130, 75, 25), playerLimits[selectedPlayerLimit].ToString(),GameSettings.createRoomOptionsStyle);
			GUI.enabled = selectedPlayerLimit < playerLimits.Length - 1;
			if (GUI.Button(new Rect(125, 130, 25, 25), ">"))
			{
				selectedPlayerLimit += 1;
			}
			
			GUI.enabled = true;
			
			GUI.Label(new Rect(15, 160, 300, 30), "Game Mode");
			
			GUI.enabled = selectedGameMode > 0;
			if (GUI.Button(new Rect(15, 190, 25, 25), "<"))
			{
				selectedGameMode -= 1;
			}
			GUI.enabled = true;
			GUI.Label(new Rect(45, 190, 75, 25), gameModes[selectedGameMode], GameSettings.createRoomOptionsStyle);
			GUI.enabled = selectedGameMode < gameModes.Length - 1;
			
			if (GUI.Button(new Rect(125, 190, 25, 25), ">"))
			{
				selectedGameMode += 1;
			}
			
			if (gameModes[selectedGameMode] == "FFA")
			{
				GUI.enabled = true;
				GUI.Label(new Rect(185, 160, 300, 30), "Kill Limit");
				
				GUI.enabled = selectedKillLimit > 0;
				if (GUI.Button(new Rect(185, 190, 25, 25), "<"))
				{
					selectedKillLimit -= 1;
				}
				GUI.enabled = true;
				GUI.Label(new Rect(210, 190, 75, 25), killLimits[selectedKillLimit].ToString(), GameSettings.createRoomOptionsStyle);
				GUI.enabled = selectedKillLimit < killLimits.Length - 1;
				if (GUI.Button(new Rect(290, 190, 25, 25), ">"))
				{
					selectedKillLimit += 1;
				}
			}
			
			GUI.enabled = true;
			
			GUI.Label(new Rect(15, 220, 300, 30), "Game Map");
			
			GUI.enabled = selectedMap > 0;
			if (GUI.Button(new Rect(15, 250, 25, 25), "<"))
			{
				selectedMap -= 1;
			}
			GUI.enabled = true;
			GUI.Label(new Rect(45, 250, 240, 30), availableMaps[selectedMap].mapName, GameSettings.createRoomOptionsStyle);
			GUI.enabled = selectedMap < availableMaps.Length - 1;
			if (GUI.Button(new Rect(290, 250, 25, 25), ">"))
			{
				selectedMap += 1;
			}
			
			GUI.enabled = true;
			
			Rect previewRect = new Rect(15, 285, 300, 150);
			// Maps without a preview texture fall back to defaultMapPreview.
			Texture preview = availableMaps[selectedMap].mapPreview ? 
				availableMaps[selectedMap].mapPreview : 
					defaultMapPreview;
			GUI.DrawTexture(previewRect,preview);
			
			if (GUI.Button(new Rect(browseWindowSize.x - 90, browseWindowSize.y - 40, 75, 25), "Create"))
			{
				string newRoomName = roomName;
				string newMapName = availableMaps[selectedMap].mapName;
				int newMaxPlayers = playerLimits[selectedPlayerLimit];
				string newGameMode = gameModes[selectedGameMode];
				float roundDuration = (float)(roundDurations[selectedGameMode]);
				int newKillLimit = (gameModes[selectedGameMode] == "FFA")
					? killLimits[selectedKillLimit]
						: -1;
				
				StartCoroutine(JoinCreateRoom(
					newRoomName,
					newMapName,
					newMaxPlayers,
					newGameMode,
					roundDuration,
					newKillLimit));
				
				PlayerPrefs.SetInt(playerLimitPrefsName, selectedPlayerLimit);
				PlayerPrefs.SetInt(gameModePrefsName, selectedGameMode);
				PlayerPrefs.SetInt(selectedMapPrefsName, selectedMap);
			}
			
			if (GUI.Button(new Rect(15, browseWindowSize.y - 40, 75, 25), "Back"))
			{
				createRoom = false;
			}
		}
		
		if (refreshingRooms)
		{
			GUI.Box(new Rect(browseWindowSize.x / 2 - 75, browseWindowSize.y / 2 - 30, 150, 30), "刷新...");
		}
	}
	
	/// <summary>
	/// Lobby refresh. Like the quick search, it forces a disconnect and reconnects; after 1.5
	/// seconds it stores the room list, ping, player count and region. It then restarts the map
	/// poll and timer, shows the quick and lobby buttons again, and clears odalariYaratti so the
	/// rows are rebuilt right away.
	/// </summary>
	IEnumerator RefreshRooms()
	{
		refreshingCustomTextGO.SetActive(true);		
		quickBattleNation.SetActive(false);
		loobyButtonsGO.SetActive(false);
		StartCoroutine(SeciliOdaKontrol());
		refreshingRooms = true;
		selectedRoom = -1;
		while(PhotonNetwork.connected == true)
		{
			if (PhotonNetwork.connectionState != ConnectionState.Disconnecting)
			{
				PhotonNetwork.Disconnect();
			}
			yield return null;
		}
		
		while (!PhotonNetwork.connected)
		{
			if (PhotonNetwork.connectionState != ConnectionState.InitializingApplication
				&& PhotonNetwork.connectionState != ConnectionState.Connecting
				&& PhotonNetwork.connectionState != ConnectionState.Disconnecting
				&& PhotonNetwork.connectionState != ConnectionState.Connected)
			{
				PhotonNetwork.ConnectUsingSettings(networkVersion);
			}
			yield return null;
		}

		yield return new WaitForSeconds(1.5f);
		serverName.text = "" + PhotonNetwork.CloudRegion;
		currentPing = PhotonNetwork.GetPing();
		availableRooms = PhotonNetwork.GetRoomList();
		Debug.Log(availableRooms.Length + " available rooms");
		totalPlayers = PhotonNetwork.countOfPlayers;
		totalRooms = availableRooms.Length;
		refreshingRooms = false;
		
		
		StartCoroutine(MapSecimKontrol());
		
		StartCoroutine(LoadingSayac());
		
		quickBattleDM.SetActive(true);
		quickBattleTDM.SetActive(true);
		quickBattleNation.SetActive(true);
		quick1vs1.SetActive(true);
		loobyButtonsGO.SetActive(true);
		
		refreshingTextGO.SetActive(false);
		refreshingCustomTextGO.SetActive(false);
		odalariYaratti = false;
		OdaAramaEkraniCalistir();
		Debug.Log("REFRESH BITTI !");
	}
	
	/// <summary>
	/// Shared join/create path. It hides the play controls, waits until Photon is connected, then
	/// waits two more seconds and sets the Photon player name. The room properties are listed for
	/// the lobby too, since the join paths read them back from GetRoomList. A kill limit of 0 or
	/// less is left out, giving three lobby keys instead of four. An empty name becomes "Room "
	/// plus 0 to 99999, and JoinOrCreateRoom joins a room of that name or creates it.
	/// </summary>
	IEnumerator JoinCreateRoom(string newRoomName, string newMapName, int newMaxPlayers, string newGameMode, float roundDuration, int newKillLimit)
	{
		loadingMap = true;
		loadingBarGO.SetActive(true);
		loadingText.text = "搜索...";
		gameSelectInfo.text = string.Empty;
		createDurumText.text = string.Empty;
		
		
		Debug.Log("Begin joining/creating new room");
		
		createButton.SetActive(false);
		quickBattleDM.SetActive(false);
		quickBattleTDM.SetActive(false);
		customButtonGO.SetActive(false);
		gameSelectBackButtonGO.SetActive(false);
		quickBattleNation.SetActive(false);
		quick1vs1.SetActive(false);
		loobyButtonsGO.SetActive(false);
		refreshingTextGO.SetActive(false);
		refreshingCustomTextGO.SetActive(false);
		createDurumText.text = "创建房间...";
		
		while (!PhotonNetwork.connected)
		{
			
			if (PhotonNetwork.connectionState != ConnectionState.InitializingApplication
				&& PhotonNetwork.connectionState != ConnectionState.Connecting
				&& PhotonNetwork.connectionState != ConnectionState.Disconnecting
				&& PhotonNetwork.connectionState != ConnectionState.Connected)
			{
				PhotonNetwork.ConnectUsingSettings(networkVersion);
			}
			yield return null;
		}
		
		yield return new WaitForSeconds(2.0f);
		PhotonNetwork.playerName = playerName;
		if (PhotonNetwork.connected)
		{
			ExitGames.Client.Photon.Hashtable roomProperties = new ExitGames.Client.Photon.Hashtable();
			roomProperties["MapName"] = newMapName;
			roomProperties["GameMode"] = newGameMode;
			roomProperties["RoundDuration"] = roundDuration;
			if (newKillLimit > 0)
			{
				roomProperties["KillLimit"] = newKillLimit;
			}
			
			
			string[] lobbyProperties = new string[newKillLimit > 0 ? 4 : 3];
			lobbyProperties[0] = "MapName";
			lobbyProperties[1] = "GameMode";
			lobbyProperties[2] = "RoundDuration";
			if (newKillLimit > 0)
			{
				lobbyProperties[3] = "KillLimit";
			}
			
			RoomOptions roomOptions = new RoomOptions();
			roomOptions.CleanupCacheOnLeave = true;
			roomOptions.IsOpen = true;
			roomOptions.IsVisible = true;
			// Convert.ToByte throws for values above 255; the limits used here are 4.
			roomOptions.MaxPlayers = Convert.ToByte(newMaxPlayers);
			roomOptions.CustomRoomProperties = roomProperties;
			roomOptions.CustomRoomPropertiesForLobby = lobbyProperties;
			if (String.IsNullOrEmpty(newRoomName))
			{
				newRoomName = "Room " + UnityEngine.Random.Range(0, 100000);
			}
			
			PhotonNetwork.JoinOrCreateRoom(newRoomName, roomOptions, TypedLobby.Default);
		}
		else
		{
			// Reached when the connection drops during the two-second wait: the play buttons and
			// game-select panels come back, mapKontrol is set again and the map poll restarts.
			mapKontrol = true;
			GameSettings.errorText = "Unable to connect to Photon Server, please try again";
			createButton.SetActive(false);
			quickBattleDM.SetActive(true);
			quickBattleTDM.SetActive(true);
			customButtonGO.SetActive(true);
			gameSelectBackButtonGO.SetActive(true);
			quickBattleNation.SetActive(true);
			loobyButtonsGO.SetActive(true);
			loadingBarGO.SetActive(false);
			randomMapShowCase.SetActive(false);
			secilenMapShowCase.SetActive(false);
			gameSelectPanelleri.SetActive(true);
			createDurumText.text = "Unable to Connect to Server, Please Try Again...";
			StartCoroutine(MapSecimKontrol());
			yield return null;
		}	
	}
	
	/// <summary>
	/// Photon callback after a join or create. The country, opponent country and armor level are
	/// attached as player properties so other clients can read them. The message queue is then
	/// paused so incoming network messages wait until it is turned back on, before the map scene is
	/// loaded.
	/// </summary>
	void OnJoinedRoom()
	{
		ExitGames.Client.Photon.Hashtable playerCustomProperties = new ExitGames.Client.Photon.Hashtable();
		playerCustomProperties.Add("UlkeInt", PlayerPrefs.GetInt ("UlkeInt",0));
		playerCustomProperties.Add("RakipUlkeInt", PlayerPrefs.GetInt ("GelenUlke",0));		
		playerCustomProperties.Add("ArmorLv", PlayerPrefs.GetInt ("ArmorSeviye",0));
		PhotonNetwork.player.SetCustomProperties(playerCustomProperties, null, false);
		Debug.Log("Done joining/creating new room");

		PhotonNetwork.isMessageQueueRunning = false;
		StartCoroutine(Loading());
	}

	/// <summary>
	/// The room's MapName is used as the scene name, so every map name must be a scene in the
	/// build. Progress runs from 0 to 1; for example 0.45 shows "%45".
	/// </summary>
	IEnumerator Loading()
	{
		string sceneName = (string)PhotonNetwork.room.CustomProperties["MapName"];
		ao = SceneManager.LoadSceneAsync(sceneName);
		loadingText.text = "" + ao.progress;
		while (!ao.isDone)
		{
			loadingBarUISlider.value = ao.progress;
			loadingText.text = "%" + (int)(100 * ao.progress);
			yield return null;
		}

	}
	
	/// <summary>
	/// Restores the game-select UI after a failed create and shows the error on both labels.
	/// StopAllCoroutines ends every loop, so only the map poll is started again afterwards.
	/// </summary>
	void OnPhotonCreateGameFailed()
	{
		mapKontrol = true;
		createButton.SetActive(true);
		gameSelectPanelleri.SetActive(true);
		quickBattleDM.SetActive(true);
		quickBattleTDM.SetActive(true);
		customButtonGO.SetActive(true);
		gameSelectBackButtonGO.SetActive(true);
		quickBattleNation.SetActive(true);
		loobyButtonsGO.SetActive(true);
		loadingBarGO.SetActive(false);
		randomMapShowCase.SetActive(false);
		secilenMapShowCase.SetActive(false);
		refreshingTextGO.SetActive(false);
		refreshingCustomTextGO.SetActive(false);
		createDurumText.text = "Unable to Connect to Server, Please Try Again...";
		gameSelectInfo.text = "Unable to Connect to Server, Please Try Again...";
		Debug.Log("OnPhotonCreateGameFailed");
		GameSettings.errorText = "Unable to create / join new room, please try again";
		StopAllCoroutines();
		StartCoroutine(MapSecimKontrol());
	}
	
	/// <summary>
	/// Same recovery as a failed create. The map poll started before StopAllCoroutines is ended by
	/// it and then started once more.
	/// </summary>
	void OnPhotonJoinRoomFailed()
	{
		mapKontrol = true;
		gameSelectPanelleri.SetActive(true);
		createButton.SetActive(true);
		quickBattleDM.SetActive(true);
		quickBattleTDM.SetActive(true);
		customButtonGO.SetActive(true);
		gameSelectBackButtonGO.SetActive(true);
		quickBattleNation.SetActive(true);
		loobyButtonsGO.SetActive(true);
		loadingBarGO.SetActive(false);
		randomMapShowCase.SetActive(false);
		secilenMapShowCase.SetActive(false);
		refreshingTextGO.SetActive(false);
		refreshingCustomTextGO.SetActive(false);
		StartCoroutine(MapSecimKontrol());
		Debug.Log("OnPhotonJoinRoomFailed");
		gameSelectInfo.text = "Unable to Connect to Server, Please Try Again...";
		createDurumText.text = "Unable to Connect to Server, Please Try Again...";
		GameSettings.errorText = "Unable to create / join new room, please try again";
		
		StopAllCoroutines();
		StartCoroutine(MapSecimKontrol());
	}
	
	/// <summary>
	/// Same recovery when Photon cannot be reached, with connection-error texts on both labels and
	/// in GameSettings.errorText.
	/// </summary>
	void OnFailedToConnectToPhoton()
	{
		mapKontrol = true;
		gameSelectPanelleri.SetActive(true);
		createButton.SetActive(true);
		quickBattleDM.SetActive(true);
		quickBattleTDM.SetActive(true);
		customButtonGO.SetActive(true);
		gameSelectBackButtonGO.SetActive(true);
		quickBattleNation.SetActive(true);
		loobyButtonsGO.SetActive(true);
		loadingBarGO.SetActive(false);
		randomMapShowCase.SetActive(false);
		secilenMapShowCase.SetActive(false);
		refreshingTextGO.SetActive(false);
		refreshingCustomTextGO.SetActive(false);
		StartCoroutine(MapSecimKontrol());
		Debug.Log("OnFailedToConnectToPhoton");
		gameSelectInfo.text = "无法连接，请稍后再试...";
		createDurumText.text = "连接失败，请重试...";
		GameSettings.errorText = "连接错误，请重试";
		
		StopAllCoroutines();
		StartCoroutine(MapSecimKontrol());
	}

	/// <summary>
	/// Serializable so the map list can be edited in the Inspector; mapName is used as the room's
	/// MapName by CreateRoomQuick and the IMGUI creator, and mapPreview is drawn in the creator.
	/// </summary>
	[System.Serializable]
	public class AvailableMaps
	{
		public string mapName;
		public Texture mapPreview;
	}
	
	/// <summary>
	/// Runs in each newly loaded scene because this object survives loads. Only build indices above
	/// 1 count as match scenes: a room controller is spawned at the welcome camera and both teams'
	/// spawn points are copied into its arrays, which must be at least as long as SpawnManager's.
	/// Then this menu object is destroyed.
	/// </summary>
	private void OnLevelWasLoaded(int index)
	{
		if (index > 1)
		{
			Transform spawn = SpawnManager.Static.WelcomeCamera;
			RoomController rc = Instantiate(roomControllerPrefab,spawn.position, spawn.rotation).GetComponent<RoomController>();
			
			
			Transform ladders = SpawnManager.Static.Ladders;
			
			for (int i = 0; i < SpawnManager.Static.SpawnPointsA.Length; i++)
			{
				rc.teamASpawnPoints[i] = SpawnManager.Static.SpawnPointsA[i];
			}
			
			for (int i = 0; i < SpawnManager.Static.SpawnPointsB.Length; i++)
			{
				rc.teamBSpawnPoints[i] = SpawnManager.Static.SpawnPointsB[i];
			}
			
			Destroy(gameObject);
		}
	}
}
