// The start: loads the game scene and plays it from commands typed one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Scene.Load();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0 || a[0].StartsWith("#")) continue;
			try { Run(a); }
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is System.Collections.Generic.KeyNotFoundException)
			{
				Console.WriteLine("? " + line + ": " + e.Message);
			}
		}
	}

	static float Float(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static void Frames(int n) { for (int i = 0; i < n; i++) World.Step(); }

	/// <summary>A screen point, or the centre of the object found by the path.</summary>
	static Vector3 Point(string[] a)
	{
		if (a.Length > 2) return new Vector3(Float(a[1]), Float(a[2]), 0);
		GameObject g = GameObject.Find(a[1]);
		if (g == null) throw new ArgumentException("no live object " + a[1]);
		return Camera.main.WorldToScreenPoint(g.transform.position);
	}

	static void Run(string[] a)
	{
		switch (a[0])
		{
			case "frames": Frames(int.Parse(a[1])); break;
			case "tap": Input.Press(Point(a)); Frames(1); Input.Release(); Frames(1); break;
			case "down": Input.Press(Point(a)); break;
			case "up": Input.Release(); break;
			case "key":
				var key = Input.ParseKey(a[1]);
				Input.SetKey(key, true);
				Frames(a.Length > 2 ? int.Parse(a[2]) : 1);
				Input.SetKey(key, false);
				Frames(1);
				break;
			case "axis": Input.SetAxis(a[1], Float(a[2])); break;
			case "platform": Application.platform = Enum.Parse<RuntimePlatform>(a[1]); break;
			case "spawn": Spawn(a); break;
			case "background": World.ApplicationPause(true); break;
			case "foreground": World.ApplicationPause(false); break;
			case "show": Show(a.Length > 1 ? a[1] : ""); break;
			default: throw new ArgumentException("unknown command");
		}
	}

	/// <summary>
	/// Puts a prefab into the scene as a scene would. A power stone mini takes its kind as a fifth
	/// word; the reset popup is handed the scene's Wave, as the main menu that opens it would.
	/// </summary>
	static void Spawn(string[] a)
	{
		var prefab = Scene.Prefabs[a[1]];
		GameObject g = a.Length >= 5
			? (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(Float(a[2]), Float(a[3]), Float(a[4])), Quaternion.identity)
			: (GameObject)UnityEngine.Object.Instantiate(prefab);
		var mini = g.GetComponent<PowerStoneMini>();
		if (mini != null && a.Length > 5) mini.Kind = int.Parse(a[5]);
		foreach (var reset in World.Objects.Select(o => o.GetComponent<WarningReset>()).Where(r => r != null && r.WaveScript == null))
			reset.WaveScript = GameObject.Find("Wave").GetComponent<Wave>();
		Console.WriteLine("spawned " + g.name);
	}

	static void Show(string under)
	{
		foreach (var g in World.Objects)
		{
			string path = Path(g);
			if (!path.StartsWith(under) && !path.StartsWith("/" + under)) continue;
			var m = g.renderer?.material;
			var audio = g.GetComponent<AudioSource>();
			Console.WriteLine($"{path} tag={g.tag} active={g.active} pos={g.transform.position} scale={g.transform.localScale} rot={g.transform.rotation.eulerAngles.z:0.#}"
				+ (m == null ? "" : $" tex={m.mainTexture?.name} offset={m.mainTextureOffset} alpha={m.color.a:0.###}")
				+ (audio == null ? "" : $" playing={audio.isPlaying} mute={audio.mute}"));
		}
	}

	static string Path(GameObject g) => g.transform.parent == null ? "/" + g.name : Path(g.transform.parent.gameObject) + "/" + g.name;
}
