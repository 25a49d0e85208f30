// Helpers for the scene builders: objects, widgets and rows of them, as a scene holds them.
using System;
using System.Linq;
using UnityEngine;

public static class Build
{
	public static GameObject Go(string name, Transform parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(string name, Transform parent, bool active = true) where T : Component
	{
		return Go(name, parent, active).AddComponent<T>();
	}

	public static GameObject[] Gos(string name, int count, Transform parent, bool active = true)
	{
		return Enumerable.Range(0, count).Select(i => Go(name + i, parent, active)).ToArray();
	}

	public static T[] Many<T>(string name, int count, Transform parent) where T : Component
	{
		return Enumerable.Range(0, count).Select(i => Add<T>(name + i, parent)).ToArray();
	}

	/// <summary>A popup or screen that plays its scale tween when shown.</summary>
	public static GameObject Screen(string name, Transform parent, bool active)
	{
		GameObject go = Go(name, parent, active);
		go.AddComponent<TweenScale>().enabled = false;
		return go;
	}

	public static T[] Table<T>(int count, Func<int, T> make) { return Enumerable.Range(0, count).Select(make).ToArray(); }
}
