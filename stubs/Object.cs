// Stand-in for the Unity engine, not Unity itself: its object model (Object, GameObject,
// Component, Behaviour, MonoBehaviour, coroutines), written from Unity's documented behaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		int id = ++lastId;
		internal bool destroyed, keepOnLoad;

		public virtual string name { get; set; }

		public int GetInstanceID() => id;

		internal void Renew()
		{
			id = ++lastId;
			destroyed = false;
		}

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		static GameObject Owner(Object o) => o as GameObject ?? (o as Component).gameObject;

		public static void Destroy(Object obj) => Frames.doomed.Add(obj);

		public static void DontDestroyOnLoad(Object target) => target.keepOnLoad = true;

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = Owner(original);
			var map = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(map);
			foreach (Object o in map.Values)
			{
				for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.GetValue(o) is Object v && map.TryGetValue(v, out Object mapped))
						{
							f.SetValue(o, mapped);
						}
					}
				}
			}
			copy.name = source.name + "(Clone)";
			copy.asset = false;
			copy.transform.parent = null;
			copy.Awaken();
			return (T)map[original];
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate(original);
			Transform t = Owner(copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool asset;
		bool active = true;
		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject(string name = "New Game Object", params Type[] components)
		{
			this.name = name;
			Frames.scene.Add(this);
			transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			Attach(transform);
			foreach (Type type in components.Where(t => t != typeof(RectTransform)))
			{
				AddComponent(type);
			}
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool InScene => !destroyed && !transform.root.gameObject.asset;

		public void SetActive(bool value)
		{
			active = value;
			Awaken();
		}

		public bool CompareTag(string tag) => this.tag == tag;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy)
			{
				return null;
			}
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (InScene && activeInHierarchy)
			{
				c.Awaken();
			}
			return c;
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				Frames.Send(c, methodName, value);
			}
		}

		public static GameObject Find(string name) => Frames.Live().FirstOrDefault(g => g.name == name);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Frames.Live().Where(g => g.tag == tag).ToArray();

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		internal void Awaken()
		{
			if (!InScene || !activeInHierarchy)
			{
				return;
			}
			foreach (Component c in components.ToArray())
			{
				c.Awaken();
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Awaken();
			}
		}

		internal GameObject Copy(Dictionary<Object, Object> map)
		{
			var copy = (GameObject)MemberwiseClone();
			copy.Renew();
			copy.components = new List<Component>();
			Frames.scene.Add(copy);
			map[this] = copy;
			foreach (Component c in components)
			{
				Component k = c.Clone();
				copy.Attach(k);
				map[c] = k;
			}
			copy.transform = (Transform)map[transform];
			copy.transform.children = transform.children.Select(child => child.gameObject.Copy(map).transform).ToList();
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		internal List<Coroutine> routines = new List<Coroutine>();

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public bool CompareTag(string tag) => gameObject.CompareTag(tag);

		internal Component Clone()
		{
			var k = (Component)MemberwiseClone();
			k.Renew();
			k.awoken = k.started = false;
			k.routines = new List<Coroutine>();
			return k;
		}

		internal void Awaken()
		{
			if (!awoken)
			{
				awoken = true;
				Frames.Send(this, "Awake");
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine(routine);
			if (c.Step())
			{
				routines.Add(c);
			}
			return c;
		}
	}

	public sealed class Coroutine
	{
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();

		internal Coroutine(IEnumerator routine) => stack.Push(routine);

		// Runs to the next yield that waits; a yielded IEnumerator (WaitForSeconds, WWW) runs nested.
		internal bool Step()
		{
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext())
				{
					stack.Pop();
				}
				else if (top.Current is IEnumerator inner)
				{
					stack.Push(inner);
				}
				else
				{
					return true;
				}
			}
			return false;
		}
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public void Reset() { }
	}

	public sealed class WaitForSeconds : CustomYieldInstruction
	{
		readonly double end;

		public WaitForSeconds(float seconds) => end = Frames.clock + seconds;

		public override bool keepWaiting => Frames.clock < end;
	}
}
