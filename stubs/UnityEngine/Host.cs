// Stand-in for the Unity player loop: the host's side of the engine. It holds the scene list in
// build order, loads scenes, runs frames (Start, pointer, triggers, Update, coroutines and Invoke,
// Destroy, LoadLevel), and takes the player's pointer and keys. The example and the tests drive it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		public const float FrameTime = 1f / 60f;

		/// <summary>Scenes in build order, each with the builder that creates its objects.</summary>
		public static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>> ();

		/// <summary>Where the host hears of scene loads, opened URLs and quitting.</summary>
		public static Action<string> Tell = delegate { };

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> pendingDestroy = new List<Object> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Pending> invokes = new List<Pending> ();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static readonly List<string> urls = new List<string> ();
		internal static double clock;
		internal static int frame;
		internal static string requestedLevel;
		internal static bool quit;

		static HashSet<Tuple<Component, Component>> touching = new HashSet<Tuple<Component, Component>> ();
		static GameObject pressed;
		static bool pressPending, releasePending;

		internal class Pending {
			public MonoBehaviour owner;
			public string method;
			public double due;
		}

		public static IList<string> Urls { get { return urls; } }
		public static bool QuitRequested { get { return quit; } }

		public static void Reset () {
			objects.Clear (); pendingDestroy.Clear (); coroutines.Clear (); invokes.Clear ();
			keys.Clear (); urls.Clear (); touching.Clear ();
			clock = 0; frame = 0; requestedLevel = null; quit = false;
			pressed = null; pressPending = releasePending = false;
			Time.timeScale = 1f;
			Application.loadedLevel = 0;
		}

		/// <summary>A GameObject kept out of the scene, for prefab fields.</summary>
		public static GameObject Prefab (string name) { return new GameObject (name, false); }

		/// <summary>Destroys every object not kept with DontDestroyOnLoad, then builds the scene.</summary>
		public static void Load (string name) {
			int index = Scenes.FindIndex (s => s.Key == name);
			if (index < 0) throw new ArgumentException ("no scene " + name);
			foreach (GameObject o in objects.ToArray ()) {
				if (!o.keepOnLoad && o.transform.parent == null) Kill (o);
			}
			Application.loadedLevel = index;
			Tell ("scene " + name);
			Scenes [index].Value ();
			StartNew ();
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds / FrameTime); i++) Frame ();
		}

		public static void Press (float x, float y) { Input.mousePosition = new Vector3 (x, y, 0); pressPending = true; Frame (); }
		public static void Move (float x, float y) { Input.mousePosition = new Vector3 (x, y, 0); Frame (); }
		public static void Release () { releasePending = true; Frame (); }

		/// <summary>Holds the key down for one frame.</summary>
		public static void Key (KeyCode key) { keys.Add (key); Frame (); keys.Remove (key); }

		public static void Frame () {
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			clock += Time.deltaTime;
			StartNew ();
			Pointer ();
			Triggers ();
			MonoBehaviour[] updated = Behaviours ();
			Update (updated);
			Update (Behaviours ().Except (updated));
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (!c.done && Due (c)) Step (c);
			}
			coroutines.RemoveAll (c => c.done);
			foreach (Pending p in invokes.Where (p => p.due <= clock + 1e-6).ToArray ()) {
				invokes.Remove (p);
				if (!p.owner.destroyed) Call (p.owner, p.method);
			}
			foreach (Object o in pendingDestroy.ToArray ()) Kill (o);
			pendingDestroy.Clear ();
			if (requestedLevel != null) {
				string level = requestedLevel;
				requestedLevel = null;
				Load (level);
			}
		}

		/// <summary>A behaviour added during Update (a tween started there) gets its first Update in that frame too.</summary>
		static void Update (IEnumerable<MonoBehaviour> behaviours) {
			foreach (MonoBehaviour b in behaviours.ToArray ()) {
				if (b.destroyed || !b.enabled) continue;
				if (!b.started) Begin (b);
				Call (b, "Update");
			}
		}

		static MonoBehaviour[] Behaviours () {
			return objects.Where (o => !o.destroyed).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray ();
		}

		/// <summary>Start for new behaviours; a loaded scene gets it at once, before any input.</summary>
		static void StartNew () {
			foreach (MonoBehaviour b in Behaviours ()) {
				if (!b.started && b.enabled) Begin (b);
			}
		}

		static void Begin (MonoBehaviour b) {
			b.started = true;
			Call (b, "Start");
		}

		static bool Due (Coroutine c) {
			if (c.owner.destroyed) c.done = true;
			return !c.done && frame >= c.resumeFrame && clock >= c.resumeAt - 1e-6;
		}

		/// <summary>Runs the coroutine to its next yield and notes when it resumes; an exception ends
		/// it and is printed, as in Unity.</summary>
		internal static void Step (Coroutine c) {
			bool more;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				Debug.Log (e);
				more = false;
			}
			if (!more) { c.done = true; return; }
			if (!coroutines.Contains (c)) coroutines.Add (c);
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = clock + (wait == null ? 0 : wait.seconds);
			c.resumeFrame = frame + 1;
		}

		/// <summary>Removes the object, or the component, at once.</summary>
		internal static void Kill (Object o) {
			GameObject go = o as GameObject;
			if (go == null) {
				Component c = (Component)o;
				if (c.destroyed) return;
				if (c is Behaviour && ((Behaviour)c).enabled) Call (c, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray ()) Kill (child.gameObject);
			foreach (Component c in go.components.ToArray ()) Kill (c);
			go.destroyed = true;
			objects.Remove (go);
		}

		static void Pointer () {
			if (pressPending) {
				pressPending = false;
				pressed = Pick ();
				Mouse ("OnMouseDown");
			} else if (pressed != null) {
				Mouse ("OnMouseDrag");
			}
			if (releasePending) {
				releasePending = false;
				Mouse ("OnMouseUp");
				pressed = null;
			}
		}

		static void Mouse (string message) {
			if (pressed != null && !pressed.destroyed) Notify (pressed, message);
		}

		/// <summary>The object whose enabled collider is under the pointer, nearest the camera.</summary>
		static GameObject Pick () {
			Vector3 p = Input.mousePosition;
			GameObject best = null;
			foreach (Component c in Colliders ()) {
				Vector3 at = c.transform.position, half = Half (c);
				if (Math.Abs (p.x - at.x) > half.x || Math.Abs (p.y - at.y) > half.y) continue;
				if (best == null || at.z <= best.transform.position.z) best = c.gameObject;
			}
			return best;
		}

		static IEnumerable<Component> Colliders () {
			foreach (GameObject o in objects.ToArray ()) {
				if (o.destroyed) continue;
				foreach (Component c in o.components) {
					if ((c as Collider) != null && ((Collider)c).enabled || (c as Collider2D) != null && ((Collider2D)c).enabled) yield return c;
				}
			}
		}

		static Vector3 Half (Component c) {
			Vector3 h = c is Collider ? ((Collider)c).Half : new Vector3 (0.5f, 0.5f, 0.5f), s = c.transform.lossyScale;
			return new Vector3 (Math.Abs (h.x * s.x), Math.Abs (h.y * s.y), 0);
		}

		/// <summary>Sends OnTriggerEnter or OnTriggerEnter2D to both sides when two colliders of one kind start to overlap.</summary>
		static void Triggers () {
			Component[] all = Colliders ().ToArray ();
			HashSet<Tuple<Component, Component>> now = new HashSet<Tuple<Component, Component>> ();
			for (int i = 0; i < all.Length; i++) {
				for (int j = i + 1; j < all.Length; j++) {
					Component a = all [i], b = all [j];
					if (a.gameObject == b.gameObject || a is Collider != b is Collider || !Overlap (a, b)) continue;
					Tuple<Component, Component> pair = Tuple.Create (a, b);
					now.Add (pair);
					if (touching.Contains (pair)) continue;
					string message = a is Collider ? "OnTriggerEnter" : "OnTriggerEnter2D";
					Notify (a.gameObject, message, b);
					Notify (b.gameObject, message, a);
				}
			}
			touching = now;
		}

		static bool Overlap (Component a, Component b) {
			Vector3 pa = a.transform.position, pb = b.transform.position, ha = Half (a), hb = Half (b);
			return Math.Abs (pa.x - pb.x) < ha.x + hb.x && Math.Abs (pa.y - pb.y) < ha.y + hb.y;
		}

		/// <summary>Calls the message on the object's enabled behaviours that have it.</summary>
		static void Notify (GameObject go, string message, Component other = null) {
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().ToArray ()) {
				if (!b.destroyed && b.enabled) Call (b, message, other);
			}
		}

		/// <summary>Calls a method of any access, with 0 or 1 parameter, static too; false when the type
		/// has none. An exception in the game's code is printed and the frame goes on, as in Unity.</summary>
		internal static bool Call (object target, string name, object value = null) {
			MethodInfo m = Find (target.GetType (), name);
			if (m == null) return false;
			try {
				m.Invoke (m.IsStatic ? null : target, m.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
			return true;
		}

		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo> ();

		static MethodInfo Find (Type type, string name) {
			MethodInfo m;
			Tuple<Type, string> key = Tuple.Create (type, name);
			if (methods.TryGetValue (key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType) {
				m = t.GetMethods (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length <= 1);
			}
			return methods [key] = m;
		}
	}
}
