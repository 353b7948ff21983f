// Stand-in for UnityEngine's built-in components (colliders, AudioSource, ParticleSystem, Renderer,
// Camera) and its static services (Application, Time, Input, Screen, Cursor, Debug). Nothing is
// drawn or heard: sounds and particles keep a playing flag, colliders are boxes in x and y.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider : Component {
		public bool enabled = true;
		internal virtual Vector3 Half { get { return new Vector3 (0.5f, 0.5f, 0.5f); } }
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
		internal override Vector3 Half { get { return size * 0.5f; } }
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
		internal override Vector3 Half { get { return new Vector3 (radius, radius, radius); } }
	}

	/// <summary>A unit box.</summary>
	public class Collider2D : Behaviour { }

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	[RequireComponent (typeof (Renderer))]
	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Renderer : Component {
		public int sortingOrder;
		public Material sharedMaterial = new Material ();
	}

	public class Material {
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();
		public Vector2 GetTextureOffset (string property) {
			Vector2 v;
			return offsets.TryGetValue (property, out v) ? v : new Vector2 (0, 0);
		}
		public void SetTextureOffset (string property, Vector2 offset) { offsets [property] = offset; }
	}

	/// <summary>The main camera sits at z -10 looking along +z; a screen point is a world point.</summary>
	public class Camera : Behaviour {
		public static Camera main { get; } = new Camera ();
		public Vector3 ScreenToWorldPoint (Vector3 p) { return new Vector3 (p.x, p.y, p.z - 10); }
	}

	public enum KeyCode { Escape }

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (string name) { Host.requestedLevel = name; }
		public static void OpenURL (string url) { Host.urls.Add (url); Host.Tell ("open " + url); }
		public static void Quit () { Host.quit = true; Host.Tell ("quit"); }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.clock; } }
		public static float timeScale = 1f;
	}

	public static class Input {
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyDown (KeyCode key) { return Host.keys.Contains (key); }
	}

	public static class Screen {
		public static bool fullScreen = true;
	}

	public static class Cursor {
		public static bool visible = true;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}
}
