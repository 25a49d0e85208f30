using UnityEngine;

/// <summary>
/// Runs the match in a room, created by the menu once the map has loaded.
/// </summary>
public class RoomController : MonoBehaviour {

	public Transform[] teamASpawnPoints;
	public Transform[] teamBSpawnPoints;
}
