// Stand-in for the game's PHP backend: a small HTTP server on 127.0.0.1 that does the work of
// each action ObnozoDataBase posts (AddMoney, GetPlayerScore, GetScores, CheckGift, GiftReset,
// CheckCheat, CheatKabul, AddScore) and answers in the format the game parses. Players are kept
// in memory and, when a data file is given, in that JSON file, where the backend's owner sets
// gift counts and cheat flags, also while it runs.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public class PlayerRow
{
	public string username { get; set; } = "";
	public string playerName { get; set; } = "";
	public int score { get; set; }
	public string inventory { get; set; } = "0";
	public int playerLevel { get; set; }
	public int gold { get; set; }
	public string gunLevel { get; set; } = "0";
	public int killCount { get; set; }
	public int country { get; set; }
	public int armor { get; set; }
	public int rank { get; set; }
	public int death { get; set; }
	public int doubleKill { get; set; }
	public int triple { get; set; }
	public int quadro { get; set; }
	public int penta { get; set; }
	public int head { get; set; }
	public int win { get; set; }
	public int lose { get; set; }
	public int draw { get; set; }
	public int gift { get; set; }
	public int cheat { get; set; }
}

public class WebDbServer : IDisposable
{
	public const string DefaultUser = "SERVICE_USERNAME_PLACEHOLDER";
	public const string DefaultPassword = "SERVICE_PASSWORD_PLACEHOLDER";
	const int LeaderboardSize = 10;

	readonly HttpListener listener = new HttpListener();
	readonly Dictionary<string, PlayerRow> players = new Dictionary<string, PlayerRow>();
	readonly string dataFile, user, password;
	string dataText;
	readonly object gate = new object();

	public string Url { get; private set; }

	public WebDbServer(int port, string dataFile = null, string user = DefaultUser, string password = DefaultPassword)
	{
		this.dataFile = dataFile;
		this.user = user;
		this.password = password;
		Load();
		Url = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add(Url);
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	/// <summary>Reads the data file when it differs from what was last read or written: the owner may
	/// edit it (a gift, a cheat flag) while the server runs.</summary>
	void Load()
	{
		if (dataFile == null || !File.Exists(dataFile)) return;
		string text = File.ReadAllText(dataFile);
		if (text == dataText) return;
		dataText = text;
		players.Clear();
		foreach (PlayerRow row in JsonSerializer.Deserialize<List<PlayerRow>>(dataText))
			players[row.username] = row;
	}

	public PlayerRow Player(string username) { lock (gate) { PlayerRow row; return players.TryGetValue(username, out row) ? row : null; } }

	void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (HttpListenerException) { return; }
			catch (ObjectDisposedException) { return; }
			string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
			string answer;
			lock (gate) { Load(); answer = Answer(HttpUtility.ParseQueryString(body)); }
			byte[] bytes = Encoding.UTF8.GetBytes(answer);
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	/// <summary>One action's answer; a wrong credential pair or an unknown action gets nothing.</summary>
	public string Answer(NameValueCollection form)
	{
		if (form["usernameUnity"] != user || form["passwordUnity"] != password) return "";
		string name = form["username"] ?? "";
		PlayerRow row;
		players.TryGetValue(name, out row);
		switch (form["action"])
		{
			case "AddMoney":
				if (row == null) players[name] = row = new PlayerRow { username = name };
				row.score = Int(form, "score", row.score);
				row.inventory = form["inventory"] ?? row.inventory;
				row.playerLevel = Int(form, "playerLevel", row.playerLevel);
				row.gold = Int(form, "gold", row.gold);
				row.gunLevel = form["gunLevel"] ?? row.gunLevel;
				row.playerName = form["playerName"] ?? row.playerName;
				row.killCount = Int(form, "killCount", row.killCount);
				row.country = Int(form, "country", row.country);
				row.armor = Int(form, "armor", row.armor);
				row.rank = Int(form, "rank", row.rank);
				row.death = Int(form, "death", row.death);
				row.doubleKill = Int(form, "doubleKill", row.doubleKill);
				row.triple = Int(form, "triple", row.triple);
				row.quadro = Int(form, "quadro", row.quadro);
				row.penta = Int(form, "penta", row.penta);
				row.head = Int(form, "head", row.head);
				row.win = Int(form, "win", row.win);
				row.lose = Int(form, "lose", row.lose);
				row.draw = Int(form, "draw", row.draw);
				Save();
				return "1";
			case "GetPlayerScore":
				// An unknown player reads as level 0: nothing saved yet.
				PlayerRow r = row ?? new PlayerRow();
				return string.Join(",", r.score, r.inventory, r.playerLevel, r.gold, r.gunLevel, r.killCount, r.armor, r.rank,
					r.death, r.doubleKill, r.triple, r.quadro, r.penta, r.head, r.win, r.lose, r.draw);
			case "GetScores":
				return string.Concat(players.Values.OrderByDescending(p => p.score).Take(LeaderboardSize)
					.Select(p => p.playerName + "," + p.score + "," + p.country + ","));
			case "CheckGift":
				return (row == null ? 0 : row.gift).ToString();
			case "GiftReset":
				if (row == null) return "0";
				row.gift = Int(form, "gift", 0);
				Save();
				return "1";
			case "CheckCheat":
				return (row == null ? 0 : row.cheat).ToString();
			case "CheatKabul":
				if (row == null) return "0";
				row.cheat = Int(form, "cheat", 0);
				Save();
				return "1";
			case "AddScore":
				if (row == null) players[name] = row = new PlayerRow { username = name };
				row.score = Int(form, "score", row.score);
				Save();
				return "1";
		}
		return "";
	}

	static int Int(NameValueCollection form, string key, int otherwise)
	{
		int value;
		return int.TryParse(form[key], out value) ? value : otherwise;
	}

	void Save()
	{
		if (dataFile == null) return;
		File.WriteAllText(dataFile, dataText = JsonSerializer.Serialize(players.Values.ToList(), new JsonSerializerOptions { WriteIndented = true }));
	}

	public void Dispose() { listener.Close(); }

	public static int Main(string[] args)
	{
		int port = 8080;
		string data = null, user = DefaultUser, password = DefaultPassword;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--port") port = int.Parse(args[i + 1]);
			else if (args[i] == "--data") data = args[i + 1];
			else if (args[i] == "--user") user = args[i + 1];
			else if (args[i] == "--password") password = args[i + 1];
		}
		using (WebDbServer server = new WebDbServer(port, data, user, password))
		{
			Console.WriteLine("WebDb listening on " + server.Url + (data == null ? "" : " (data: " + data + ")"));
			Thread.Sleep(Timeout.Infinite);
		}
		return 0;
	}
}
