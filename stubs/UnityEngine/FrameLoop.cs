// The engine stand-in's own frame driver: it plays the part of Unity's player loop. Each Step
// advances simulated time by one frame and sends Unity's messages, coroutines and timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class FrameLoop
	{
		/// <summary>
		/// Step always moves time on by this one fixed amount, unlike Unity's player loop, where a
		/// frame lasts as long as it takes in real time.
		/// </summary>
		public const float FrameTime = 1f / 30f;

		internal static readonly List<GameObject> gameObjects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Component> tickers = new List<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		static readonly List<Component> deferred = new List<Component>();
		static readonly Dictionary<string, MethodInfo> messageCache = new Dictionary<string, MethodInfo>();
		static readonly object endOfFrame = new object();
		static int building;
		internal static int buildingAsset;
		static bool inEndOfFrame;

		class Timer { public MonoBehaviour owner; public string method; public float due, repeat; }

		/// <summary>Runs one frame.</summary>
		public static void Step()
		{
			Time.Advance(FrameTime);
			RunStarts();
			Physics.Step();
			PhotonNetwork.Tick();
			// Step sends only Update and LateUpdate and calls no FixedUpdate or OnGUI, both of
			// which Unity's loop does call.
			Send("Update");
			foreach (Component c in tickers.ToArray())
				if (!c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled)) c.EngineTick();
			RunTimers();
			RunCoroutines(false);
			Send("LateUpdate");
			inEndOfFrame = true;
			RunCoroutines(true);
			inEndOfFrame = false;
			SceneManagement.SceneManager.EndOfFrame();
			RunDestroys();
		}

		/// <summary>Runs frames until the given game seconds have passed.</summary>
		public static void Run(float seconds)
		{
			int frames = Mathf.Max(1, Mathf.CeilToInt(seconds / FrameTime - 0.001f));
			for (int i = 0; i < frames && !Application.quitRequested; i++) Step();
		}

		/// <summary>Forgets every object, timer and coroutine and sets time back to zero.</summary>
		public static void Reset()
		{
			foreach (GameObject go in gameObjects) go.destroyed = true;
			foreach (MonoBehaviour mb in behaviours) mb.destroyed = true;
			gameObjects.Clear(); behaviours.Clear(); tickers.Clear(); coroutines.Clear(); timers.Clear();
			destroys.Clear(); pendingStart.Clear(); deferred.Clear();
			building = 0; buildingAsset = 0;
			Time.ResetClock();
			Physics.ResetState();
			SceneManagement.SceneManager.ResetState();
			PhotonNetwork.ResetState();
			Facebook.Unity.AccessToken.CurrentAccessToken = Facebook.Unity.AccessToken.FromSetting();
			Application.quitRequested = false;
		}

		/// <summary>While the returned scope is open, Awake/OnEnable wait, as while Unity loads a
		/// scene or a prefab: all objects are made and wired first.</summary>
		public static IDisposable Building()
		{
			building++;
			return new Scope(() => { if (--building == 0) FlushDeferred(); });
		}

		/// <summary>Builds a prefab asset: its objects are not in the scene and get no messages.</summary>
		public static GameObject BuildAsset(Func<GameObject> build)
		{
			buildingAsset++;
			try { return build(); } finally { buildingAsset--; }
		}

		sealed class Scope : IDisposable
		{
			Action close;
			public Scope(Action close) { this.close = close; }
			public void Dispose() { if (close != null) { close(); close = null; } }
		}

		internal static void Register(GameObject go) { if (!go.isAsset) gameObjects.Add(go); }

		internal static void ComponentAdded(Component c)
		{
			if (c.gameObject.isAsset) return;
			if (building > 0) { deferred.Add(c); return; }
			if (c.gameObject.activeInHierarchy) Activate(c);
		}

		static void FlushDeferred()
		{
			Component[] list = deferred.ToArray();
			deferred.Clear();
			foreach (Component c in list) if (!c.destroyed && c.gameObject.activeInHierarchy) Activate(c);
		}

		static void Activate(Component c)
		{
			MethodInfo tick = c.GetType().GetMethod("EngineTick", BindingFlags.Instance | BindingFlags.NonPublic);
			if (tick.DeclaringType != typeof(Component) && !tickers.Contains(c)) tickers.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) { c.OnActiveChanged(true); return; }
			if (!mb.awoken)
			{
				mb.awoken = true;
				behaviours.Add(mb);
				CallMessage(mb, "Awake");
			}
			if (mb.enabled && !mb.enabledCalled && !mb.destroyed && mb.gameObject.activeInHierarchy) Enable(mb);
		}

		static void Enable(MonoBehaviour mb)
		{
			mb.enabledCalled = true;
			CallMessage(mb, "OnEnable");
			if (!mb.started && !mb.startQueued) { mb.startQueued = true; pendingStart.Add(mb); }
		}

		static void Disable(MonoBehaviour mb)
		{
			if (!mb.enabledCalled) return;
			mb.enabledCalled = false;
			CallMessage(mb, "OnDisable");
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (go.isAsset) return;
			var objects = new List<GameObject>();
			Subtree(go, objects);
			if (active && building > 0) { foreach (GameObject o in objects) deferred.AddRange(o.components); return; }
			foreach (GameObject o in objects)
				foreach (Component c in o.components.ToArray())
				{
					if (c.destroyed) continue;
					if (active) { if (o.activeInHierarchy) Activate(c); continue; }
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null) { c.OnActiveChanged(false); continue; }
					Disable(mb);
					StopCoroutines(mb, x => true);
				}
		}

		// The object and the descendants whose own active flag is set.
		static void Subtree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Subtree(child.gameObject, list);
		}

		internal static void EnabledChanged(Behaviour b, bool value)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.awoken || mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			if (!value) Disable(mb);
			else if (!mb.enabledCalled) Enable(mb);
		}

		static void RunStarts()
		{
			while (pendingStart.Count > 0)
			{
				MonoBehaviour[] list = pendingStart.ToArray();
				pendingStart.Clear();
				foreach (MonoBehaviour mb in list)
				{
					mb.startQueued = false;
					if (mb.started || mb.destroyed || !mb.isActiveAndEnabled) continue;
					mb.started = true;
					CallMessage(mb, "Start");
				}
			}
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) CallMessage(mb, message);
		}

		/// <summary>Sends a message to every live MonoBehaviour that has the method (as Unity's
		/// OnLevelWasLoaded or Photon's callbacks reach every script).</summary>
		public static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.gameObject.activeInHierarchy) CallMessage(mb, message, args);
		}

		// ---- messages ----

		internal static MethodInfo FindMessage(Type type, string name, int argCount)
		{
			string key = type.FullName + ":" + name + ":" + argCount;
			MethodInfo found;
			if (messageCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					int n = m.GetParameters().Length;
					if (argCount < 0 ? n <= 1 : n == argCount) { found = m; break; }
				}
				if (found != null) break;
			}
			messageCache[key] = found;
			return found;
		}

		internal static object CallMessage(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = FindMessage(mb.GetType(), name, args.Length);
			if (m == null && args.Length > 0) m = FindMessage(mb.GetType(), name, 0);
			if (m == null) return null;
			object result = Call(mb, m, m.GetParameters().Length == 0 ? null : args);
			IEnumerator routine = result as IEnumerator;
			if (routine != null && !mb.destroyed) StartCoroutine(mb, routine, name);
			return result;
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			if (m == null) throw new MissingMethodException(target.GetType().Name, "(method)");
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName = null)
		{
			if (routine == null) return null;
			if (owner.destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { Finish(c); return; }
			object y = c.routine.Current;
			c.resumeAt = Time.time;
			c.waitingOn = null;
			c.readyFrame = Time.frameCount + 1;
			if (y is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
			else if (y is WaitForEndOfFrame) { c.waitingOn = endOfFrame; c.readyFrame = inEndOfFrame ? Time.frameCount + 1 : Time.frameCount; }
			else if (y is Coroutine || y is CustomYieldInstruction || y is AsyncOperation) c.waitingOn = y;
			else if (y is IEnumerator) c.waitingOn = StartCoroutine(c.owner, (IEnumerator)y);
		}

		static void Finish(Coroutine c) { c.done = true; coroutines.Remove(c); }

		static void RunCoroutines(bool endFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { Finish(c); continue; }
				if ((c.waitingOn == endOfFrame) != endFrame || c.readyFrame > Time.frameCount || c.resumeAt > Time.time + 1e-4f) continue;
				if (c.waitingOn is Coroutine && !((Coroutine)c.waitingOn).done) continue;
				if (c.waitingOn is CustomYieldInstruction && ((CustomYieldInstruction)c.waitingOn).keepWaiting) continue;
				if (c.waitingOn is AsyncOperation && !((AsyncOperation)c.waitingOn).isDone) continue;
				Advance(c);
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner == (object)owner && match(c)) Finish(c);
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			timers.Add(new Timer { owner = owner, method = method, due = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string method)
		{
			timers.RemoveAll(t => t.owner == (object)owner && (method == null || t.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return timers.Any(t => t.owner == (object)owner && t.method == method);
		}

		static void RunTimers()
		{
			foreach (Timer t in timers.ToArray())
			{
				if (!timers.Contains(t) || t.due > Time.time + 1e-4f) continue;
				if (t.owner.destroyed) { timers.Remove(t); continue; }
				if (t.repeat > 0) t.due += t.repeat; else timers.Remove(t);
				MethodInfo m = FindMessage(t.owner.GetType(), t.method, 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
				else CallMessage(t.owner, t.method);
			}
		}

		// ---- Destroy ----

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void RunDestroys()
		{
			foreach (var d in destroys.ToArray())
			{
				if (d.Value > Time.time + 1e-4f) continue;
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy) ActiveChanged(go, false);
				var objects = new List<GameObject>();
				AllOf(go, objects);
				foreach (GameObject o in objects)
				{
					foreach (Component c in o.components.ToArray()) DestroyComponent(c, false);
					o.destroyed = true;
					gameObjects.Remove(o);
				}
				go.transform.Detach();
				return;
			}
			Component comp = obj as Component;
			if (comp != null && !(comp is Transform)) { DestroyComponent(comp, true); comp.gameObject.components.Remove(comp); return; }
			obj.destroyed = true;
		}

		static void AllOf(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.transform.children) AllOf(child.gameObject, list);
		}

		static void DestroyComponent(Component c, bool disable)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (disable) Disable(mb);
				if (mb.awoken) CallMessage(mb, "OnDestroy");
				StopCoroutines(mb, x => true);
				CancelInvokes(mb, null);
				behaviours.Remove(mb);
			}
			else if (disable) c.OnActiveChanged(false);
			tickers.Remove(c);
			c.destroyed = true;
		}
	}
}
