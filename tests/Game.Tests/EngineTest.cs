using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a clean engine and empty PlayerPrefs kept in a temp file.</summary>
public abstract class EngineTest : IDisposable
{
	protected EngineTest()
	{
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
		FrameLoop.Reset();
		PlayerPrefs.DeleteAll();
		Facebook.Unity.FB.LogOut();
	}

	public virtual void Dispose() { FrameLoop.Reset(); }

	protected static T Make<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
}
