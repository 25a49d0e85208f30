using UnityEngine;

/// <summary>
/// The single-player campaign's state: the level being played and its current wave.
/// </summary>
public class SingleplayerModeScript : MonoBehaviour {

	public static SingleplayerModeScript Instance;

	public int levelID = 1;
	public int DalgaID;

	void Awake()
	{
		Instance = this;
	}
}
