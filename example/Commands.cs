// The host's command reader: a player's clicks, typing and waits, and what the screen shows.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Commands
{
	/// <summary>Runs one command line; returns false on "quit".</summary>
	public static bool Run(string line, TextWriter output)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
		try
		{
			switch (words[0])
			{
				case "quit": return false;
				case "wait": FrameLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
				case "show": Show(output); break;
				case "prefs":
					foreach (var kv in PlayerPrefs.Entries)
						if (words.Length == 1 || kv.Key == words[1]) output.WriteLine(kv.Key + " = " + kv.Value);
					break;
				case "click": Click(words.Skip(1).ToArray()); FrameLoop.Step(); break;
				case "type": TypeText(words[1], rest.Substring(words[1].Length).Trim()); FrameLoop.Step(); break;
				case "toggle": SetMember(Toggle(Member(words[1])), "value", true); FrameLoop.Step(); break;
				case "room": AddRoom(words.Skip(1).ToList()); break;
				case "walk": Walk(Point(words), true); break;
				case "look": Walk(Point(words), false); break;
				default: output.WriteLine("unknown command: " + words[0]); break;
			}
		}
		catch (Exception e) when (!(e is OutOfMemoryException))
		{
			output.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
		}
		return true;
	}

	// A toggle field, or the toggle on the object a field holds (a room row).
	static object Toggle(object member)
	{
		GameObject go = member as GameObject ?? (member is UIToggle ? null : (member as Component)?.gameObject);
		return go == null ? member : go.GetComponent<UIToggle>();
	}

	// "room NAME MAP MODE [PLAYERS]": another player's room in the lobby (4 places; MAP may have spaces).
	static void AddRoom(System.Collections.Generic.List<string> args)
	{
		int players = 1, n;
		if (int.TryParse(args[args.Count - 1], out n)) { players = n; args.RemoveAt(args.Count - 1); }
		string mode = args[args.Count - 1];
		var props = new ExitGames.Client.Photon.Hashtable();
		props["MapName"] = string.Join(" ", args.Skip(1).Take(args.Count - 2));
		props["GameMode"] = mode;
		props["RoundDuration"] = 270f;
		if (mode == "FFA") props["KillLimit"] = 50;
		PhotonStandIn.AddRoom(args[0], props, 4, players);
	}

	// A live component by its type name, or the one on the live object of that name (for one of
	// several alike, e.g. "TimedVideo0").
	static MonoBehaviour Live(string name)
	{
		MonoBehaviour[] all = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>();
		MonoBehaviour mb = all.FirstOrDefault(m => m.GetType().Name == name) ?? all.FirstOrDefault(m => m.gameObject.name == name);
		if (mb == null) throw new InvalidOperationException("no live " + name);
		return mb;
	}

	// A live component, or a static class of the game (its static fields).
	static object Owner(string name)
	{
		Type type = typeof(RoomController).Assembly.GetType(name);
		return type != null && type.IsAbstract && type.IsSealed ? type : (object)Live(name);
	}

	// "X Z" on the map, or where the named object stands.
	static Vector3 Point(string[] words)
	{
		if (words.Length == 2) return GameObject.Find(words[1]).transform.position;
		return new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), 0, float.Parse(words[2], CultureInfo.InvariantCulture));
	}

	// The move and look sticks: the player's body turns to the point (x, z) and, walking, goes
	// there at its walk speed.
	static void Walk(Vector3 to, bool walk)
	{
		Transform body = RoomController.Static.ourPlayer.transform;
		to.y = body.position.y;
		if ((to - body.position).magnitude > 0.01f) body.rotation = Quaternion.LookRotation(to - body.position);
		float step = body.GetComponent<FPSController>().walkSpeed * FrameLoop.FrameTime;
		while (walk && (to - body.position).magnitude > 0.01f)
		{
			body.position = Vector3.MoveTowards(body.position, to, step);
			FrameLoop.Step();
		}
		FrameLoop.Step();
	}

	// "Component.Method arg..." calls the public method, as an NGUI button's On Click does.
	static void Click(string[] words)
	{
		string[] parts = words[0].Split('.');
		MonoBehaviour target = Live(parts[0]);
		string[] args = words.Skip(1).ToArray();
		MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static)
			.FirstOrDefault(x => x.Name == parts[1] && x.GetParameters().Length == args.Length);
		if (m == null) throw new MissingMethodException(parts[0] + "." + parts[1] + " with " + args.Length + " arguments");
		object[] values = m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
		object result = m.Invoke(m.IsStatic ? null : target, values);
		if (result is IEnumerator) target.StartCoroutine((IEnumerator)result);
	}

	static object Convert(string text, Type type)
	{
		if (type.IsEnum) return Enum.Parse(type, text);
		return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	// "Component.field" or "Component.field[i]": the object a field of a live component holds.
	static object Member(string path)
	{
		string[] parts = path.Split('.');
		object value = Owner(parts[0]);
		foreach (string part in parts.Skip(1))
		{
			string name = part; int index = -1;
			if (name.EndsWith("]")) { index = int.Parse(name.Substring(name.IndexOf('[') + 1).TrimEnd(']')); name = name.Substring(0, name.IndexOf('[')); }
			value = Get(value, name);
			if (index >= 0) value = ((IList)value)[index];
		}
		return value;
	}

	const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	static object Get(object target, string name)
	{
		Type type = target as Type ?? target.GetType();
		object self = target is Type ? null : target;
		FieldInfo f = type.GetField(name, Any);
		if (f != null) return f.GetValue(self);
		PropertyInfo p = type.GetProperty(name, Any);
		if (p != null) return p.GetValue(self);
		throw new MissingMemberException(type.Name, name);
	}

	// Text typed into a field of another type is converted to it.
	static void SetMember(object target, string name, object value)
	{
		Type type = target as Type ?? target.GetType();
		object self = target is Type ? null : target;
		PropertyInfo p = type.GetProperty(name, Any);
		FieldInfo f = p == null ? type.GetField(name, Any) : null;
		if (p == null && f == null) throw new MissingMemberException(type.Name, name);
		Type memberType = p != null ? p.PropertyType : f.FieldType;
		if (value is string && memberType != typeof(string)) value = Convert((string)value, memberType);
		if (p != null) p.SetValue(self, value); else f.SetValue(self, value);
	}

	// Types into a label or input field ("Component.field text").
	static void TypeText(string path, string text)
	{
		int dot = path.LastIndexOf('.');
		object owner = Member(path.Substring(0, dot));
		string name = path.Substring(dot + 1);
		object field = Get(owner, name);
		if (field == null || field.GetType().IsPrimitive || field is string) SetMember(owner, name, text);
		else SetMember(field, field.GetType().GetProperty("value") != null ? "value" : "text", text);
	}

	/// <summary>Prints the screen: the active objects as a tree, with the text of active labels.</summary>
	public static void Show(TextWriter output)
	{
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.transform.parent == null))
			Show(go.transform, "", output);
	}

	static void Show(Transform t, string indent, TextWriter output)
	{
		if (!t.gameObject.activeInHierarchy) return;
		string text = null, state = "";
		foreach (Component c in t.GetComponents<Component>())
		{
			PropertyInfo p = c.GetType().GetProperty("text", typeof(string));
			if (p != null && (!(c is Behaviour) || ((Behaviour)c).enabled)) text = (string)p.GetValue(c);
			if (c is UIButton && !((UIButton)c).isEnabled) state += " (disabled)";
			if (c is UIToggle && ((UIToggle)c).value) state += " [x]";
			if (c is UISprite && ((UISprite)c).spriteName != "") state += " [sprite " + ((UISprite)c).spriteName + "]";
		}
		if (t.CompareTag("Player")) state += " [height " + t.position.y.ToString("0.00", CultureInfo.InvariantCulture) + "]";
		output.WriteLine(indent + t.gameObject.name + state + (text == null ? "" : ": \"" + text + "\""));
		foreach (Transform child in t) Show(child, indent + "  ", output);
	}
}
