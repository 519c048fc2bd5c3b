// Stand-in for the Unity engine: the scene and its frame loop, and the host-side API that the
// example and the tests use to load a world, step frames and send application messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class World
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static bool loading;
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static long frameCount;

		/// <summary>Every line given to Debug.Log since the world was loaded.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>Exceptions thrown by the game's messages and coroutines; the engine logs them and goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static IReadOnlyList<GameObject> Objects => scene;

		/// <summary>
		/// Drops the old world and builds a new one: every object and component first, then every
		/// Awake, as when the engine loads a scene.
		/// </summary>
		public static void Load(Action build)
		{
			foreach (var g in scene.ToArray()) Remove(g);
			doomed.Clear(); routines.Clear(); touching.Clear(); Log.Clear(); Errors.Clear();
			Resources.Clear(); Input.Reset();
			Time.now = 0; Time.timeScale = 1; Time.deltaTime = 0; frameCount = 0;
			Application.platform = RuntimePlatform.WindowsEditor;
			AndroidJavaClass.purchasesPaid = false;
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (var c in scene.ToArray().SelectMany(g => g.components.ToArray())) Awake(c);
		}

		/// <summary>Takes an object and its children out of the scene: a prefab, never updated or found.</summary>
		public static GameObject Prefab(GameObject root)
		{
			foreach (var g in Tree(root)) { scene.Remove(g); g.isAsset = true; }
			return root;
		}

		/// <summary>One frame of the given real time.</summary>
		public static void Step(float seconds = 1f / 30)
		{
			frameCount++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			Input.BeginFrame();
			// Only each object's own activeSelf is checked, so components under an inactive parent
			// still start and update here. Unity runs only objects that are active in the
			// hierarchy.
			var live = scene.Where(g => g.activeSelf).SelectMany(g => g.components).Where(c => c.awoken).ToArray();
			foreach (var c in live)
				if (!c.started && Running(c)) { c.started = true; Send(c, "Start"); }
			foreach (var c in live)
				if (c.started && Running(c)) { c.EngineUpdate(); Send(c, "Update"); }
			foreach (var co in routines.ToArray())
				if (routines.Contains(co) && frameCount >= co.frame && Time.now >= co.at) Advance(co);
			Move();
			Collide();
			EndOfFrame();
		}

		/// <summary>The app loses (true) or regains (false) focus.</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (var c in scene.Where(g => g.activeSelf).SelectMany(g => g.components).ToArray()) Send(c, "OnApplicationPause", paused);
		}

		static bool Running(Component c) => !c.removed && c.gameObject.activeSelf && !c.gameObject.destroyed;
		static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.ToArray().SelectMany(t => Tree(t.gameObject)));
		internal static IEnumerable<BoxCollider> Colliders() => scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => !b.removed);

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal static Type FindType(string name)
		{
			if (!types.TryGetValue(name, out var type))
				types[name] = type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
			return type;
		}

		internal static void Awake(Component c)
		{
			if (c.awoken || c.removed || !c.gameObject.activeSelf || c.gameObject.isAsset) return;
			c.awoken = true;
			c.EngineAwake();
			Send(c, "Awake");
		}

		/// <summary>Calls a message by name, found through the class and its bases, private ones too.</summary>
		internal static void Send(Component c, string message, params object[] args)
		{
			if (!(c is MonoBehaviour mb)) return;
			var key = (c.GetType(), message, args.Length);
			if (!methods.TryGetValue(key, out var m))
			{
				for (var t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null) return;
			try { if (m.Invoke(c, args) is IEnumerator e) StartCoroutine(mb, e); }
			catch (TargetInvocationException ex) { Report(ex.InnerException); }
		}

		static void Report(Exception e)
		{
			Errors.Add(e);
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			routines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) { routines.Remove(co); return; }
			co.frame = frameCount + 1;
			co.at = co.routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
		}

		internal static GameObject Find(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			foreach (var g in scene)
			{
				if (g.name != parts[0] || (path.StartsWith("/") && g.transform.parent != null)) continue;
				var found = Walk(g, parts, 1);
				if (found != null) return found;
			}
			return null;
		}

		static GameObject Walk(GameObject g, string[] parts, int i)
		{
			// Only the matched object's own activeSelf is checked, so an object under an inactive
			// parent can still be found. Unity's GameObject.Find returns only objects active in
			// the hierarchy.
			if (i == parts.Length) return g.activeSelf ? g : null;
			foreach (var child in g.transform.children)
			{
				var found = child.name == parts[i] ? Walk(child.gameObject, parts, i + 1) : null;
				if (found != null) return found;
			}
			return null;
		}

		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = Copy(original, null, map);
			root.name = original.name + "(Clone)";
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			object Remap(object v) => v != null && map.TryGetValue(v, out var m) ? m : v;
			foreach (var pair in map.ToArray())
				if (pair.Key is Component source) CopyState(source, (Component)pair.Value, Remap);
			if (!loading)
				foreach (var c in Tree(root).SelectMany(g => g.components.ToArray()).ToArray()) Awake(c);
			return root;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.CopyLocal(source.transform);
			if (parent != null) g.transform.SetParentLocal(parent);
			foreach (var c in source.components.Skip(1).Where(c => !c.removed))
				map[c] = g.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (var child in source.transform.children.ToArray()) Copy(child.gameObject, g.transform, map);
			return g;
		}

		/// <summary>The engine's state, then every public field, arrays element by element, pointed at the copy.</summary>
		static void CopyState(Component source, Component copy, Func<object, object> remap)
		{
			copy.CopyFrom(source, remap);
			if (!(source is MonoBehaviour)) return;
			// Only public fields are carried over, and a list keeps the source's reference.
			// Unity's Instantiate also copies private fields marked SerializeField and gives the
			// clone its own lists.
			foreach (var f in source.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object v = f.GetValue(source);
				if (v is Array a)
				{
					var items = (Array)a.Clone();
					for (int i = 0; i < items.Length; i++) items.SetValue(remap(a.GetValue(i)), i);
					v = items;
				}
				f.SetValue(copy, v is Array ? v : remap(v));
			}
		}

		internal static void Destroy(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj is GameObject { isAsset: true } || doomed.Contains(obj)) return;
			doomed.Add(obj);
		}

		/// <summary>
		/// Rigidbodies move once per frame by velocity times deltaTime, with no gravity and no
		/// push-apart on contact. Unity steps physics at a fixed timestep, applies gravity by
		/// default and separates overlapping bodies.
		/// </summary>
		static void Move()
		{
			foreach (var g in scene.Where(g => g.activeSelf).ToArray())
			{
				var body = g.rigidbody;
				if (body != null) g.transform.position += body.velocity * Time.deltaTime;
			}
		}

		/// <summary>New overlaps of boxes, one of them on a rigidbody, call OnCollisionEnter on both sides.</summary>
		static void Collide()
		{
			var boxes = Colliders().ToArray();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			foreach (var a in boxes.Where(b => b.rigidbody != null))
				foreach (var b in boxes)
				{
					if (a == b || a.gameObject == b.gameObject || now.Contains((b, a)) || !Overlap(a, b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
					foreach (var c in a.gameObject.components.ToArray()) Send(c, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
					foreach (var c in b.gameObject.components.ToArray()) Send(c, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			touching = now;
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			a.Bounds(out var amin, out var amax);
			b.Bounds(out var bmin, out var bmax);
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		static void EndOfFrame()
		{
			var list = doomed.ToArray();
			doomed.Clear();
			foreach (var o in list)
			{
				if (o is GameObject g)
				{
					g.transform.parent?.children.Remove(g.transform);
					foreach (var x in Tree(g).ToArray()) Remove(x);
				}
				else if (o is Component c)
				{
					c.removed = c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			routines.RemoveAll(co => co.owner.destroyed);
		}

		static void Remove(GameObject g)
		{
			g.destroyed = true;
			scene.Remove(g);
			foreach (var c in g.components) c.destroyed = true;
		}
	}
}
