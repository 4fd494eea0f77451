// Stand-in for Unity's static services (Time, Screen, Application, PlayerPrefs, Resources, Input,
// Debug, GUI) and value types, as the scripts call them. PlayerPrefs are kept in memory; GUI draws
// nothing and answers the host's clicks.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		static Screen() { SetResolution(1280, 800, true); }
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public enum RuntimePlatform { WindowsEditor, LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		internal static string pending;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "MainMenu";
		/// <summary>
		/// A fixed value here; Unity reports the platform the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		// The load takes place at the end of the frame.
		public static void LoadLevel(string name)
		{
			// An unknown name joins the scene list and then loads here; Unity logs an error and
			// loads nothing for a scene outside the build.
			if (!Host.Scenes.Contains(name)) Host.Scenes.Add(name);
			pending = name;
		}
		public static void LoadLevel(int index) { LoadLevel(Host.Scenes[index]); }
		public static void Quit() { Host.Quit = true; Debug.Log("Application.Quit"); }
		public static void OpenURL(string url) { Host.URLs.Add(url); Debug.Log("Application.OpenURL " + url); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue = 0)
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Resources
	{
		// What the host registered under the path, else a blank placeholder (a missing asset).
		public static Object Load(string path)
		{
			Func<GameObject> make;
			Host.prefabs.TryGetValue(path, out make);
			// Unity returns null where the path has no asset; this stub never does.
			return GameObject.Asset(path, make);
		}
		/// <summary>
		/// Empty body here; Unity's call unloads unused assets and returns an operation to wait on.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public TouchPhase phase; }

	public static class Input
	{
		internal static List<KeyCode> keys = new List<KeyCode>();
		internal static List<Touch> touches = new List<Touch>();
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Host.Errors.Add("" + message); Console.WriteLine("Error: " + message); }
	}

	/// <summary>
	/// Empty here, unlike Unity's Random, which has Range, value and more.
	/// </summary>
	public static class Random { }

	public static class Mathf
	{
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		/// <summary>
		/// All zeros here; Unity's identity has w equal to 1.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	// Only translation and scale: the scripts build GUI.matrix from those.
	public struct Matrix4x4
	{
		Vector3 move, scale;
		public static Matrix4x4 identity { get { return TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1)); } }
		/// <summary>
		/// The rotation argument is ignored here; Unity's TRS applies it.
		/// </summary>
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { move = pos, scale = s }; }
		internal Vector3 Unmap(Vector3 p) { return new Vector3((p.x - move.x) / scale.x, (p.y - move.y) / scale.y, 0); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains(Vector3 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public class GUIStyle { public int fontSize; }
	public class GUISkin : Object { public GUIStyle[] customStyles; }

	// Immediate mode: a button answers the host's click or held pointer, mapped back through matrix.
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (Host.click == null || !position.Contains(matrix.Unmap(Host.click.Value))) return false;
			Host.click = null;
			return true;
		}
		public static bool RepeatButton(Rect position, string text, GUIStyle style)
		{
			return Host.hold != null && position.Contains(matrix.Unmap(Host.hold.Value));
		}
		public static void Box(Rect position, string text, GUIStyle style) { }
	}
}
