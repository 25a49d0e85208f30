// Stand-in for Photon PUN, the game's multiplayer server: one client in this process. Offline
// rooms work as in PUN; rooms made while connected go into an in-process lobby that GetRoomList
// returns, where the host or a test can also put another player's room (PhotonStandIn.AddRoom).
// Callbacks reach every live MonoBehaviour by name, one frame later, and wait while
// isMessageQueueRunning is false. The client is in one room at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum CloudRegionCode { eu, us, asia, jp, au, usw, sa, cae, kr, @in, ru, rue, none }
public enum ConnectionState { Disconnected, Connecting, Connected, Disconnecting, InitializingApplication }

public class ServerSettings
{
	public CloudRegionCode PreferredRegion = CloudRegionCode.eu;
}

public class TypedLobby
{
	public static readonly TypedLobby Default = new TypedLobby();
}

public class RoomOptions
{
	public bool IsVisible = true;
	public bool IsOpen = true;
	public byte MaxPlayers;
	public bool CleanupCacheOnLeave = true;
	public ExitGames.Client.Photon.Hashtable CustomRoomProperties;
	public string[] CustomRoomPropertiesForLobby;
}

public class RoomInfo
{
	public string Name { get; internal set; }
	public ExitGames.Client.Photon.Hashtable CustomProperties { get; internal set; }
	public byte MaxPlayers { get; internal set; }
	public int PlayerCount { get; internal set; }
	public bool IsOpen { get; internal set; }
	public bool IsVisible { get; internal set; }
	internal bool ownedHere;
}

public class Room : RoomInfo
{
	public void SetCustomProperties(ExitGames.Client.Photon.Hashtable props, ExitGames.Client.Photon.Hashtable expected = null, bool webForward = false)
	{
		foreach (var kv in props) CustomProperties[kv.Key] = kv.Value;
	}
}

public class PhotonPlayer
{
	public int ID { get; internal set; }
	public string NickName = "";
	public ExitGames.Client.Photon.Hashtable CustomProperties { get; private set; }
	public PhotonPlayer(int id) { ID = id; CustomProperties = new ExitGames.Client.Photon.Hashtable(); }
	public void SetCustomProperties(ExitGames.Client.Photon.Hashtable props, ExitGames.Client.Photon.Hashtable expected = null, bool webForward = false)
	{
		foreach (var kv in props) CustomProperties[kv.Key] = kv.Value;
	}

	/// <summary>The room's player with the next higher ID (wrapping round); null when alone.</summary>
	public PhotonPlayer GetNext()
	{
		PhotonPlayer[] others = PhotonNetwork.playerList.Where(p => p != this).OrderBy(p => p.ID).ToArray();
		return others.FirstOrDefault(p => p.ID > ID) ?? others.FirstOrDefault();
	}
}

public static class PhotonNetwork
{
	static readonly List<Action> serverActions = new List<Action>();
	static readonly List<KeyValuePair<string, object[]>> callbacks = new List<KeyValuePair<string, object[]>>();
	internal static readonly List<Room> lobby = new List<Room>();
	static bool offline;
	static ConnectionState state = ConnectionState.Disconnected;

	public static ServerSettings PhotonServerSettings = new ServerSettings();
	public static float BackgroundTimeout;
	public static bool isMessageQueueRunning = true;
	public static PhotonPlayer player = new PhotonPlayer(1);
	public static Room room { get; private set; }

	public static bool offlineMode
	{
		get { return offline; }
		set
		{
			if (value == offline) return;
			offline = value;
			room = null;
			if (value) Callback("OnConnectedToMaster");
		}
	}

	public static bool connected { get { return offline || state == ConnectionState.Connected; } }
	public static ConnectionState connectionState { get { return offline ? ConnectionState.Connected : state; } }
	public static CloudRegionCode CloudRegion { get { return connected && !offline ? PhotonServerSettings.PreferredRegion : CloudRegionCode.none; } }
	public static string playerName { get { return player.NickName; } set { player.NickName = value; } }
	public static int countOfPlayers { get { return connected && !offline ? 1 + lobby.Sum(r => r.ownedHere ? 0 : r.PlayerCount) : 0; } }
	public static int GetPing() { return 0; }
	public static bool isMasterClient { get { return offline || room != null; } }
	/// <summary>The players in the room: this process is the only client, so just this one.</summary>
	public static PhotonPlayer[] playerList { get { return room != null ? new[] { player } : new PhotonPlayer[0]; } }
	public static PhotonPlayer masterClient { get { return room != null ? player : null; } }
	/// <summary>Only the master may hand the role on, and there is no other player to take it.</summary>
	public static bool SetMasterClient(PhotonPlayer masterClientPlayer)
	{
		return !offline && isMasterClient && masterClientPlayer == player;
	}
	public static double time { get { return Time.time; } }

	/// <summary>This player's object from the prefab registered under that Resources name.</summary>
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
	{
		return InstantiateSceneObject(prefabName, position, rotation, group, null);
	}

	/// <summary>A room object from the prefab registered under that Resources name.</summary>
	public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data)
	{
		GameObject prefab = Resources.Load<GameObject>(prefabName);
		if (prefab == null) { Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Verify the Prefab is in a Resources folder."); return null; }
		return UnityEngine.Object.Instantiate(prefab, position, rotation);
	}

	public static RoomInfo[] GetRoomList()
	{
		return connected && !offline && room == null ? lobby.Where(r => r.IsVisible).Cast<RoomInfo>().ToArray() : new RoomInfo[0];
	}

	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (offline || state != ConnectionState.Disconnected) return false;
		state = ConnectionState.Connecting;
		Server(() =>
		{
			if (!PhotonStandIn.serverReachable)
			{
				state = ConnectionState.Disconnected;
				Callback("OnFailedToConnectToPhoton", "ExceptionOnConnect");
				return;
			}
			state = ConnectionState.Connected;
			Callback("OnConnectedToMaster");
			Callback("OnJoinedLobby");
		});
		return true;
	}

	public static void Disconnect()
	{
		if (offline)
		{
			offline = false;
			room = null;
			Callback("OnDisconnectedFromPhoton");
			return;
		}
		if (state != ConnectionState.Connected && state != ConnectionState.Connecting) return;
		state = ConnectionState.Disconnecting;
		Server(() =>
		{
			LeaveLobbyRoom();
			state = ConnectionState.Disconnected;
			Callback("OnDisconnectedFromPhoton");
		});
	}

	public static bool CreateRoom(string roomName) { return CreateRoom(roomName, new RoomOptions(), TypedLobby.Default); }
	public static bool CreateRoom(string roomName, RoomOptions options, TypedLobby typedLobby)
	{
		if (!OnMasterServer("CreateRoom")) return false;
		Server(() =>
		{
			if (!offline && lobby.Any(r => r.Name == roomName)) { Callback("OnPhotonCreateGameFailed", new object[] { (short)32766, "A game with the specified id already exist." }); return; }
			Enter(NewRoom(roomName, options), true);
		});
		return true;
	}

	public static bool JoinRoom(string roomName)
	{
		if (!OnMasterServer("JoinRoom")) return false;
		Server(() => Join(lobby.FirstOrDefault(r => r.Name == roomName)));
		return true;
	}

	public static bool JoinOrCreateRoom(string roomName, RoomOptions options, TypedLobby typedLobby)
	{
		if (!OnMasterServer("JoinOrCreateRoom")) return false;
		Server(() =>
		{
			Room existing = offline ? null : lobby.FirstOrDefault(r => r.Name == roomName);
			if (existing != null) Join(existing);
			else Enter(NewRoom(roomName, options), true);
		});
		return true;
	}

	/// <summary>becomeInactive only matters to other clients, and there are none.</summary>
	public static bool LeaveRoom(bool becomeInactive = true)
	{
		if (room == null) return false;
		Server(() =>
		{
			LeaveLobbyRoom();
			room = null;
			Callback("OnLeftRoom");
		});
		return true;
	}

	/// <summary>Matchmaking is done on the master server: connected, and neither in a room nor
	/// entering one (a join or create still waiting for the server's answer).</summary>
	static bool OnMasterServer(string operation)
	{
		if (!connected) Debug.LogError(operation + " failed. Client is not on Master Server or not yet ready to call operations.");
		else if (room != null || serverActions.Count > 0) Debug.LogError(operation + " failed. Client is in a room or entering one (must be on Master Server for matchmaking).");
		else return true;
		return false;
	}

	static Room NewRoom(string name, RoomOptions o)
	{
		var props = new ExitGames.Client.Photon.Hashtable();
		if (o.CustomRoomProperties != null) foreach (var kv in o.CustomRoomProperties) props[kv.Key] = kv.Value;
		return new Room { Name = name, CustomProperties = props, MaxPlayers = o.MaxPlayers, IsOpen = o.IsOpen, IsVisible = o.IsVisible, ownedHere = true };
	}

	static void Join(Room r)
	{
		if (r == null || !r.IsOpen || (r.MaxPlayers > 0 && r.PlayerCount >= r.MaxPlayers))
		{
			Callback("OnPhotonJoinRoomFailed", new object[] { (short)(r == null ? 32758 : 32765), r == null ? "Game does not exist" : "Game full" });
			return;
		}
		Enter(r, false);
	}

	static void Enter(Room r, bool created)
	{
		r.PlayerCount++;
		if (created && !offline) lobby.Add(r);
		room = r;
		if (created) Callback("OnCreatedRoom");
		Callback("OnJoinedRoom");
	}

	static void LeaveLobbyRoom()
	{
		if (room == null) return;
		room.PlayerCount--;
		if (room.ownedHere) lobby.Remove(room);
		room = null;
	}

	static void Server(Action action) { serverActions.Add(action); }
	static void Callback(string name, params object[] args) { callbacks.Add(new KeyValuePair<string, object[]>(name, args)); }

	/// <summary>Run by the frame loop each frame: the server's answers, then the callbacks.</summary>
	internal static void Tick()
	{
		Action[] actions = serverActions.ToArray();
		serverActions.Clear();
		foreach (Action a in actions) a();
		while (isMessageQueueRunning && callbacks.Count > 0)
		{
			var cb = callbacks[0];
			callbacks.RemoveAt(0);
			FrameLoop.Broadcast(cb.Key, cb.Value);
		}
	}

	internal static void ResetState()
	{
		serverActions.Clear(); callbacks.Clear(); lobby.Clear();
		offline = false; state = ConnectionState.Disconnected; room = null;
		isMessageQueueRunning = true;
		player = new PhotonPlayer(1);
		PhotonServerSettings = new ServerSettings();
		PhotonStandIn.serverReachable = true;
	}
}

/// <summary>What the stand-in lets the host or a test arrange: another player's room in the
/// lobby, or a server that can't be reached.</summary>
public static class PhotonStandIn
{
	public static bool serverReachable = true;

	public static void AddRoom(string name, ExitGames.Client.Photon.Hashtable properties, byte maxPlayers, int playerCount)
	{
		PhotonNetwork.lobby.RemoveAll(r => r.Name == name);
		PhotonNetwork.lobby.Add(new Room { Name = name, CustomProperties = properties, MaxPlayers = maxPlayers, PlayerCount = playerCount, IsOpen = true, IsVisible = true });
	}
}

namespace ExitGames.Client.Photon
{
	/// <summary>Photon's Hashtable: a missing key reads as null.</summary>
	public class Hashtable : Dictionary<object, object>
	{
		public new object this[object key]
		{
			get { object v; return TryGetValue(key, out v) ? v : null; }
			set { base[key] = value; }
		}
	}
}

namespace Photon
{
	public partial class MonoBehaviour : UnityEngine.MonoBehaviour { }
}
