// Stand-in for the Unity engine: the value types, assets and static services that the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1); } }
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c) { return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public enum KeyCode { Escape, F1 }

	public class Sprite : Object { }

	public class TextAsset : Object {
		public string text;
	}

	/// <summary>
	/// Play and Stop only flip isPlaying and make no sound; unlike Unity, isPlaying stays true
	/// until Stop instead of clearing when the clip ends.
	/// </summary>
	public class AudioSource : Component {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	/// <summary>Plays a clip by name; where the scene gives the clip an end event, that event is called.</summary>
	public class Animator : Component {
		public readonly Dictionary<string, Action> clipEnds = new Dictionary<string, Action> ();

		public void Play (string clip) {
			if (clipEnds.TryGetValue (clip, out Action end))
				end ();
		}
	}

	public class Camera {
		public static Camera main { get; } = new Camera ();

		/// <summary>The screen maps to the world one to one.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}

	public static class Time {
		/// <summary>
		/// Fixed at one sixtieth of a second, so every frame counts the same; in Unity it is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60; } }
		public static float time { get; internal set; }
		internal static int frameCount;
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	/// <summary>A key the start presses is down in the next frame; the finger is wherever the start puts it.</summary>
	public static class Input {
		static HashSet<KeyCode> pressed = new HashSet<KeyCode> (), down = new HashSet<KeyCode> ();
		/// <summary>
		/// Settable here so the start can place the finger; in Unity this property is read-only.
		/// </summary>
		public static Vector3 mousePosition { get; set; }

		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }

		public static void PressKey (KeyCode key) { pressed.Add (key); }

		internal static void NextFrame () {
			down = pressed;
			pressed = new HashSet<KeyCode> ();
		}
	}

	public static class Application {
		public static void LoadLevel (int index) { Engine.pendingLevel = index; }

		public static void Quit () {
			Engine.quit = true;
			Console.WriteLine ("Application.Quit");
		}

		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
	}

	/// <summary>Kept in a JSON file, so what is stored outlives the run; PLAYERPREFS names the file.</summary>
	public static class PlayerPrefs {
		public static string path = Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "playerprefs.json";

		static Dictionary<string, string> Read () {
			return File.Exists (path) ? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (path)) : new Dictionary<string, string> ();
		}

		/// <summary>
		/// Each set reads and rewrites the whole file at once, so the value is on disk before the
		/// next line runs; Unity keeps changes in memory until Save or quit.
		/// </summary>
		static void Write (string key, string value) {
			Dictionary<string, string> prefs = Read ();
			prefs [key] = value;
			File.WriteAllText (path, JsonSerializer.Serialize (prefs));
		}

		public static string GetString (string key, string defaultValue) {
			return Read ().TryGetValue (key, out string value) ? value : defaultValue;
		}

		public static int GetInt (string key, int defaultValue) {
			return int.TryParse (GetString (key, null), out int value) ? value : defaultValue;
		}

		public static void SetString (string key, string value) { Write (key, value); }

		public static void SetInt (string key, int value) { Write (key, value.ToString ()); }
	}

	/// <summary>Prefabs as the start registered them; files under Resources beside the program (.xml a TextAsset, .png a Sprite).</summary>
	public static class Resources {
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();
		static readonly string root = Path.Combine (AppContext.BaseDirectory, "Resources");

		public static Object Load (string path) {
			if (prefabs.TryGetValue (path, out GameObject prefab))
				return prefab;
			string file = Path.Combine (root, path);
			if (File.Exists (file + ".xml"))
				return new TextAsset { name = Path.GetFileName (path), text = File.ReadAllText (file + ".xml") };
			if (File.Exists (file + ".png"))
				return new Sprite { name = Path.GetFileName (path) };
			return null;
		}

		public static T Load<T> (string path) where T : Object {
			return Load (path) as T;
		}
	}

	public static class SystemInfo {
		public static string deviceUniqueIdentifier { get; } =
			Convert.ToHexString (SHA1.HashData (Encoding.UTF8.GetBytes (Environment.MachineName))).ToLowerInvariant ();
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>A real HTTP GET, started at once; a coroutine that yields it resumes once it is done.</summary>
	public class WWW {
		readonly Task request;
		public string text { get; private set; } = string.Empty;
		public string error { get; private set; }

		public WWW (string url) { request = Get (url); }

		async Task Get (string url) {
			try {
				using HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
				using HttpResponseMessage response = await client.GetAsync (url);
				text = await response.Content.ReadAsStringAsync ();
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = e.Message;
			}
		}

		internal void Wait () { request.Wait (); }

		public static string EscapeURL (string s, Encoding e) { return HttpUtility.UrlEncode (s, e); }
	}
}
