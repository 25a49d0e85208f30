// The map scenes (build index 2 and up) and the prefabs the game instantiates.
using UnityEngine;
using static Build;

public static class MatchScenes
{
	public const int SpawnPoints = 4;

	public static void RegisterPrefabs()
	{
		Resources.Register("_RoomController", () =>
		{
			RoomController rc = Add<RoomController>("_RoomController", null);
			rc.teamASpawnPoints = new Transform[SpawnPoints];
			rc.teamBSpawnPoints = new Transform[SpawnPoints];
			return rc.gameObject;
		});
	}

	public static void Build(string map)
	{
		SpawnManager spawns = Add<SpawnManager>("SpawnManager", null);
		spawns.WelcomeCamera = Go("WelcomeCamera", spawns.transform).transform;
		spawns.WelcomeCamera.position = new Vector3(0, 10, -20);
		spawns.Ladders = Go("Ladders", spawns.transform).transform;
		spawns.SpawnPointsA = Points("SpawnA", new Vector3(-30, 0, 0), spawns.transform);
		spawns.SpawnPointsB = Points("SpawnB", new Vector3(30, 0, 0), spawns.transform);
	}

	static Transform[] Points(string name, Vector3 around, Transform parent)
	{
		Transform[] points = new Transform[SpawnPoints];
		for (int i = 0; i < SpawnPoints; i++)
		{
			points[i] = Go(name + i, parent).transform;
			points[i].position = around + new Vector3(0, 0, 5 * i);
		}
		return points;
	}
}
