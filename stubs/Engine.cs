// Stands in for Unity: the engine's value types, time, input, screen, cameras, physics, rendering,
// audio, prefs, movies, scene loading and log (UnityEngine), only the members that the game's scripts
// call. Nothing is drawn or heard: renderers and sources keep their state, plays and movies are logged.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color black { get { return new Color(0, 0, 0); } }

		public float this[int index] { get { return index == 0 ? r : index == 1 ? g : index == 2 ? b : a; } }
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) { return (int) Math.Ceiling(f); }
		public static float Floor(float f) { return (float) Math.Floor(f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Lerp(float from, float to, float t) { return from + (to - from) * Clamp(t, 0, 1); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		// As in Unity, the int max is left out.
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}

	// The player log: standard error.
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	// A fixed frame step.
	public static class Time
	{
		/// <summary>
		/// Time advances by a fixed 0.02 s per frame here, unlike Unity, where deltaTime is the
		/// measured length of the last frame.
		/// </summary>
		public static float time { get { return (float) (PlayerLoop.frame * 0.02); } }
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1024 x 768 here, unlike Unity, which reports the actual display.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Input
	{
		internal static bool b_mouseDown;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) { return button == 0 && b_mouseDown; }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Ray(Vector3 origin) { this.origin = origin; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public class Collider : Component { }

	public static class Physics
	{
		// Hits the nearest active collider whose box, position ± scale/2 in x and y, holds the ray.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
			{
				Vector3 p = c.transform.position, s = c.transform.localScale;
				// Only a 2D box around the transform is tested and the ray's direction is ignored,
				// unlike Unity, which tests the collider's own shape along the ray.
				if (Math.Abs(ray.origin.x - p.x) <= Math.Abs(s.x) / 2 && Math.Abs(ray.origin.y - p.y) <= Math.Abs(s.y) / 2
					&& (hit.collider == null || p.z < hit.collider.transform.position.z))
					hit.collider = c;
			}
			return hit.collider != null;
		}
	}

	// Screen pixels are world x and y.
	public class Camera : Behaviour
	{
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			get
			{
				// Any enabled camera counts here, unlike Unity, which takes the first enabled
				// camera tagged MainCamera.
				foreach (Camera c in Object.FindObjectsOfType(typeof(Camera))) if (c.enabled) return c;
				return null;
			}
		}

		/// <summary>
		/// The point comes back unchanged, unlike Unity, which projects it through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, transform.position.z)); }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { Shader shader = new Shader(); shader.name = name; return shader; }
	}

	public class Material : Object
	{
		public Color color;
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material(string name) { this.name = name; }

		public void SetFloat(string property, float value) { floats[property] = value; }
		public float GetFloat(string property) { float value; floats.TryGetValue(property, out value); return value; }
		/// <summary>
		/// Texture offset and scale are dropped here, unlike Unity, which stores them on the
		/// material.
		/// </summary>
		public void SetTextureOffset(string property, Vector2 offset) { }
		public void SetTextureScale(string property, Vector2 scale) { }
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;

		public Bounds bounds { get { Bounds b = new Bounds(); b.size = transform.localScale; return b; } }

		public bool isVisible
		{
			get
			{
				Vector3 p = transform.position;
				return enabled && gameObject.activeInHierarchy && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text;
	}

	public class Font : Object { }

	public class AudioClip : Object
	{
		public float length;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.length = (float) lengthSamples / frequency;
			return clip;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		float playedAt = float.NegativeInfinity;

		// Plays for the clip's length in game time.
		public bool isPlaying { get { return clip != null && Time.time < playedAt + clip.length; } }

		public void Play()
		{
			if (clip == null) return;
			playedAt = Time.time;
			Debug.Log("Audio: " + gameObject.name + " plays " + clip.name);
		}
	}

	// Kept in a file, so that the next launch sees them.
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, int>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
						values[line.Substring(0, line.IndexOf('='))] = int.Parse(line.Substring(line.IndexOf('=') + 1));
			}
			return values;
		}

		static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(path, lines);
		}

		public static int GetInt(string key) { int value; Values().TryGetValue(key, out value); return value; }
		public static void SetInt(string key, int value) { Values()[key] = value; Save(); }
		public static void DeleteAll() { Values().Clear(); Save(); }
	}

	public enum FullScreenMovieControlMode { Hidden }
	public enum FullScreenMovieScalingMode { AspectFit }

	// The device's movie player is not rebuilt: the movie counts as played once logged.
	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log("Movie: " + path);
			return true;
		}
	}

	public class AsyncOperation
	{
		internal string levelName;
		public float progress;
		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// Loads at the frame's end.
		public static void LoadLevel(string name) { PlayerLoop.levelToLoad = name; }

		// Grows to 0.9 over a few frames, then loads once activation is allowed.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation operation = new AsyncOperation();
			operation.levelName = name;
			PlayerLoop.loadings.Add(operation);
			return operation;
		}
	}
}
