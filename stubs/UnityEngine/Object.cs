// Stand-in for Unity's scene objects (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform) with Unity's lifecycle, run frame by frame by Host. Not the engine: no renderer.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public string name
		{
			get { Component c = this as Component; return (object)c != null ? c.gameObject.name : objectName; }
			set { Component c = this as Component; if ((object)c != null) c.gameObject.name = value; else objectName = value; }
		}

		static bool Gone(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Gone(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t)
		{
			if (obj) Host.destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject g = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			// A child object is marked silently here; Unity warns that only root objects can be
			// kept.
			if (g) g.kept = true;
		}

		// A prefab from Resources.Load is built anew by the factory the host registered for it.
		public static Object Instantiate(Object original)
		{
			GameObject prefab = original as GameObject;
			// Anything but a registered prefab gives a new empty object here; Unity copies the
			// original with its components and children, and a component original gives back a
			// component.
			GameObject copy = (object)prefab != null && prefab.factory != null ? prefab.factory() : new GameObject();
			copy.name = original.name + "(Clone)";
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectOfType(typeof(T)) as T; }
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in Host.objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		internal Func<GameObject> factory;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		internal static GameObject Asset(string name, Func<GameObject> factory)
		{
			GameObject g = new GameObject(name);
			Host.objects.Remove(g);
			g.factory = factory;
			return g;
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) { Host.Change(this, delegate { active = value; }); }

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) Host.behaviours.Add((MonoBehaviour)c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is MonoBehaviour && activeInHierarchy) Host.Awaken((MonoBehaviour)c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public static GameObject Find(string name)
		{
			// Whole names only here; Unity's Find also takes a path of names joined by slashes,
			// such as a parent's name, a slash and a child's name.
			return Host.objects.Find(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Host.objects.Find(g => g.tag == tag && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		// Calls the method on every component that has it; with none, Unity logs an error.
		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && Host.Method(c.GetType(), methodName) != null)
				{
					received = true;
					Host.Call((MonoBehaviour)c, methodName, value);
				}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				MonoBehaviour b = this as MonoBehaviour;
				if ((object)b != null && b.awoken && gameObject.activeInHierarchy)
					Host.Call(b, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.timers.Add(new Host.Timer { owner = this, method = methodName, due = Time.now + time, rate = repeatRate });
		}
		public void CancelInvoke(string methodName)
		{
			foreach (Host.Timer t in Host.timers)
				if (ReferenceEquals(t.owner, this) && t.method == methodName) t.dead = true;
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.Begin(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Host.Call(this, methodName)); }
		public void StopAllCoroutines() { Host.StopCoroutines(this); }

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal double until;
		internal int frame;
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// Separate fields here, so setting one never moves the other; in Unity, position and
		/// localPosition are tied through the parent.
		/// </summary>
		public Vector3 position, eulerAngles, localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Host.Change(gameObject, delegate
				{
					if ((object)parentTransform != null) parentTransform.children.Remove(this);
					parentTransform = value;
					if ((object)value != null) value.children.Add(this);
				});
			}
		}

		public Vector3 forward { get { return Rotate(new Vector3(0, 0, 1)); } }

		// Unity's rotation order: z, then x, then y.
		internal Vector3 Rotate(Vector3 v)
		{
			double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180, z = eulerAngles.z * Math.PI / 180;
			double a = v.x * Math.Cos(z) - v.y * Math.Sin(z), b = v.x * Math.Sin(z) + v.y * Math.Cos(z), c = v.z;
			double b2 = b * Math.Cos(x) - c * Math.Sin(x), c2 = b * Math.Sin(x) + c * Math.Cos(x);
			return new Vector3((float)(a * Math.Cos(y) + c2 * Math.Sin(y)), (float)b2, (float)(-a * Math.Sin(y) + c2 * Math.Cos(y)));
		}

		public void LookAt(Vector3 point)
		{
			Vector3 d = point - position;
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}
}
