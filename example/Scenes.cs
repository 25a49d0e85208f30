// The host's scene and prefab registry: builds each scene as the Unity scene would hold it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
	public const string Menu = "Menu";
	public static readonly string[] Maps = { "Tutor", "Single0", "Ice Town", "Dust Town", "Harbor" };

	/// <summary>Registers every scene of the build with its builder, and the prefabs.</summary>
	public static void RegisterAll()
	{
		MatchScenes.RegisterPrefabs();
		Register(Menu, 0, MenuScene.Build);
		for (int i = 0; i < Maps.Length; i++)
		{
			string map = Maps[i];
			Register(map, 2 + i, () => MatchScenes.Build(map));
		}
	}

	static void Register(string name, int index, Action build)
	{
		SceneManager.Register(name, index, () =>
		{
			var before = new HashSet<GameObject>(Resources.FindObjectsOfTypeAll<GameObject>());
			build();
			Placeholders.Fill(Resources.FindObjectsOfTypeAll<GameObject>().Where(g => !before.Contains(g)).ToArray());
		});
	}
}

/// <summary>What Unity's serialization gives a scene: no null string, array or list, and a
/// blank placeholder for art or widgets that a field leaves unset (a GameObject named after the
/// field, under the object that holds it). References the code sets itself (transforms, views,
/// hidden fields) stay null.</summary>
public static class Placeholders
{
	static readonly Assembly stubs = typeof(GameObject).Assembly;

	/// <summary>Where a component's placeholders go when not under its own object (a builder
	/// puts a screen's widgets inside that screen).</summary>
	public static readonly Dictionary<Component, Transform> ParentFor = new Dictionary<Component, Transform>();

	public static void Fill(IEnumerable<GameObject> objects)
	{
		foreach (GameObject go in objects.ToArray())
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			{
				Transform parent;
				if (mb.GetType().Assembly != stubs) FillFields(mb, ParentFor.TryGetValue(mb, out parent) ? parent : go.transform);
			}
		ParentFor.Clear();
	}

	static void FillFields(object target, Transform owner)
	{
		for (Type t = target.GetType(); t != null && t.Assembly != stubs; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsInitOnly || f.IsNotSerialized || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) || f.IsDefined(typeof(HideInInspector), false)) continue;
				if (typeof(Delegate).IsAssignableFrom(f.FieldType) || f.GetValue(target) != null) continue;
				object value = Blank(f.FieldType, f.Name, owner);
				if (value != null) f.SetValue(target, value);
			}
	}

	static object Blank(Type type, string name, Transform owner)
	{
		if (type == typeof(string)) return "";
		if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
		if (type.IsGenericType && typeof(IList).IsAssignableFrom(type)) return Activator.CreateInstance(type);
		if (type == typeof(GameObject) || (typeof(Component).IsAssignableFrom(type) && type.Assembly == stubs && !type.IsAbstract && type != typeof(Transform) && type != typeof(PhotonView)))
		{
			GameObject go = new GameObject(name);
			go.placeholder = true;
			go.transform.SetParent(owner, false);
			if (type != typeof(GameObject)) return go.AddComponent(type);
			// A blank panel or effect stays hidden until the game shows it.
			go.SetActive(false);
			return go;
		}
		if (typeof(UnityEngine.Object).IsAssignableFrom(type) && !type.IsAbstract && !typeof(Component).IsAssignableFrom(type))
		{
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}
		if (type.IsClass && type.IsSerializable && type.Assembly != stubs)
		{
			object data = Activator.CreateInstance(type, true);
			FillFields(data, owner);
			return data;
		}
		return null;
	}
}
