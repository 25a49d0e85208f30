// Stand-in for Google Play games sign-in through Unity's Social API: nobody is signed in, and
// authentication fails.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get { return false; } }
		}
		static readonly LocalUser user = new LocalUser();

		public static ILocalUser localUser { get { return user; } }
		public static void ShowLeaderboardUI() { Debug.Log("Social: leaderboard shown"); }
	}
}
