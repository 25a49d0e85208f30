/*
 * Drives the scoreboard for team matches on NGUI, with an older immediate-mode GUI window kept
 * beside it. Start reads the PlayerPrefs flags and looks up the UI objects by hierarchy path. It
 * then starts timed coroutines: one enables the NGUI controllers and goes on to put the local
 * player on a team and respawn, and one picks a side at random in ghost mode. Each time the
 * component is enabled, one refresh pass waits, writes the team scores and fills the police and
 * rebel tables row by row from RoomController's team lists or from Spawner's ghost arrays. The
 * pass then re-arms the flags that make the next fill blank every row first. Public handlers
 * forward button actions to RoomController.
 */
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class Scoreboard : MonoBehaviour
{	
	/// <summary>
	/// Not assigned anywhere in this class, so it must be set from outside before the coroutines
	/// and handlers run; every use dereferences it without a null check.
	/// </summary>
	[HideInInspector]
	public RoomController rc;
	/// <summary>
	/// Found by path in Start; the NGUI refresh always activates this panel and deactivates the FFA
	/// one.
	/// </summary>
	public GameObject TDMpanel;
	public GameObject FFApanel;
	public UILabel roomInfoLabel,policeScore,rebelScore;
	/// <summary>
	/// Each child of these table objects carries a PlayerInfo, and child index i is the row for the
	/// i-th player written, so a table needs at least as many children as rows written.
	/// </summary>
	public GameObject policeTablo,rebelTablo,FFAtablo;
	/// <summary>
	/// Assigned in NguiGecAc 0.4 s after Start, so code that runs earlier than that finds it unset.
	/// </summary>
	public NGUI_Control ngui_controlScript;
	public RewardSystem rewardSystem_script;
	/// <summary>
	/// Source of the ghost team counts, the current ghost player arrays and the names shown for
	/// ghost rows.
	/// </summary>
	public Spawner spawnerScript;
	/// <summary>
	/// True for any non-zero "ghostMode" pref; ScoreboardYenile reads the pref again on every pass.
	/// </summary>
	public bool ghostMode;
	/// <summary>
	/// True only when "SingleMode" is exactly 1; when true, OtoSpawn does not ask the networked
	/// spawner for mobs.
	/// </summary>
	public bool singleMode;
	
	/// <summary>
	/// Copies of Spawner's current team arrays, rebuilt on each ghost refresh; OtoSpawn compares
	/// their lengths to choose a side.
	/// </summary>
	public GameObject[] playersGhostTeamA,playersGhostTeamB;
	/// <summary>
	/// Scratch holder for the last country id written to a flag sprite.
	/// </summary>
	int ulkeInt;
	
	/// <summary>
	/// Kept between OnGUI frames so the scoreboard window's scroll position persists.
	/// </summary>
	Vector2 scoreBoardScroll = Vector2.zero;
	/// <summary>
	/// Team chosen by the non-ghost auto-join, later passed to SpawnMobs.
	/// </summary>
	int masterTeamID;



	void Start()
	{
		// The comparison already yields a bool; only an exact 1 turns single mode on.
		singleMode=PlayerPrefs.GetInt("SingleMode",0)==1?true:false;


		// Unlike SingleMode, any non-zero value here, for example 2, turns ghost mode on.
		ghostMode = PlayerPrefs.GetInt("ghostMode",0)!=0?true:false;
		// GameObject.Find returns null for a path that does not exist, and the chained
		// GetComponent then throws, so these paths must match the scene hierarchy exactly.
		spawnerScript = GameObject.Find("GameManager/BotSystem/Spawner").GetComponent<Spawner>();
		policeTablo = GameObject.Find("GameManager/UI Root/TDM/Scoreboard/PolicePanel/Tablo");
		rebelTablo = GameObject.Find("GameManager/UI Root/TDM/Scoreboard/RebelPanel/Tablo");
		FFAtablo = GameObject.Find("GameManager/UI Root/FFA/FFAPanel/Tablo");

		TDMpanel = GameObject.Find("GameManager/UI Root/TDM");
		FFApanel = GameObject.Find("GameManager/UI Root/FFA");

		policeScore = GameObject.Find("GameManager/UI Root/TDM/Scoreboard/TeamA/PoliceScore").GetComponent<UILabel>();
		rebelScore = GameObject.Find("GameManager/UI Root/TDM/Scoreboard/TeamB/RebelScore").GetComponent<UILabel>();

		// NguiGecAc enables the NGUI scripts after 0.4 s and only then starts OtoSpawn, so the
		// auto-join always follows that setup.
		StartCoroutine(NguiGecAc());
		// Disabling the component does not stop the coroutines just started; they keep running.
		// Enabling it later fires OnEnable, which starts a refresh pass.
		enabled=false;
		ScoreboardYenile();
		
		// GhostModeControl waits 0.5 s and then calls into ngui_controlScript, which NguiGecAc
		// assigns at 0.4 s, so this wait must stay longer than that one.
		StartCoroutine(GhostModeControl());
	}
	/////////////////////////////////////////////////////////////
	IEnumerator OtoSpawn()
	{
		// Auto-join runs only when "QuickPlayMode" is 1, which is also the default when the pref
		// is unset; any other value ends the coroutine with no team chosen.
		if(PlayerPrefs.GetInt("QuickPlayMode",1)==1)
		{
			// With no room yet, the else branch logs, waits 0.1 s and starts a fresh copy of this
			// coroutine, so the check repeats every 0.1 s until a room exists.
			if(PhotonNetwork.room!=null)
			{
				if(!ghostMode)
				{
					// The player joins the smaller team: with 2 on team A and 3 on team B, this
					// branch sets team 1.
					if(rc.teamAPlayersAll.Count<rc.teamBPlayersAll.Count)
					{
							// Each branch publishes the "Team" custom property, refreshes the
							// labels through NGUI_Control after 0.1 s, and calls PrepareRespawn 1
							// s after that, about 1.1 s after the property was set.
							Hashtable setTeam = new Hashtable();
							setTeam.Add("Team", 1);
							PhotonNetwork.player.SetCustomProperties(setTeam);
							yield return new WaitForSeconds(0.1f);
							NGUI_Control.Static.UlkeIsimUpdate();
							yield return new WaitForSeconds(1f);
							rc.PrepareRespawn(1, true);
							masterTeamID=1;
					}
					else if(rc.teamAPlayersAll.Count>rc.teamBPlayersAll.Count)
					{
							Hashtable setTeam = new Hashtable();
							setTeam.Add("Team", 2);
							PhotonNetwork.player.SetCustomProperties(setTeam);
							yield return new WaitForSeconds(0.1f);
							NGUI_Control.Static.UlkeIsimUpdate();
							yield return new WaitForSeconds(1f);
							rc.PrepareRespawn(2, true);
						masterTeamID=2;
					}
					else
					{
						// Random.Range with ints excludes the upper bound, so this yields 1 or 2
						// with even odds and breaks a tie between equal teams.
						if(Random.Range(1, 3) == 1)
						{
								Hashtable setTeam = new Hashtable();
								setTeam.Add("Team", 1);
								PhotonNetwork.player.SetCustomProperties(setTeam);
								yield return new WaitForSeconds(0.1f);
								NGUI_Control.Static.UlkeIsimUpdate();
								yield return new WaitForSeconds(1f);
								rc.PrepareRespawn(1, true);
							masterTeamID=1;
						}
						else
						{
								Hashtable setTeam = new Hashtable();
								setTeam.Add("Team", 2);
								PhotonNetwork.player.SetCustomProperties(setTeam);
								yield return new WaitForSeconds(0.1f);
								NGUI_Control.Static.UlkeIsimUpdate();
								yield return new WaitForSeconds(1f);
								rc.PrepareRespawn(2, true);
							masterTeamID=2;
						}
					}
					// Only the master client, and not in single mode, asks for mobs. Every branch
					// above sets masterTeamID, so it always holds the team just joined here.
					if(PhotonNetwork.isMasterClient && !singleMode)
						rc.networkedSpawner.SpawnMobs(masterTeamID);

				}
				else
				{
					////ghostMode TRUE//
					// The ghost lists are filled 1.5 s after the start, once GhostModeControl has
					// made the opponent, so the player joins the side it is not on.
					yield return new WaitForSeconds(1.2f);
					// Same rule as above, but it counts the ghost arrays: fewer ghosts on A than
					// on B sends the player to team 1. This branch never spawns mobs.
					if(playersGhostTeamA.Length<playersGhostTeamB.Length)
					{
							Hashtable setTeam = new Hashtable();
							setTeam.Add("Team", 1);
							PhotonNetwork.player.SetCustomProperties(setTeam);
							yield return new WaitForSeconds(0.1f);
							NGUI_Control.Static.UlkeIsimUpdate();
							yield return new WaitForSeconds(1f);
							rc.PrepareRespawn(1, true);

					}
					else if(playersGhostTeamA.Length>playersGhostTeamB.Length)
					{
							Hashtable setTeam = new Hashtable();
							setTeam.Add("Team", 2);
							PhotonNetwork.player.SetCustomProperties(setTeam);
							yield return new WaitForSeconds(0.1f);
							NGUI_Control.Static.UlkeIsimUpdate();
							yield return new WaitForSeconds(1f);
							rc.PrepareRespawn(2, true);
					}
					else
					{
						// Coin flip between teams 1 and 2 when both ghost arrays are the same
						// length.
						if(Random.Range(1, 3) == 1)
						{
								Hashtable setTeam = new Hashtable();
								setTeam.Add("Team", 1);
								PhotonNetwork.player.SetCustomProperties(setTeam);
								yield return new WaitForSeconds(0.1f);
								NGUI_Control.Static.UlkeIsimUpdate();
								yield return new WaitForSeconds(1f);
								rc.PrepareRespawn(1, true);

						}
						else
						{
								Hashtable setTeam = new Hashtable();
								setTeam.Add("Team", 2);
								PhotonNetwork.player.SetCustomProperties(setTeam);
								yield return new WaitForSeconds(0.1f);
								NGUI_Control.Static.UlkeIsimUpdate();
								yield return new WaitForSeconds(1f);
								rc.PrepareRespawn(2, true);

						}


					}
				}


				yield return new WaitForSeconds(0.3f);
			}
			else
			{
				Debug.Log("tekrar");
				yield return new WaitForSeconds(0.1f);
				StartCoroutine(OtoSpawn());
			}
		}
	}
	//////////////////////////////////////
	IEnumerator NguiGecAc()
	{
			// Runs once. It finds the object named "UI Root" and enables its NGUI_Control and
			// RewardSystem, then hands off to OtoSpawn.
			yield return new WaitForSeconds(0.4f);
			ngui_controlScript = GameObject.Find("UI Root").GetComponent<NGUI_Control>();
			ngui_controlScript.enabled=true;
			rewardSystem_script = GameObject.Find("UI Root").GetComponent<RewardSystem>();
			rewardSystem_script.enabled=true;

			StartCoroutine(OtoSpawn());
			
	}
	/// <summary>
	/// In ghost mode only, 0.5 s after Start, picks a side at random through NGUI_Control's TeamA
	/// or TeamB.
	/// </summary>
	IEnumerator GhostModeControl()
	{
			yield return new WaitForSeconds(0.5f);
			if(ghostMode)
			{
				// Random.Range(0, 2) returns 0 or 1, so each side has even odds.
				if(Random.Range(0, 2) == 0)
					ngui_controlScript.TeamA();
				else
					ngui_controlScript.TeamB();
			}


	}
	/// <summary>
	/// ScoreboardYenile is a single pass, not a loop, so the tables update once per enable.
	/// </summary>
	void OnEnable()
	{
		StartCoroutine(ScoreboardYenile());
	}
	void Update()
	{
	
	}
	/// <summary>
	/// True means the next fill of that table must blank every row before writing. The display
	/// methods clear the flag after blanking, and ScoreboardYenile sets it back to true at the end
	/// of each pass, so every pass blanks each table once.
	/// </summary>
	bool scoreboardTemizleA=true,scoreboardTemizleB=true,scoreboardTemizleFFA=true;
	/// <summary>
	/// One refresh pass: wait 1 s, fill the tables if a room exists, re-read the ghost flag, in
	/// ghost mode wait 0.5 s and rebuild the ghost arrays, then re-arm the blanking flags.
	/// </summary>
	IEnumerator ScoreboardYenile()
    {
		yield return new WaitForSeconds(1);
				// The fill runs before the ghost arrays are rebuilt below, so it draws whatever
				// the arrays held from an earlier pass.
				if(PhotonNetwork.room!=null)
					ScoreboardWindowNGUI();

				ghostMode = PlayerPrefs.GetInt("ghostMode",0)!=0?true:false;
						
					if(ghostMode)
					{
						yield return new WaitForSeconds(0.5f);
						// Copies the first teamAsayisi entries of Spawner's current array; with
						// teamAsayisi 3 it copies indices 0 to 2, so that array needs at least
						// that many entries.
						playersGhostTeamA = new GameObject[spawnerScript.teamAsayisi]; 

							for(int i=0;i<playersGhostTeamA.Length;i++)
							{
								playersGhostTeamA[i] = spawnerScript.teamAplayersCurrent[i];
							}
						// Same copy for team B, sized by teamBsayisi.
						playersGhostTeamB = new GameObject[spawnerScript.teamBsayisi]; 
							for(int i=0;i<playersGhostTeamB.Length;i++)
							{
								playersGhostTeamB[i] = spawnerScript.teamBplayersCurrent[i];
							}
					}

		//Wait a while until next update
		yield return new WaitForSeconds(0.1f);
			// Re-armed last, after the fill, so the next pass starts by blanking rows that may
			// hold stale players.
			scoreboardTemizleA=true;
			scoreboardTemizleB=true;
			scoreboardTemizleFFA=true;
    }

	public void ScoreboardClose()
	{
		// Only hides the scoreboard through RoomController; nothing here is destroyed or disabled.
		rc.showScoreBoard = false;
	}
	
	/// <summary>
	/// TeamA, TeamB and FFF_Join pass team 1, 2 and 1 to PrepareRespawn, so FFF_Join respawns on
	/// team 1 as well.
	/// </summary>
	public void TeamA()
	{
		rc.PrepareRespawn(1, true);
	}
	
	public void TeamB()
	{
		rc.PrepareRespawn(2, true);
	}

	public void FFF_Join()
	{
		rc.PrepareRespawn(1, true);
	}
	
	/// <summary>
	/// Opens options and closes the scoreboard and the buy menu in one step, so only the options
	/// view is flagged to show.
	/// </summary>
	public void Options()
	{
		rc.showOptions = true;	
		rc.showScoreBoard = false;
		rc.showBuyMenu = false;
	}
	
	public void LeaveRoom()
	{
		// The flag is set before the leave call, so it is already true while the leave is handled.
		rc.leavingRoom = true;
		PhotonNetwork.LeaveRoom(true);
	}
	
	/// <summary>
	/// The TDM panel is shown whatever the game mode; the FFA panel is always hidden here.
	/// </summary>
	private void ScoreboardWindowNGUI()
	{
		TDMpanel.SetActive(true);
		FFApanel.SetActive(false);

		
		if(ghostMode)
		{
			// In ghost mode the two score labels show the ghost kill and death counters. With
			// ghostKill 5, ghostDeath 3 and ghostTeamID 1, the police label reads 3 and the rebel
			// label reads 5.
			if(Spawner.Static.ghostTeamID==0)
			{
				policeScore.text = string.Empty+Spawner.Static.ghostKill;
				rebelScore.text = Spawner.Static.ghostDeath+string.Empty;
			}
			else
			{
				policeScore.text = string.Empty+Spawner.Static.ghostDeath;
				rebelScore.text = Spawner.Static.ghostKill+string.Empty;
			}
		}
		else
		{
			// Outside ghost mode the labels take RoomController's team scores directly.
			policeScore.text = string.Empty+rc.teamAScore.ToString();
			rebelScore.text = string.Empty+rc.teamBScore.ToString();
		}
		
		// Ghost mode reads the Spawner snapshot arrays; otherwise the lists come from
		// RoomController.
		if(!ghostMode)
		{
		DisplayTeamPlayersNGUI(rc.teamAPlayersAll, 400);
								
		DisplayTeamPlayersNGUI_B(rc.teamBPlayersAll, 400);
		}
		else
		{
			DisplayTeamPlayersNGUI_Ghost_A(playersGhostTeamA);
			
			DisplayTeamPlayersNGUI_Ghost_B(playersGhostTeamB);
		}
		

	}
	
	
	
	/// <summary>
	/// Immediate-mode GUI window body. The windowID parameter is not read. Buttons use fixed
	/// rectangles, while the player list below uses automatic layout.
	/// </summary>
	private void ScoreboardWindow(int windowID)
	{
		
			// Title line: room name, player count over the maximum, and the current game mode.
			GUI.Label(new Rect(15,0, 750, 35), PhotonNetwork.room.Name + " - " + PhotonNetwork.room.PlayerCount.ToString() + "/" +  PhotonNetwork.room.MaxPlayers.ToString() + " - " + rc.currentGameMode);
			if (GUI.Button(new Rect(820,5,25,25), string.Empty, GameSettings.closeButtonStyle))
			{
				rc.showScoreBoard = false;
			}


			// The team A button is live only when no respawn timer runs (-1) and either the player
			// is not on team 1 while team B has more players, or the player is a spectator and the
			// teams are equal. For example, ourTeam 2 with A=2 and B=3 enables it.
			GUI.enabled = ((rc.ourTeam != 1 && rc.teamBPlayers.Count > rc.teamAPlayers.Count) || (rc.ourTeam == 0 && rc.teamBPlayers.Count == rc.teamAPlayers.Count)) && rc.currentRespawnTime == -1 ? true : false;
			if (GUI.Button(new Rect(15,50, 150, 30), GameSettings.teamAName))
			{
				rc.PrepareRespawn(1, true);
			}
			
			// Mirror of the rule above for team B: it requires not being on team 2 while team A
			// has more players, or spectating with equal teams.
			GUI.enabled = ((rc.ourTeam != 2 && rc.teamAPlayers.Count > rc.teamBPlayers.Count) || (rc.ourTeam == 0 && rc.teamBPlayers.Count == rc.teamAPlayers.Count)) && rc.currentRespawnTime == -1 ? true : false;
			if (GUI.Button(new Rect(175,50, 150, 30), GameSettings.teamBName))
			{
				rc.PrepareRespawn(2, true);
			}
			
			// Spectator is offered only to a player on a team (ourTeam not 0) with no respawn
			// timer running.
			GUI.enabled = rc.ourTeam != 0 && rc.currentRespawnTime == -1 ? true : false;
			if (GUI.Button(new Rect(335,50, 150, 30), "Spectator"))
			{
				rc.PrepareRespawn(0, true);
			}
			
			// GUI.enabled stays set until it is changed, so it is reset here so that the buttons
			// after it are always clickable.
			GUI.enabled = true;
			if (GUI.Button(new Rect(495,50, 150, 30), "Options"))
			{
				rc.showOptions = true;	
				rc.showScoreBoard = false;
				rc.showBuyMenu = false;
			}
			if (GUI.Button(new Rect(655,50, 150, 30), "Leave Room"))
			{
				rc.leavingRoom = true;
				PhotonNetwork.LeaveRoom(true);
			}

			bool tdmMode = rc.currentGameMode == "TDM";
			bool ffaMode = rc.currentGameMode == "FFA";
			
			GUI.color = Color.white;
			
			// Pushes the automatic layout down past the fixed-position buttons, because GUILayout
			// does not account for GUI.Button rectangles.
			GUILayout.Space(100);
			
			// Fixed 325-pixel-high scroll view with both scrollbars always shown; the returned
			// position is stored so scrolling survives the next frame.
			scoreBoardScroll = GUILayout.BeginScrollView (scoreBoardScroll, true, true, GUILayout.Height (325));
				
			GUILayout.BeginHorizontal();
				// TDM draws the two teams side by side at 400 px each; FFA draws a single 808 px
				// column from teamAPlayers.
				if (rc.currentGameMode == "TDM")
				{
					DisplayTeamPlayers(rc.teamAPlayers, 400);
					DisplayTeamPlayers(rc.teamBPlayers, 400);
				}
				if (rc.currentGameMode == "FFA")
				{
					DisplayTeamPlayers(rc.teamAPlayers, 808);
				}
			GUILayout.EndHorizontal();

			GUILayout.EndScrollView ();
			
			GUILayout.Space(15);
			
			GUI.color = Color.white;
			
			// Spectator names are drawn after the scroll view, below the player boxes.
			GUILayout.Label(rc.spectatorNames);
	}

	/// <summary>
	/// Fills the police table for ghost mode. The player count only decides the empty case and how
	/// many rows are written. Names come from Spawner's olusanNamesA by index, and every ghost row
	/// shows the same shared ghostKill and ghostDeath counters.
	/// </summary>
	private void DisplayTeamPlayersNGUI_Ghost_A(GameObject[] players)
	{
		
		// An empty array blanks every row and hides every team A flag, so playerFlags_A needs at
		// least as many entries as the table has children.
		if(players.Length==0)
		{
			for(int i=0;i<policeTablo.transform.childCount;i++)
			{
					policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.text = string.Empty;
					policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.text = string.Empty;
					policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.text = string.Empty;
					NGUI_Control.Static.playerFlags_A[i].SetActive(false);
			}			
			return;
		}
		// Runs four times. Blanking happens on the first iteration only, because the flag is
		// cleared right after.
		for(int i=0;i<4;i++)
		{
				if(scoreboardTemizleA)
			{
					for(int t=0;t<policeTablo.transform.childCount;t++)
					{
							policeTablo.transform.GetChild(t).GetComponent<PlayerInfo>().name.text = string.Empty;
							policeTablo.transform.GetChild(t).GetComponent<PlayerInfo>().kill.text = string.Empty;
							policeTablo.transform.GetChild(t).GetComponent<PlayerInfo>().deaths.text = string.Empty;
							NGUI_Control.Static.playerFlags_A[t].SetActive(false);
					}			
					scoreboardTemizleA=false;
			}


		Debug.Log("players.Length :"+players.Length);
		for(int j=0;j<players.Length;j++)
		{	
				policeTablo.transform.GetChild(j).GetComponent<PlayerInfo>().name.text = string.Empty+spawnerScript.olusanNamesA[j]+string.Empty;
				policeTablo.transform.GetChild(j).GetComponent<PlayerInfo>().kill.text = string.Empty+Spawner.Static.ghostKill;
				policeTablo.transform.GetChild(j).GetComponent<PlayerInfo>().deaths.text = string.Empty+Spawner.Static.ghostDeath;
				policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.spriteName = string.Empty+PlayerPrefs.GetInt("GelenUlke",0);
				policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.transform.localScale= Vector3.zero;
				NGUI_Control.Static.playerFlags_A[i].SetActive(true);
		}

		// The row at index players.Length receives the local player, in cyan, when team A is
		// non-empty. With 2 ghost entries, row 2 is the local player's. Its kill column shows
		// ghostDeath and its deaths column shows ghostKill.
		if(rc.teamAPlayers.Count!=0 && i==players.Length)
		{
			Debug.Log("Team A de");
			policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.text = string.Empty+PlayerPrefs.GetString("PlayerName")+string.Empty;
			policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.color = Color.cyan;
			policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.text = string.Empty+Spawner.Static.ghostDeath;
			policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.color = Color.cyan;
			policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.text = string.Empty+Spawner.Static.ghostKill;
			policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.color = Color.cyan;
			
			// The local row's flag takes its number from the "UlkeInt" pref, while ghost rows use
			// "GelenUlke".
			ulkeInt = PlayerPrefs.GetInt("UlkeInt", 0);
			policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.spriteName = string.Empty+ulkeInt;
			// The PlayerInfo flag sprite is scaled to zero, and the separate playerFlags object
			// for that row is the one switched on.
			policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.transform.localScale= Vector3.zero;
			NGUI_Control.Static.playerFlags_A[i].SetActive(true);
		}
		
		}
					
	}
	/// <summary>
	/// Team B counterpart of the ghost fill, writing to the rebel table, using olusanNamesB and
	/// playerFlags_B, and checking teamBPlayers for the local row.
	/// </summary>
	private void DisplayTeamPlayersNGUI_Ghost_B(GameObject[] players)
	{
		
		if(players.Length==0)
		{
			for(int i=0;i<rebelTablo.transform.childCount;i++)
			{
					rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.text = string.Empty;
					rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.text = string.Empty;
					rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.text = string.Empty;
					NGUI_Control.Static.playerFlags_B[i].SetActive(false);
			}						
			return;
		}

		// Four iterations, with blanking only on the first while scoreboardTemizleB is still true.
		for(int i=0;i<4;i++)
		{

				if(scoreboardTemizleB)
			{
					for(int t=0;t<rebelTablo.transform.childCount;t++)
					{
							rebelTablo.transform.GetChild(t).GetComponent<PlayerInfo>().name.text = string.Empty;
							rebelTablo.transform.GetChild(t).GetComponent<PlayerInfo>().kill.text = string.Empty;
							rebelTablo.transform.GetChild(t).GetComponent<PlayerInfo>().deaths.text = string.Empty;
							NGUI_Control.Static.playerFlags_B[t].SetActive(false);
					}			
					scoreboardTemizleB=false;
			}

		Debug.Log("players.Length B :"+players.Length);
		for(int j=0;j<players.Length;j++)
		{	
				rebelTablo.transform.GetChild(j).GetComponent<PlayerInfo>().name.text = string.Empty+spawnerScript.olusanNamesB[j]+string.Empty;
				rebelTablo.transform.GetChild(j).GetComponent<PlayerInfo>().kill.text = Spawner.Static.ghostKill+string.Empty;
				rebelTablo.transform.GetChild(j).GetComponent<PlayerInfo>().deaths.text = Spawner.Static.ghostDeath+string.Empty;
				rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.spriteName = string.Empty+PlayerPrefs.GetInt("GelenUlke",0);
				rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.transform.localScale= Vector3.zero;
				NGUI_Control.Static.playerFlags_B[i].SetActive(true);
		}
		// The local player lands on the row just after the ghost rows when team B is non-empty,
		// with the ghost kill and death counters swapped as in team A.
		if(rc.teamBPlayers.Count!=0 && i==players.Length)
		{
			Debug.Log("Team B de");
			rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.text = string.Empty+PlayerPrefs.GetString("PlayerName")+string.Empty;
			rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.color = Color.cyan;
			rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.text =string.Empty+Spawner.Static.ghostDeath;
			rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.color = Color.cyan;
			rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.text = string.Empty+Spawner.Static.ghostKill;
			rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.color = Color.cyan;
			ulkeInt = PlayerPrefs.GetInt("UlkeInt", 0);
			rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.spriteName = string.Empty+ulkeInt;
			rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.transform.localScale= Vector3.zero;
			NGUI_Control.Static.playerFlags_B[i].SetActive(true);
		}
		
		}
					
	}
	/// <summary>
	/// Maps a country id from 0 to 15 to a flag sprite number; any other id returns 105, and ids 0
	/// and 5 also map to 105. For example, 7 returns 33, which becomes sprite name "33". Only the
	/// AI rows pass through this map; human rows use their countryID as the sprite name directly.
	/// </summary>
	int FindSpriteID(int gelenID)
	{
		int donusID;
		switch (gelenID)
		{
		//ABD
		case 0:
			donusID= 105;
			break;
		//BREZILYA
		case 1:
			donusID= 99;
			break;
		//CIN
		case 2:
			donusID= 81;
			break;
		//FRANSA
		case 3:
			donusID= 89;
			break;
		//ITALYA
		case 4:
			donusID= 21;
			break;
		//INGILTERE
		case 5:
			donusID= 105;
			break;
		//JAPONYA
		case 6:
			donusID= 103;
			break;
		//MEXICO
		case 7:
			donusID= 33;
			break;
		//NIGERYA
		case 8:
			donusID= 35;
			break;
		//ROMANYA
		case 9:
			donusID= 53;
			break;
		//RUSYA
		case 10:
			donusID= 48;
			break;
		//SUUDI_ARABISTAN
		case 11:
			donusID= 45;
			break;
		//UKRANYA
		case 12:
			donusID= 29;
			break;
		//VENEZUELA
		case 13:
			donusID= 16;
			break;
		//ALMANYA
		case 14:
			donusID= 73;
			break;
		//YUNANISTAN
		case 15:
			donusID= 19;
			break;
		//default
		default:
			donusID= 105;
			break;
		}
		return donusID;
	}
	/// <summary>
	/// Fills the police table from team A's player objects. At most the first five entries are
	/// shown (i below 5), so the table needs at least five children. A null entry leaves its row
	/// blank, and later entries keep their own index.
	/// </summary>
	private void DisplayTeamPlayersNGUI(List<GameObject> teamTmp, int fieldWidth)
	{
		if(teamTmp.Count == 0)
		{
			// An empty team blanks every row and hides every team A flag, then returns.
			for(int i=0;i<policeTablo.transform.childCount;i++)
			{
				policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.text = string.Empty;
				policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.text = string.Empty;
				policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.text = string.Empty;
				NGUI_Control.Static.playerFlags_A[i].SetActive(false);
			}
			
			return;
		}
		for(int i=0;i<teamTmp.Count;i++)
		{
			if (i<5)
			{
				// Blanking also resets the colours to white, because the local player's row is
				// painted green and row order can change between passes.
				if(scoreboardTemizleA)
				{
						for(int t=0;t<policeTablo.transform.childCount;t++)
						{
								policeTablo.transform.GetChild(t).GetComponent<PlayerInfo>().name.text = string.Empty;
								policeTablo.transform.GetChild(t).GetComponent<PlayerInfo>().name.color = Color.white;
								policeTablo.transform.GetChild(t).GetComponent<PlayerInfo>().kill.text = string.Empty;
								policeTablo.transform.GetChild(t).GetComponent<PlayerInfo>().kill.color = Color.white;
								policeTablo.transform.GetChild(t).GetComponent<PlayerInfo>().deaths.text = string.Empty;
								policeTablo.transform.GetChild(t).GetComponent<PlayerInfo>().deaths.color = Color.white;
								NGUI_Control.Static.playerFlags_A[t].SetActive(false);
						}						
						scoreboardTemizleA=false;
				}
				if(teamTmp[i] != null)
				{
					// Order matters: this branch needs both local ownership and a PlayerNetwork,
					// so an AI object owned by this client still falls through to the AI branch
					// below.
					if (teamTmp[i].GetComponent<PhotonView>().owner == PhotonNetwork.player && teamTmp[i].GetComponent<PlayerNetwork>()!=null)
					{
						policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.text = string.Empty+teamTmp[i].GetComponent<PhotonView>().owner.NickName;
						policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.color = Color.green;
						// The local row converts Kills and Deaths with ToString, while the
						// other-player branch casts them to int, so those properties must hold
						// ints for other players.
						policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.text = string.Empty+teamTmp[i].GetComponent<PhotonView>().owner.CustomProperties["Kills"].ToString();
						policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.color = Color.green;
						policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.text = string.Empty+teamTmp[i].GetComponent<PhotonView>().owner.CustomProperties["Deaths"].ToString();
						policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.color = Color.green;
						
						
						ulkeInt = teamTmp[i].GetComponent<PlayerNetworkInfo>().countryID;
						
						policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.spriteName = string.Empty+ulkeInt;
						policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.transform.localScale= Vector3.zero;
						NGUI_Control.Static.playerFlags_A[i].SetActive(true);
					}
					else if (teamTmp[i].GetComponent<PlayerNetwork>() == null)
					{
						// An object without PlayerNetwork is treated as AI: its name comes from
						// PlayerNetworkInfo, and its counts come from RoomController's AI tallies
						// by playerID.
						policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.text =teamTmp[i].GetComponent<PlayerNetworkInfo>().playerName +string.Empty;
						policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.text = rc.GetAIKillCount(teamTmp[i].GetComponent<PlayerNetworkInfo>().playerID)+string.Empty;
						policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.text = rc.GetAIDeathCount(teamTmp[i].GetComponent<PlayerNetworkInfo>().playerID)+string.Empty;
						
						ulkeInt = teamTmp[i].GetComponent<PlayerNetworkInfo>().countryID;

						// Only AI rows map their country id through FindSpriteID; human rows use
						// the raw countryID as the sprite name.
						policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.spriteName = string.Empty+FindSpriteID(ulkeInt);
						policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.transform.localScale= Vector3.zero;
						NGUI_Control.Static.playerFlags_A[i].SetActive(true);
					}
					else
					{
					// Any other networked player: the owner's nickname and the Kills and Deaths
					// properties, in the default colour set by the blanking step.
					policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.text = string.Empty+teamTmp[i].GetComponent<PhotonView>().owner.NickName+string.Empty;
					policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.text = string.Empty+((int)teamTmp[i].GetComponent<PhotonView>().owner.CustomProperties["Kills"]).ToString()+string.Empty;
					policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.text = string.Empty+((int)teamTmp[i].GetComponent<PhotonView>().owner.CustomProperties["Deaths"]).ToString()+string.Empty;
					
					ulkeInt = teamTmp[i].GetComponent<PlayerNetworkInfo>().countryID;

					policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.spriteName = string.Empty+ulkeInt;
					policeTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.transform.localScale= Vector3.zero;
					NGUI_Control.Static.playerFlags_A[i].SetActive(true);
					}
				}
			}
		}
	}
    

	/// <summary>
	/// Team B counterpart writing to the rebel table, with the same five-row cap, blanking rule and
	/// three-way split into the local player, AI and other players.
	/// </summary>
	private void DisplayTeamPlayersNGUI_B(List<GameObject> teamTmp, int fieldWidth)
	{
		if(teamTmp.Count == 0)
		{
			for(int i=0;i<rebelTablo.transform.childCount;i++)
			{
					rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.text = string.Empty;
					rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.text = string.Empty;
					rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.text = string.Empty;
					NGUI_Control.Static.playerFlags_B[i].SetActive(false);
			}
			return;
		}
		for(int i=0;i<teamTmp.Count;i++)
		{
			if (i<5)
			{
				if(scoreboardTemizleB)
				{
						for(int t=0;t<rebelTablo.transform.childCount;t++)
						{
								rebelTablo.transform.GetChild(t).GetComponent<PlayerInfo>().name.text = string.Empty;
								rebelTablo.transform.GetChild(t).GetComponent<PlayerInfo>().name.color = Color.white;
								rebelTablo.transform.GetChild(t).GetComponent<PlayerInfo>().kill.text = string.Empty;
								rebelTablo.transform.GetChild(t).GetComponent<PlayerInfo>().kill.color = Color.white;
								rebelTablo.transform.GetChild(t).GetComponent<PlayerInfo>().deaths.text = string.Empty;
								rebelTablo.transform.GetChild(t).GetComponent<PlayerInfo>().deaths.color = Color.white;
								NGUI_Control.Static.playerFlags_B[t].SetActive(false);
						}						
						scoreboardTemizleB=false;
				}
				if(teamTmp[i] != null)
				{
					if (teamTmp[i].GetComponent<PhotonView>().owner == PhotonNetwork.player && teamTmp[i].GetComponent<PlayerNetwork>()!=null)
					{
						// Unlike team A, the local player's name here comes from
						// PlayerNetworkInfo.playerName rather than the Photon nickname.
						rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.text = string.Empty+teamTmp[i].GetComponent<PlayerNetworkInfo>().playerName;
						rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.color = Color.green;
						rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.text = teamTmp[i].GetComponent<PhotonView>().owner.CustomProperties["Kills"].ToString();
						rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.color = Color.green;
						rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.text = teamTmp[i].GetComponent<PhotonView>().owner.CustomProperties["Deaths"].ToString();
						rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.color = Color.green;

						ulkeInt = teamTmp[i].GetComponent<PlayerNetworkInfo>().countryID;
						
						rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.spriteName = string.Empty+ulkeInt;
						rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.transform.localScale= Vector3.zero;
						NGUI_Control.Static.playerFlags_B[i].SetActive(true);
					}
					//birimler
					else if(teamTmp[i].GetComponent<PlayerNetwork>()== null)
					{
						// AI entries on team B follow the team A rule: RoomController's AI tallies
						// and the FindSpriteID flag map.
						rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.text = string.Empty+teamTmp[i].GetComponent<PlayerNetworkInfo>().playerName;
						rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.text = rc.GetAIKillCount(teamTmp[i].GetComponent<PlayerNetworkInfo>().playerID)+string.Empty;
						rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.text = rc.GetAIDeathCount(teamTmp[i].GetComponent<PlayerNetworkInfo>().playerID)+string.Empty;
						
							ulkeInt = teamTmp[i].GetComponent<PlayerNetworkInfo>().countryID;

							rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.spriteName = string.Empty+FindSpriteID(ulkeInt);
							rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.transform.localScale= Vector3.zero;
							NGUI_Control.Static.playerFlags_B[i].SetActive(true);
					}else{
						rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.text = string.Empty+teamTmp[i].GetComponent<PhotonView>().owner.NickName+string.Empty;
						rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.text = string.Empty+((int)teamTmp[i].GetComponent<PhotonView>().owner.CustomProperties["Kills"]).ToString()+string.Empty;
						rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.text = string.Empty+((int)teamTmp[i].GetComponent<PhotonView>().owner.CustomProperties["Deaths"]).ToString()+string.Empty;
						ulkeInt = teamTmp[i].GetComponent<PlayerNetworkInfo>().countryID;
						rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.spriteName = string.Empty+ulkeInt;
						rebelTablo.transform.GetChild(i).GetComponent<PlayerInfo>().flag.transform.localScale= Vector3.zero;
						NGUI_Control.Static.playerFlags_B[i].SetActive(true);
					}
				}

				
			}
		}
	}
	/// <summary>
	/// Fills the FFA table straight from PhotonPlayer entries. There are no flags and no row cap;
	/// each entry i writes to child i, so the table needs a child for every player.
	/// </summary>
	private void DisplayTeamPlayersNGUI_FFA(List<PhotonPlayer> teamTmp, int fieldWidth)
	{
		if(teamTmp.Count == 0)
		{
			for(int i=0;i<FFAtablo.transform.childCount;i++)
			{
					FFAtablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.text = string.Empty;
					FFAtablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.text = string.Empty;
					FFAtablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.text = string.Empty;
			}
			return;
		}
		for(int i=0;i<teamTmp.Count;i++)
		{
			// Blanking happens once per pass on the first iteration; unlike the team tables,
			// colours are not reset here.
			if(scoreboardTemizleFFA)
			{
					for(int t=0;t<FFAtablo.transform.childCount;t++)
					{
							FFAtablo.transform.GetChild(t).GetComponent<PlayerInfo>().name.text = string.Empty;
							FFAtablo.transform.GetChild(t).GetComponent<PlayerInfo>().kill.text = string.Empty;
							FFAtablo.transform.GetChild(t).GetComponent<PlayerInfo>().deaths.text = string.Empty;
					}						
					scoreboardTemizleFFA=false;
			}


			// The local player's row is painted cyan; the others keep their current colour.
			if(teamTmp[i] == PhotonNetwork.player)
			{
				FFAtablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.text = string.Empty+teamTmp[i].NickName+string.Empty;
				FFAtablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.color = Color.cyan;
				FFAtablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.text = string.Empty+((int)teamTmp[i].CustomProperties["Kills"]).ToString()+string.Empty;
				FFAtablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.color = Color.cyan;
				FFAtablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.text = string.Empty+((int)teamTmp[i].CustomProperties["Deaths"]).ToString()+string.Empty;
				FFAtablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.color = Color.cyan;				
			}else{
				FFAtablo.transform.GetChild(i).GetComponent<PlayerInfo>().name.text = string.Empty+teamTmp[i].NickName+string.Empty;
				FFAtablo.transform.GetChild(i).GetComponent<PlayerInfo>().kill.text = string.Empty+((int)teamTmp[i].CustomProperties["Kills"]).ToString()+string.Empty;
				FFAtablo.transform.GetChild(i).GetComponent<PlayerInfo>().deaths.text = string.Empty+((int)teamTmp[i].CustomProperties["Deaths"]).ToString()+string.Empty;
			}
		}
	}
	/// <summary>
	/// Immediate-mode layout of one team column at the given width. An empty team shows a
	/// half-transparent placeholder box.
	/// </summary>
	private void DisplayTeamPlayers(List<PhotonPlayer> teamTmp, int fieldWidth)
	{
		GUILayout.BeginVertical();
			
			if(teamTmp.Count == 0)
			{
				GUI.color = new Color(1f, 1f, 1f, 0.5f);
				GUILayout.BeginVertical("box", GUILayout.Width(fieldWidth));
					GUILayout.Label("Empty");
					GUILayout.Space(5);
					GUILayout.Label("...");
				GUILayout.EndVertical();
			}
			else
			{
				GUI.color = Color.white;
				
				for(int i=0;i<teamTmp.Count;i++)
				{
					// The local player's box is drawn white and the others in
					// GameSettings.otherPlayerGUIBoxColor.
					GUI.color = teamTmp[i] == PhotonNetwork.player ? Color.white : GameSettings.otherPlayerGUIBoxColor;
					GUILayout.BeginVertical("box", GUILayout.Width(fieldWidth));
						GUILayout.BeginHorizontal();
						// A missing or below-1 "PlayerHP" adds a red star. GUI.color stays red for
						// the name label that follows, so that name is red too.
						if(teamTmp[i].CustomProperties["PlayerHP"] == null || (int)teamTmp[i].CustomProperties["PlayerHP"] < 1)
						{
						GUI.color = GameSettings.customRedColor;
						GUILayout.Label("*");
						GUILayout.Space(5);
						}
						GUILayout.Label(teamTmp[i].NickName);
						GUILayout.EndHorizontal();
						GUILayout.Space(5);

						// Colour goes back to white before the stats row, so Ping, Kills and
						// Deaths are never red. All three are cast to int and must be stored as
						// ints.
						GUI.color = Color.white;
						GUILayout.BeginHorizontal();
						GUILayout.Label("Ping: "+((int)teamTmp[i].CustomProperties["Ping"]).ToString(), GUILayout.Width(125));
							GUILayout.FlexibleSpace();
							GUILayout.Label(((int)teamTmp[i].CustomProperties["Kills"]).ToString(), GUILayout.Width(75));
							GUILayout.Label(((int)teamTmp[i].CustomProperties["Deaths"]).ToString(), GUILayout.Width(75));
						GUILayout.EndHorizontal();
					GUILayout.EndVertical();
				}
			}
			
		GUILayout.EndVertical();
	}
}
