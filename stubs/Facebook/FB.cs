// Stand-in for the Facebook sign-in SDK: logged in as the player whose id FACEBOOK_USER_ID gives, else nobody. A test's own call may log one in.
namespace Facebook.Unity
{
	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; } = FromSetting();
		public string UserId { get; private set; }
		internal AccessToken(string userId) { UserId = userId; }

		/// <summary>The run's signed-in player, read again on each fresh start of the engine.</summary>
		internal static AccessToken FromSetting()
		{
			string id = System.Environment.GetEnvironmentVariable("FACEBOOK_USER_ID");
			return string.IsNullOrEmpty(id) ? null : new AccessToken(id);
		}
	}

	public static class FB
	{
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		/// <summary>For tests only: signs the given user in.</summary>
		public static void LogInForTest(string userId) { AccessToken.CurrentAccessToken = new AccessToken(userId); }
		public static void LogOut() { AccessToken.CurrentAccessToken = null; }
	}
}
