using UnityEngine;

/// <summary>
/// A match map's camera spot, ladders and the two teams' spawn points.
/// </summary>
public class SpawnManager : MonoBehaviour {

	public static SpawnManager Static;

	public Transform WelcomeCamera;
	public Transform Ladders;
	public Transform[] SpawnPointsA;
	public Transform[] SpawnPointsB;

	void Awake()
	{
		Static = this;
	}
}
