using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Starts the example's menu scene and drives it with the player's commands.</summary>
public abstract class MenuTest : EngineTest
{
	protected readonly StringWriter output = new StringWriter();

	/// <summary>Starts the menu as a returning player (named, tutorial done) unless the test set
	/// those keys itself.</summary>
	protected void StartMenu(bool returningPlayer = true, float seconds = 1.5f)
	{
		if (returningPlayer && !PlayerPrefs.HasKey("PlayerName")) PlayerPrefs.SetString("PlayerName", "Tester");
		if (returningPlayer && !PlayerPrefs.HasKey("Tutor")) PlayerPrefs.SetInt("Tutor", 1);
		Scenes.RegisterAll();
		SceneManager.LoadScene(0);
		FrameLoop.Run(seconds);
	}

	protected void Do(params string[] lines)
	{
		foreach (string line in lines) Assert.True(Commands.Run(line, output));
		Assert.DoesNotContain("error:", output.ToString());
	}

	protected static T Live<T>(string objectName = null) where T : Component
	{
		return Object.FindObjectsOfType<T>().First(c => objectName == null || c.gameObject.name == objectName);
	}

	protected static bool Shown(GameObject go) { return go.activeInHierarchy; }

	/// <summary>Runs frames until the player is in a room whose map has loaded.</summary>
	protected static void UntilMapLoaded(float seconds = 12f)
	{
		for (float t = 0; t < seconds && SceneManager.GetActiveScene().buildIndex < 2; t += FrameLoop.FrameTime) FrameLoop.Step();
		FrameLoop.Step();
	}

	/// <summary>What the commands print to the console (URLs opened, logs).</summary>
	protected static string Printed(params string[] lines)
	{
		TextWriter console = System.Console.Out;
		StringWriter printed = new StringWriter();
		System.Console.SetOut(printed);
		try { foreach (string line in lines) Commands.Run(line, printed); }
		finally { System.Console.SetOut(console); }
		return printed.ToString();
	}
}
