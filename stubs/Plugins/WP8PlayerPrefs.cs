// Stand-in for the WP8PlayerPrefs plugin: forwards to UnityEngine.PlayerPrefs.
public static class WP8PlayerPrefs
{
	public static int GetInt(string key, int defaultValue) { return UnityEngine.PlayerPrefs.GetInt(key, defaultValue); }
	public static void SetInt(string key, int value) { UnityEngine.PlayerPrefs.SetInt(key, value); }
	public static void SetFloat(string key, float value) { UnityEngine.PlayerPrefs.SetFloat(key, value); }
}
