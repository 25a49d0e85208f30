// Stand-in for the Facebook sign-in SDK: nobody is logged in. Only a test's own call logs one in.
namespace Facebook.Unity
{
	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }
		public string UserId { get; private set; }
		internal AccessToken(string userId) { UserId = userId; }
	}

	public static class FB
	{
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		/// <summary>For tests only: signs the given user in.</summary>
		public static void LogInForTest(string userId) { AccessToken.CurrentAccessToken = new AccessToken(userId); }
		public static void LogOut() { AccessToken.CurrentAccessToken = null; }
	}
}
