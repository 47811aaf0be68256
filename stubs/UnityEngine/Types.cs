// Stand-in for the Unity engine (the host, not rebuilt): values, input, camera, physics, levels
// and saved settings, with only the members that src/ and stubs/ call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y){ this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 operator -(Vector2 v){ return new Vector2(-v.x, -v.y); }
		public static implicit operator Vector2(Vector3 v){ return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v){ return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString(){ return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Mathf {
		public static float Abs(float f){ return Math.Abs(f); }
		public static float Min(float a, float b){ return Math.Min(a, b); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max){ return random.Next(min, max); }
	}

	public static class Time {
		public static float deltaTime;
		public static int frameCount;
	}

	public static class Debug {
		public static void Log(object message){ Console.WriteLine(message); }
		public static void LogError(object message){ Console.WriteLine(message); }
	}

	public enum KeyCode { Space, C, D }

	public enum TouchPhase { Began, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The host sets the next frame's input; a "down" or "up" is true on its frame only.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];
		static bool wasHeld;

		public static bool GetKeyDown(KeyCode key){ return keysDown.Contains(key); }
		/// <summary>
		/// The button number is ignored, so every button reads as held; Unity tracks each button
		/// separately.
		/// </summary>
		public static bool GetMouseButton(int button){ return mouseHeld; }
		public static bool GetMouseButtonDown(int button){ return mouseHeld && !wasHeld; }
		public static bool GetMouseButtonUp(int button){ return !mouseHeld && wasHeld; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index){ return touches[index]; }

		internal static void Next(){
			wasHeld = mouseHeld;
			keysDown.Clear();
			touches = new Touch[0];
		}
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
		/// <summary>
		/// Fullscreen and refresh rate are ignored and only the sizes change, where Unity applies
		/// them too.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate){
			Screen.width = width;
			Screen.height = height;
		}
	}

	/// <summary>An orthographic camera on the screen's centre at 100 pixels a unit.</summary>
	public class Camera {
		public static Camera main = new Camera();
		/// <summary>
		/// A fixed camera centred on the screen at 100 pixels a unit, ignoring the given z; in
		/// Unity the result depends on the camera's position, size and the depth given.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p){
			return new Vector3((p.x - Screen.width / 2f) / 100, (p.y - Screen.height / 2f) / 100, 0);
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public static implicit operator bool(RaycastHit2D hit){ return hit.collider != null; }
	}

	/// <summary>Point tests against enabled box colliders, the one nearest the camera first.</summary>
	public static class Physics2D {
		public static Collider2D OverlapPoint(Vector2 point){
			return Engine.objects.SelectMany(g => g.GetComponents<BoxCollider2D>())
				.Where(b => b.enabled && Contains(b, point)).OrderBy(b => b.transform.position.z).FirstOrDefault();
		}
		/// <summary>
		/// The direction is ignored: only the collider at the origin is returned, where Unity casts
		/// along the direction.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction){
			return new RaycastHit2D { collider = OverlapPoint(origin) };
		}
		static bool Contains(BoxCollider2D box, Vector2 point){
			Vector3 at = box.transform.position;
			Vector3 scale = box.transform.localScale;
			return Math.Abs(point.x - at.x) <= box.size.x * scale.x / 2 && Math.Abs(point.y - at.y) <= box.size.y * scale.y / 2;
		}
	}

	public static class Application {
		public static string loadedLevelName = "";
		public static void LoadLevel(string name){ Engine.nextLevel = name; }
	}

	public static class Resources {
		public static Dictionary<string, Object> entries = new Dictionary<string, Object>();
		public static Object Load(string path){
			Object found;
			return entries.TryGetValue(path, out found) ? found : null;
		}
	}

	/// <summary>Values kept in the file at path; Save writes it, and so does the engine's quit.</summary>
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, string> values = new Dictionary<string, string>();

		public static void SetString(string key, string value){ values[key] = value; }
		public static void SetInt(string key, int value){ values[key] = value.ToString(); }
		public static string GetString(string key){
			string value;
			return values.TryGetValue(key, out value) ? value : "";
		}
		public static int GetInt(string key, int defaultValue = 0){
			int value;
			return int.TryParse(GetString(key), out value) ? value : defaultValue;
		}
		public static void DeleteKey(string key){ values.Remove(key); }
		public static void Save(){ File.WriteAllLines(path, values.Select(v => v.Key + "\t" + v.Value)); }

		internal static void Load(){
			values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(v => v[0], v => v[1]) : new Dictionary<string, string>();
		}
	}
}
