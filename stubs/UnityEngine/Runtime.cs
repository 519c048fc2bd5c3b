// Stand-in for the Unity engine: input, time, physics queries, resources, the log, the platform
// and the Java billing plugin.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape, UpArrow, DownArrow, LeftArrow, RightArrow, W, S, Z, X, Alpha1, Alpha2, Alpha3, Alpha4,
		JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
		JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9
	}

	public enum TouchPhase { Began, Stationary }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// The host holds one pointer, keys and axes; each frame reads them. On Android the pointer is
	/// touch 0 and also drives mouse button 0; in the editor it is the mouse.
	/// </summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), frameKeys = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static bool pointerHeld, mouseHeld, mouseDown, mouseUp;
		static Vector3 pointer, mouse;
		static Touch[] touchList = new Touch[0];

		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static Vector3 mousePosition => mouse;
		public static int touchCount => touchList.Length;
		public static Touch[] touches => touchList;
		public static bool GetKey(KeyCode key) => frameKeys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyDown(string name) => GetKeyDown(ParseKey(name));
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;

		/// <summary>Host: a key name as the game or a player types it ("escape", "W", "JoystickButton7").</summary>
		public static KeyCode ParseKey(string name) =>
			Enum.Parse<KeyCode>(Enum.GetNames<KeyCode>().FirstOrDefault(n => n.Equals(name, StringComparison.OrdinalIgnoreCase)) ?? throw new ArgumentException("no key named " + name));

		/// <summary>Host: presses the pointer at a screen point, held until Release.</summary>
		public static void Press(Vector3 screen) { pointerHeld = true; pointer = screen; }
		public static void Release() => pointerHeld = false;
		public static void SetKey(KeyCode key, bool isHeld) { if (isHeld) held.Add(key); else held.Remove(key); }
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		internal static void BeginFrame()
		{
			mouse = pointer;
			mouseDown = pointerHeld && !mouseHeld;
			mouseUp = !pointerHeld && mouseHeld;
			mouseHeld = pointerHeld;
			bool touchScreen = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
			touchList = touchScreen && pointerHeld ? new[] { new Touch { position = pointer, phase = mouseDown ? TouchPhase.Began : TouchPhase.Stationary } } : new Touch[0];
			down.Clear(); up.Clear();
			down.UnionWith(held.Except(frameKeys));
			up.UnionWith(frameKeys.Except(held));
			frameKeys.Clear();
			frameKeys.UnionWith(held);
		}

		internal static void Reset()
		{
			held.Clear(); frameKeys.Clear(); down.Clear(); up.Clear(); axes.Clear();
			pointerHeld = mouseHeld = mouseDown = mouseUp = false;
			touchList = new Touch[0];
		}
	}

	public static class Time
	{
		internal static double now;
		public static float timeScale { get; set; } = 1;
		public static float deltaTime { get; internal set; }
		/// <summary>The frame's real time, for tweens that ignore the time scale.</summary>
		public static float unscaledDeltaTime { get; internal set; }
		public static float time => (float)now;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) => Raycast(ray.origin, ray.direction, out hit, distance);

		/// <summary>The nearest box in front of the origin; a box that holds the origin is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = default;
			float length = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			Vector3 d = direction * (1 / length);
			float best = distance;
			foreach (var box in World.Colliders())
			{
				box.Bounds(out var min, out var max);
				if (Enter(origin, d, min, max, out float t) && t <= best)
				{
					best = t;
					hit = new RaycastHit { collider = box, point = origin + d * t };
				}
			}
			return hit.collider != null;
		}

		static bool Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float enter)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (MathF.Abs(ds[i]) < 1e-9f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) { enter = 0; return false; }
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			enter = near;
			return near <= far && near >= 0;
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>What the host registered under the path, else one blank texture named by the path.</summary>
		public static Object Load(string path)
		{
			if (!assets.TryGetValue(path, out var asset)) assets[path] = asset = new Texture2D(path);
			return asset;
		}

		/// <summary>Host: makes a prefab or asset loadable by path.</summary>
		public static void Register(string path, Object asset) => assets[path] = asset;
		internal static void Clear() => assets.Clear();
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			World.Log.Add(message?.ToString());
			Console.WriteLine(message);
		}
	}

	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>Set by the host.</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
		/// <summary>Created when it does not exist, as the engine does.</summary>
		public static string persistentDataPath =>
			Directory.CreateDirectory(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Directory.GetCurrentDirectory()).FullName;
	}

	/// <summary>
	/// Stand-in for the Java billing plugin com.unity3d.IABINAndroid. A purchase is never paid: the
	/// plugin answers onError to the object named IABINManager. Only a test may switch it to paid.
	/// </summary>
	public class AndroidJavaClass
	{
		readonly string className;
		internal static bool purchasesPaid;

		public AndroidJavaClass(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args)
		{
			if (className != "com.unity3d.IABINAndroid" || methodName != "Purchase") return;
			GameObject receiver = GameObject.Find("IABINManager");
			if (receiver)
				receiver.SendMessage(purchasesPaid ? "onPurchase" : "onError", purchasesPaid ? args[0] : "not paid: " + args[0]);
		}
	}
}
