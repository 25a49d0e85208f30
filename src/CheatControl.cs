using UnityEngine;

/// <summary>
/// Holds the ban screen shown to a player the server has flagged for cheating.
/// </summary>
public class CheatControl : MonoBehaviour {

	public static CheatControl Static;

	public GameObject cheaterEkrani;

	void Awake()
	{
		Static = this;
	}
}
