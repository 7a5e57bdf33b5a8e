using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part: builds the scene, then reads commands from standard input, one a line
/// ('#' starts a comment), and runs frames at real time. Coordinates are world units.
/// </summary>
public static class Program
{
	static readonly Stopwatch clock = Stopwatch.StartNew();
	/// <summary>Frames take 0.02 s of real time; tests turn it off.</summary>
	public static bool 实时 = true;

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Engine.Frame();
			if (!实时) continue;
			// Sleeps off what is left of the frame budget. With FrameTime 0.02 and a 7 ms frame,
			// wait is 20 − 7 = 13 ms; a frame longer than the budget gets no sleep and no
			// catch-up.
			var wait = Engine.FrameTime * 1000 - clock.Elapsed.TotalMilliseconds;
			if (wait > 0) Thread.Sleep(TimeSpan.FromMilliseconds(wait));
			// The clock keeps running between commands, so time spent waiting on input counts
			// against the next frame. That frame then runs without a pause.
			clock.Restart();
		}
	}

	static Vector3 Screen(string x, string y) =>
		GameObject.Find("Main Camera").GetComponent<Camera>().WorldToScreenPoint(new Vector3(float.Parse(x), float.Parse(y), 0));

	static T Script<T>(string name) => GameObject.Find(name).GetComponent<T>();

	/// <summary>Arguments: an optional screen size W H (the engine's 720 1280 when left out).</summary>
	public static void Main(string[] args)
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Engine.Reset();
		// Only exactly two arguments are read as a size; any other count keeps the engine's
		// default.
		Open(args.Length == 2 ? int.Parse(args[0]) : UnityEngine.Screen.width, args.Length == 2 ? int.Parse(args[1]) : UnityEngine.Screen.height);
		Console.WriteLine("Scene built. Commands: frames, key, click, hold, touch, spawn, text, login, page, test-mode, hand, restart, bounds, tutorial, net, show, objects, prefs.");
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>The game opens on a screen of W×H: the scene is built and runs its first frame.</summary>
	static void Open(int w, int h)
	{
		UnityEngine.Screen.SetResolution(w, h, true, 60);
		// A resolution change applies on a frame, so one runs before the scene is built against
		// the new size.
		Engine.Frame();
		Scene.Build();
		Frames(1);
	}

	/// <summary>Runs one command line.</summary>
	public static void Run(string line)
	{
		// Everything after the first '#' is dropped and runs of spaces collapse, so a blank or
		// comment-only line does nothing.
		var a = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		// Only these four exception types are reported and skipped; any other one ends the
		// program.
		try { Run(a); }
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException || e is ArgumentException)
		{
			Console.WriteLine("? " + line.Trim() + " (" + e.Message + ")");
		}
	}

	static void Run(string[] a)
	{
		// The count is always the last word: "key Space 5" gives 5 and "hold 0 0 10" gives 10.
		int last() => int.Parse(a[a.Length - 1]);
		switch (a[0])
		{
			case "frames": Frames(last()); break;
			case "key":
				// Keys are joined by '+' and matched to KeyCode names ignoring case. After the
				// hold, one frame with nothing pressed lets scripts see the release.
				Input.SetKeys(a[1].Split('+').Select(k => Enum.Parse<KeyCode>(k, true)).ToArray());
				Frames(last());
				Input.SetKeys();
				Frames(1);
				break;
			case "click":
			case "hold":
				var at = Screen(a[1], a[2]);
				Input.SetMouse(at, true);
				Frames(a[0] == "click" ? 1 : last());
				Input.SetMouse(at, false);
				Frames(1);
				break;
			case "touch":
				// More than four words means two fingers. "touch x y n" is one touch and "touch x1
				// y1 x2 y2 n" is two.
				Input.SetTouches(a.Length > 4 ? new Vector2[] { Screen(a[1], a[2]), Screen(a[3], a[4]) } : new Vector2[] { Screen(a[1], a[2]) });
				Frames(last());
				Input.SetTouches();
				Frames(1);
				break;
			case "spawn":
				var prefab = Scene.预制体(a[1]);
				if (prefab == null || a[1] == "复活倒计时") Console.WriteLine("no prefab " + a[1] + (prefab == null ? "" : ": its end revives the plane, which only a paid revive may"));
				else UnityEngine.Object.Instantiate(prefab, new Vector3(float.Parse(a[2]), float.Parse(a[3]), 0), Quaternion.identity);
				break;
			case "text": Script<Text>(a[1]).text = string.Join(" ", a.Skip(2)); break;
			case "login": Script<连接数据库>("连接数据库").登录后(a[1], a[2], a[3], a[4]); break;
			case "page":
				Script<全国排行榜>("排行榜(Clone)").翻页(a[1]);
				Frames(1);
				break;
			case "test-mode": Script<PlaneMove>("飞机").设置测试(); break;
			case "hand":
				// A missing key reads as 0, so the first toggle stores 1.
				PlayerPrefs.SetInt("左手操作", 1 - PlayerPrefs.GetInt("左手操作"));
				Script<PlaneMove>("飞机").操作模式切换();
				break;
			case "restart":
				// Screen size and reachability are saved here and put back after the reset.
				var (宽, 高, 网络) = (UnityEngine.Screen.width, UnityEngine.Screen.height, Application.internetReachability);
				Engine.Reset(true);
				Application.internetReachability = 网络;
				Open(宽, 高);
				break;
			case "bounds":
				Script<边界>("边界上").边界上(float.Parse(a[1]));
				Script<边界>("边界下").边界下(float.Parse(a[1]));
				break;
			case "tutorial": Script<僚机按钮>("僚机按钮").游戏测试(); break;
			case "net":
				Application.internetReachability = a[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
				break;
			case "show": Show(GameObject.Find(string.Join(" ", a.Skip(1)))); break;
			case "objects":
				foreach (var g in Engine.Live().GroupBy(g => g.name).OrderBy(g => g.Key, StringComparer.Ordinal))
					Console.WriteLine(g.Count() > 1 ? $"{g.Key} ×{g.Count()}" : g.Key);
				Console.WriteLine("Time.timeScale = " + Time.timeScale);
				break;
			case "prefs":
				foreach (var p in PlayerPrefs.All()) Console.WriteLine(p.Key + " = " + p.Value);
				break;
			default: Console.WriteLine("? " + string.Join(" ", a)); break;
		}
	}

	/// <summary>Position, rotation, scale and the public state of the object's components.</summary>
	static void Show(GameObject g)
	{
		if (g == null) { Console.WriteLine("not found"); return; }
		var t = g.transform;
		Console.WriteLine($"{g.name}: position {t.position} rotation {t.eulerAngles} scale {t.localScale} layer {g.layer} tag {g.tag}");
		foreach (var c in g.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			// Properties that are indexers, are declared on Component or Object, or have a
			// reference type other than string are left out.
			var members = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => (f.Name, f.GetValue(c)))
				.Concat(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
					.Where(p => p.GetIndexParameters().Length == 0 && p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object)
						&& (p.PropertyType.IsValueType || p.PropertyType == typeof(string)))
					.Select(p => (p.Name, p.GetValue(c))));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", members.Select(m => m.Name + "=" + Value(m.Item2))));
		}
	}

	/// <summary>
	/// Unity's == treats a destroyed object as null, so it prints "null" rather than a stale name.
	/// </summary>
	static string Value(object v) => v switch
	{
		null => "null",
		UnityEngine.Object o => o == null ? "null" : o.name,
		Array arr => "[" + arr.Length + "]",
		string s => "\"" + s.Replace("\n", "\\n") + "\"",
		_ => v.ToString(),
	};
}
