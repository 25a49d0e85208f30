// Stand-in for Unity's scene loading and Resources: scenes and prefabs are registered by the
// host (name, build index, builder), standing in for the built scenes and prefab assets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation = true;
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>Registers a prefab under its Resources name; the builder runs once, as an asset.</summary>
		public static GameObject Register(string name, Func<GameObject> build)
		{
			GameObject go = FrameLoop.BuildAsset(build);
			go.name = name.Substring(name.LastIndexOf('/') + 1);
			assets[name] = go;
			return go;
		}

		/// <summary>Every object of the type, inactive ones too (scene objects; assets are not listed here).</summary>
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			return FrameLoop.gameObjects.Where(g => !g.destroyed).SelectMany(g => new Object[] { g }.Concat(g.components)).OfType<T>().ToArray();
		}

		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		class Entry { public string name; public int index; public Action build; }
		static readonly List<Entry> scenes = new List<Entry>();
		static Entry active;
		static Entry pending;
		static AsyncOperation pendingOp;

		/// <summary>The host registers each scene of the build with the code that builds it.</summary>
		public static void Register(string name, int buildIndex, Action build)
		{
			scenes.RemoveAll(e => e.name == name || e.index == buildIndex);
			scenes.Add(new Entry { name = name, index = buildIndex, build = build });
		}

		public static Scene GetActiveScene()
		{
			// Before any scene is loaded the stub reports an empty name and build index -1; a
			// Unity player always has an active scene.
			return active == null ? new Scene { name = "", buildIndex = -1 } : new Scene { name = active.name, buildIndex = active.index };
		}

		public static void LoadScene(string name) { Queue(Find(e => e.name == name, name), null); }
		public static void LoadScene(int buildIndex) { Queue(Find(e => e.index == buildIndex, "#" + buildIndex), null); }
		public static AsyncOperation LoadSceneAsync(string name) { return Queue(Find(e => e.name == name, name), new AsyncOperation()); }
		public static AsyncOperation LoadSceneAsync(int buildIndex) { return Queue(Find(e => e.index == buildIndex, "#" + buildIndex), new AsyncOperation()); }

		static Entry Find(Func<Entry, bool> match, string what)
		{
			Entry e = scenes.FirstOrDefault(match);
			if (e == null) Debug.LogError("Scene '" + what + "' couldn't be loaded because it has not been added to the build settings.");
			return e;
		}

		static AsyncOperation Queue(Entry e, AsyncOperation op)
		{
			if (e == null) return op;
			pending = e;
			pendingOp = op;
			return op;
		}

		internal static void EndOfFrame()
		{
			if (pending == null) return;
			// A LoadSceneAsync load moves at a fixed pace rather than by real work: progress goes
			// 0, 0.3, 0.6, 0.9 over three ends of frame, and the scene loads on the fourth if
			// allowSceneActivation is true.
			if (pendingOp != null && (pendingOp.progress < 0.9f || !pendingOp.allowSceneActivation))
			{
				pendingOp.progress = Math.Min(0.9f, pendingOp.progress + 0.3f);
				return;
			}
			Entry e = pending; AsyncOperation op = pendingOp;
			pending = null; pendingOp = null;
			Load(e);
			if (op != null) { op.progress = 1f; op.isDone = true; }
		}

		static void Load(Entry e)
		{
			foreach (GameObject go in FrameLoop.gameObjects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keptOnLoad) FrameLoop.DestroyNow(go);
			active = e;
			using (FrameLoop.Building()) e.build();
			FrameLoop.Broadcast("OnLevelWasLoaded", e.index);
		}

		internal static void ResetState() { active = null; pending = null; pendingOp = null; }
	}
}
