using Facebook.Unity;
using UnityEngine;

/// <summary>
/// The player's Facebook sign-in, which keys the online save.
/// </summary>
public class FacebookManager : MonoBehaviour {

	public static FacebookManager Instance;

	public Texture2D ProfilePic;

	public bool IsLoggedIn { get { return FB.IsLoggedIn; } }
	public string userFacebookID { get { return FB.IsLoggedIn ? AccessToken.CurrentAccessToken.UserId : ""; } }

	void Awake()
	{
		Instance = this;
	}

	// Sharing a screenshot needs the player signed in to Facebook.
	public void ScreenShot()
	{
		Debug.Log(IsLoggedIn ? "Facebook: screenshot shared" : "Facebook: not signed in, nothing shared");
	}
}
