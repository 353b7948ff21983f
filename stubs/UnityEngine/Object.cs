// Stand-in for UnityEngine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): one scene of GameObjects in creation order, run by the frame loop in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute {
		public Type type;
		public RequireComponent (Type type) { this.type = type; }
	}

	public class Object {
		string ownName;
		internal bool destroyed;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		/// <summary>Takes effect at the end of the frame, as in Unity.</summary>
		public static void Destroy (Object obj) { if (obj != null) Host.pendingDestroy.Add (obj); }

		public static void DontDestroyOnLoad (Object obj) {
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.keepOnLoad = true;
		}

		/// <summary>Copies the object, its components and its children into the scene.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Transform t = (original as GameObject ?? ((Component)original).gameObject).transform;
			GameObject copy = Copy (t, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : copy.GetComponent (original.GetType ());
		}

		static GameObject Copy (Transform t, Transform parent) {
			GameObject copy = new GameObject (parent == null ? t.name + "(Clone)" : t.name);
			copy.tag = t.gameObject.tag;
			copy.transform.localScale = t.localScale;
			copy.transform.localRotation = t.localRotation;
			if (parent != null) {
				copy.transform.parent = parent;
				copy.transform.localPosition = t.localPosition;
			}
			foreach (Component c in t.gameObject.components.ToArray ()) {
				if (c is Transform || c.destroyed) continue;
				// MemberwiseClone is a shallow copy, unlike Unity's Instantiate, which copies
				// serialized fields and remaps references within the copied hierarchy. Here a
				// clone shares its lists, arrays and other reference fields with the original, and
				// fields that point at the original's objects still point there.
				Component clone = (Component)c.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour) ((MonoBehaviour)clone).started = false;
				copy.Attach (clone);
			}
			foreach (Transform child in t.children.ToArray ()) Copy (child, copy.transform);
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		internal bool keepOnLoad;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		/// <summary>A new object goes into the scene; Host.Prefab makes one kept out of it.</summary>
		public GameObject (string name) : this (name, true) { }

		internal GameObject (string name, bool inScene) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			if (inScene) Host.objects.Add (this);
		}

		public static GameObject Find (string name) {
			return Host.objects.FirstOrDefault (o => !o.destroyed && o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Host.objects.Where (o => !o.destroyed && o.tag == tag).ToArray ();
		}

		public T GetComponent<T> () where T : class {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (Type type) {
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		/// <summary>Adds the components that the type requires first, then calls Awake at once.</summary>
		public Component AddComponent (Type type) {
			foreach (RequireComponent need in type.GetCustomAttributes (typeof (RequireComponent), true)) {
				if (GetComponent (need.type) == null) AddComponent (need.type);
			}
			Component c = type.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
				? (Component)Activator.CreateInstance (type, true)
				: (Component)RuntimeHelpers.GetUninitializedObject (type);
			c.gameObject = this;
			Attach (c);
			return c;
		}

		internal void Attach (Component c) {
			components.Add (c);
			if (c is MonoBehaviour) Host.Call (c, "Awake");
		}

		/// <summary>Calls the method on every MonoBehaviour of the object that has it.</summary>
		public void SendMessage (string methodName, object value = null) {
			bool found = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ()) {
				if (!b.destroyed) found |= Host.Call (b, methodName, value);
			}
			// With no receiver this stub only logs a message, where Unity's default
			// RequireReceiver option reports an error.
			if (!found) Debug.Log ("SendMessage " + methodName + " has no receiver on " + name + "!");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component {
		Vector3 local;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 localPosition { get { return local; } set { local = value; } }

		/// <summary>The world position: the parent's world position plus the local one.</summary>
		public Vector3 position {
			// Parent rotation and scale play no part in the world position here; Unity applies
			// both to the local position.
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 lossyScale {
			get {
				Vector3 p = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
				return new Vector3 (p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent {
			get { return parentTransform; }
			// Only the world position is kept; Unity also keeps the world rotation and scale when
			// the parent changes, but here localRotation and localScale stay as they were.
			set {
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
				position = world;
			}
		}

		public void Rotate (Vector3 euler) { localRotation = localRotation * Quaternion.Euler (euler); }
		public void Translate (Vector3 move) { position = position + rotation * move; }
		public void LookAt (Vector3 target) { rotation = Quaternion.LookRotation (target - position); }
	}

	/// <summary>Enabled unless turned off; kept as "off" so that a component created without its
	/// constructor starts enabled too.</summary>
	public class Behaviour : Component {
		bool off;
		public bool enabled {
			get { return !off; }
			set {
				// Only OnDisable is called; Unity also calls OnEnable when a behaviour is turned
				// back on, which this stub never does.
				if (!off && !value) Host.Call (this, "OnDisable");
				off = !value;
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Host.Step (c);
			return c;
		}

		public void StopAllCoroutines () {
			foreach (Coroutine c in Host.coroutines.Where (c => c.owner == this)) c.done = true;
		}

		/// <summary>Calls the method after the delay; StopAllCoroutines does not cancel it.</summary>
		public void Invoke (string methodName, float time) {
			Host.invokes.Add (new Host.Pending { owner = this, method = methodName, due = Host.clock + time });
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int resumeFrame;
		internal bool done;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
