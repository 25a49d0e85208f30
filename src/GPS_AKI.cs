using UnityEngine;

/// <summary>
/// Google Play games services: the online leaderboard.
/// </summary>
public class GPS_AKI : MonoBehaviour {

	public static GPS_AKI Static;

	void Awake()
	{
		Static = this;
	}

	public void ShowLeaderboard()
	{
		if (Social.localUser.authenticated)
			Social.ShowLeaderboardUI();
		else
			Debug.Log("GPS: not signed in, no leaderboard to show");
	}
}
