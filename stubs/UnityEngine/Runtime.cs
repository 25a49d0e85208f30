// Stand-in for Unity's runtime services: Time, Debug, Application and
// the attributes scripts carry.
using System;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// Within a frame this stays fixed at the simulated unscaled time; Unity's
		/// realtimeSinceStartup follows the wall clock.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static int frameCount { get; private set; }
		public static float timeScale { get { return scale; } set { scale = Math.Max(0f, value); } }

		internal static void Advance(float frame)
		{
			frameCount++;
			unscaledDeltaTime = frame;
			unscaledTime += frame;
			deltaTime = frame * scale;
			time += deltaTime;
		}
		internal static void ResetClock() { time = deltaTime = unscaledTime = unscaledDeltaTime = 0; frameCount = 0; scale = 1f; }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		static void Write(LogType type, string text)
		{
			Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
			Application.RaiseLog(text, type);
		}
		public static void Log(object message) { Write(LogType.Log, message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Write(LogType.Error, message == null ? "Null" : message.ToString()); }
		public static void LogException(Exception e) { Write(LogType.Exception, e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		/// <summary>
		/// Listeners always get an empty stack trace here, where Unity passes the log's stack
		/// trace.
		/// </summary>
		internal static void RaiseLog(string text, LogType type) { if (logMessageReceived != null) logMessageReceived(text, "", type); }

		/// <summary>Set by Quit; the host ends its run when it sees it.</summary>
		public static bool quitRequested { get; internal set; }
		public static int targetFrameRate = -1;
		public static void Quit() { Console.WriteLine("Application.Quit"); quitRequested = true; }
		/// <summary>
		/// Always reports a local network, whatever the machine's real connection; Unity reports
		/// the actual state.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}
