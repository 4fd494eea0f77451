// Stand-in for Unity's player loop: what the engine does around the scripts (frames, time, input,
// Invoke, coroutines, destroys, scene loads). Used by the tests and the example, never by src/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Timer { public MonoBehaviour owner; public string method; public double due; public float rate; public bool dead; }

		const double Eps = 1e-4;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Timer> timers = new List<Timer>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		internal static Vector3? click, hold;
		static int frame;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>The build's scene list: index 0 is "MainMenu", index 1 the play scene "Level".</summary>
		public static List<string> Scenes = new List<string> { "MainMenu", "Level" };
		/// <summary>Every scene loaded, in order; the URLs opened; the errors logged; whether the app quit.</summary>
		public static List<string> Loads = new List<string>(), URLs = new List<string>(), Errors = new List<string>();
		public static bool Quit;

		public static void Frame(float seconds = 1f / 60)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			foreach (MonoBehaviour b in Live())
				if (!b.started) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in Live())
				if (b.started) Call(b, "Update");
			foreach (Timer t in timers.ToArray())
			{
				if (t.dead || Time.now < t.due - Eps) continue;
				if (!t.owner || t.rate < 0) t.dead = true; else t.due += t.rate;
				if (t.owner) Call(t.owner, t.method);
			}
			timers.RemoveAll(t => t.dead);
			foreach (Coroutine r in routines.ToArray())
			{
				if (r.done) continue;
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) r.done = true;
				else if (r.frame < frame && (r.wait is Coroutine ? ((Coroutine)r.wait).done : Time.now >= r.until - Eps)) Step(r);
			}
			routines.RemoveAll(r => r.done);
			foreach (MonoBehaviour b in Live())
				if (b.started) { GUI.matrix = Matrix4x4.identity; Call(b, "OnGUI"); }
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
				if (Time.now >= d.Value - Eps) { destroys.Remove(d); Kill(d.Key); }
			if (Application.pending != null) Load(Application.pending);
			click = null;
			Input.keys.Clear();
			Input.touches.Clear();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Ceiling(seconds * 60 - Eps); i > 0; i--) Frame();
		}

		/// <summary>Input for the next frame: a click or held pointer on the IMGUI screen, a key, a touch.</summary>
		public static void Click(float x, float y) { click = new Vector3(x, y, 0); }
		public static void Hold(float x, float y) { hold = new Vector3(x, y, 0); }
		public static void Release() { hold = null; }
		public static void Press(KeyCode key) { Input.keys.Add(key); }
		public static void Touch(TouchPhase phase) { Input.touches.Add(new Touch { phase = phase }); }

		/// <summary>Registers what Resources.Load(path) gives; each Instantiate builds a new copy.</summary>
		public static void Prefab(string path, Func<GameObject> make) { prefabs[path] = make; }

		/// <summary>Loads a scene at once, before the host builds its objects.</summary>
		public static void Open(string scene)
		{
			Application.LoadLevel(scene);
			Load(scene);
		}

		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) Kill(g);
			objects.Clear(); behaviours.Clear(); timers.Clear(); routines.Clear(); destroys.Clear(); prefabs.Clear();
			PlayerPrefs.DeleteAll();
			Time.now = 0; Time.deltaTime = 0; Time.timeScale = 1; AudioListener.volume = 1;
			Screen.SetResolution(1280, 800, true);
			click = hold = null; Input.keys.Clear(); Input.touches.Clear();
			Scenes = new List<string> { "MainMenu", "Level" };
			Application.pending = null; Application.loadedLevel = 0; Application.loadedLevelName = "MainMenu";
			Loads.Clear(); URLs.Clear(); Errors.Clear(); Quit = false;
			HZIncentivizedAd.Clear();
			OpenIABPurchaseHandler.answerPaid = false; OpenIABEventManager.Clear();
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return behaviours.ToArray().Where(b => b && b.enabled && b.gameObject.activeInHierarchy);
		}

		static void Load(string scene)
		{
			Application.pending = null;
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && !g.kept) Kill(g);
			Application.loadedLevel = Scenes.IndexOf(scene);
			Application.loadedLevelName = scene;
			Loads.Add(scene);
		}

		internal static void Awaken(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabled && b) Call(b, "OnEnable");
		}

		// Runs a change to an object's active state or parent, then Unity's callbacks for every
		// object below it whose activeInHierarchy changed.
		internal static void Change(GameObject root, Action change)
		{
			List<GameObject> all = new List<GameObject>();
			Collect(root, all);
			bool[] before = all.Select(g => g.activeInHierarchy).ToArray();
			change();
			for (int i = 0; i < all.Count; i++)
			{
				if (all[i].activeInHierarchy == before[i]) continue;
				foreach (MonoBehaviour b in all[i].components.OfType<MonoBehaviour>().ToArray())
				{
					if (before[i]) { if (b.enabled && b.awoken) Call(b, "OnDisable"); StopCoroutines(b); }
					else Awaken(b);
				}
			}
		}

		static void Collect(GameObject g, List<GameObject> all)
		{
			all.Add(g);
			foreach (Transform t in g.transform.children.ToArray()) Collect(t.gameObject, all);
		}

		internal static void Kill(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if ((object)g == null)
			{
				Component c = (Component)o;
				// Destroying a Transform removes its whole object here; Unity refuses it and logs
				// an error.
				if (c is Transform) { Kill(c.gameObject); return; }
				MonoBehaviour b = c as MonoBehaviour;
				// Only OnDisable is sent here; Unity also sends OnDestroy to a destroyed script
				// that has awoken.
				if ((object)b != null && b.enabled && b.awoken && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				behaviours.Remove(b);
				return;
			}
			foreach (Transform t in g.transform.children.ToArray()) Kill(t.gameObject);
			foreach (Component c in g.components.ToArray()) if (!(c is Transform)) Kill(c);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			g.transform.destroyed = true;
			g.destroyed = true;
			objects.Remove(g);
		}

		internal static Coroutine Begin(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine r = new Coroutine { owner = owner, routine = routine };
			routines.Add(r);
			Step(r);
			return r;
		}

		static void Step(Coroutine r)
		{
			r.frame = frame;
			try
			{
				if (!r.routine.MoveNext()) { r.done = true; return; }
			}
			catch (Exception e) { r.done = true; Debug.LogError(e); return; }
			r.wait = r.routine.Current;
			r.until = r.wait is WaitForSeconds ? Time.now + ((WaitForSeconds)r.wait).seconds : 0;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine r in routines) if (ReferenceEquals(r.owner, owner)) r.done = true;
		}

		// Unity's messages reach private methods too, declared on the class or a base class.
		internal static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[key] = m;
		}

		// An exception in a script is logged, as Unity logs it, and the frame goes on.
		internal static object Call(MonoBehaviour b, string name, object value = null)
		{
			MethodInfo m = Method(b.GetType(), name);
			// A method that isn't found is skipped silently here, so an Invoke of a wrong name
			// does nothing when it falls due; Unity logs an error for it.
			if (m == null) return null;
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
		}
	}
}
