// Stand-in for the Unity engine: objects, game objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		/// <summary>
		/// Only GameObjects can be cloned here, and passing a component throws an
		/// InvalidCastException. Unity instead clones the component's object and returns the new
		/// component.
		/// </summary>
		public static Object Instantiate(Object original) => World.Clone((GameObject)original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => World.Clone((GameObject)original, position, rotation);
		public static void Destroy(Object obj) => World.Destroy(obj);
		/// <summary>
		/// Does nothing here; in Unity, the object survives scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { }

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, isAsset;
		string tagName = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			World.scene.Add(this);
			Attach(new Transform());
		}

		public Transform transform => (Transform)components[0];
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws for a tag not defined
		/// in the project.
		/// </summary>
		public string tag { get => tagName; set => tagName = value; }
		public bool CompareTag(string t) => tagName == t;

		public bool active
		{
			get => activeSelf;
			set
			{
				activeSelf = value;
				if (value && !isAsset && !World.loading)
					foreach (var c in components.ToArray()) World.Awake(c);
			}
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.removed);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type && !c.removed);

		/// <summary>Host and game: adds a component of the named class, whichever assembly holds it.</summary>
		public Component AddComponent(string className) => AddComponent(World.FindType(className));
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		Component AddComponent(Type type)
		{
			var c = Attach((Component)Activator.CreateInstance(type, true));
			if (!World.loading && !isAsset) World.Awake(c);
			return c;
		}

		internal Component Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (var c in components.ToArray()) World.Send(c, methodName, value);
		}

		public static GameObject Find(string path) => World.Find(path);
		/// <summary>
		/// An undefined tag just gives an empty array here; Unity throws for it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => World.scene.Where(g => g.activeSelf && g.tagName == tag).ToArray();
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken, started, removed;

		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public Renderer renderer => owner.renderer;
		public Rigidbody rigidbody => owner.rigidbody;
		public override string name { get => owner.name; set => owner.name = value; }
		public string tag { get => owner.tag; set => owner.tag = value; }
		public bool CompareTag(string t) => owner.CompareTag(t);
		public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
		public Component GetComponent(Type type) => owner.GetComponent(type);
		public Component GetComponent(string type) => owner.GetComponent(type);

		/// <summary>Copies the engine's own state of a component when its object is instantiated.</summary>
		internal virtual void CopyFrom(Component source, Func<object, object> remap) { }
		internal virtual void EngineAwake() { }
		internal virtual void EngineUpdate() { }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => World.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal long frame;
		internal double at;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Transform : Component
	{
		Vector3 local;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Vector3 localPosition { get => local; set => local = value; }

		internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Vector3 position
		{
			get => parentTransform == null ? local : parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, local) + parentTransform.position;
			set
			{
				if (parentTransform == null) { local = value; return; }
				Vector3 p = parentTransform.rotation.Inverse() * (value - parentTransform.position), s = parentTransform.lossyScale;
				local = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : parentTransform.rotation.Inverse() * value;
		}

		/// <summary>Reparents and keeps the world position, rotation and scale, as the engine does.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				Vector3 ps = value == null ? new Vector3(1, 1, 1) : value.lossyScale;
				localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
				position = p;
				rotation = r;
			}
		}

		internal void CopyLocal(Transform source)
		{
			local = source.local;
			localRotation = source.localRotation;
			localScale = source.localScale;
		}

		internal void SetParentLocal(Transform p)
		{
			parentTransform = p;
			p.children.Add(this);
		}
	}
}
