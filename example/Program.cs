// The host's part: registers the scenes, loads 01_main, runs frames at 60 per second and reads
// typed commands from standard input (a file of commands can be piped in).
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;

public static class Program
{
	static string Here([CallerFilePath] string path = "") => Path.GetDirectoryName(path);

	public static void Main()
	{
		Host.Trace = Console.WriteLine;
		PlayerPrefs.FilePath = Path.Combine(Here(), "prefs.json");
		Scenes.Register();
		Host.LoadScene("01_main");
		var lines = new BlockingCollection<string>();
		new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
		while (!Host.quit && !lines.IsCompleted)
		{
			if (lines.TryTake(out string line, 1000 / 60)) Host.Guard(() => Command(line));
			else Host.Step();
		}
	}

	/// <summary>Runs one typed command, then frames until a scene it started has loaded and begun (a touch waits for the next frame).</summary>
	public static void Command(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		switch (w[0])
		{
			case "tap":
				Find(w[1]).SendMessage(w[2], w.Length > 3 ? Arg(w[3]) : null);
				break;
			case "touch":
				Input.SetTouch(int.Parse(w[1]), Enum.Parse<TouchPhase>(w[2], true), new Vector2(F(w[3]), F(w[4])));
				return; // given with the next frame, so several fingers can be down together
			case "key":
				Input.SetKeyUp(Enum.Parse<KeyCode>(w[1], true));
				break;
			case "hit":
				Host.Hit(Find(w[1]), w[2], w.Length > 3 ? F(w[3]) : 0);
				break;
			case "wait":
				Host.Run(F(w[1]));
				return;
			case "show":
				Show(Find(w[1]));
				return;
			case "quit":
				Application.Quit();
				return;
			default:
				throw new ArgumentException("unknown command: " + w[0]);
		}
		string scene = Host.scene;
		Host.Step();
		if (Host.scene != scene) Host.Step();
	}

	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static object Arg(string s) => int.TryParse(s, out int i) ? i : float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : s;

	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

	static void Show(GameObject g)
	{
		Console.WriteLine($"{g.name} active={g.active} tag={g.tag} position={g.transform.position}");
		foreach (MonoBehaviour m in g.GetComponents(typeof(MonoBehaviour)))
		{
			var fields = m.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
				.Where(f => f.FieldType.IsPrimitive || f.FieldType == typeof(string) || f.FieldType.IsEnum)
				.Select(f => $"{f.Name}={f.GetValue(m)}");
			string text = m is SpriteText t ? $" Text=\"{t.Text}\"" : m is UIProgressBar b ? $" Value={b.Value}" : "";
			Console.WriteLine($"  {m.GetType().Name}{text} {string.Join(" ", fields)}");
		}
	}
}
