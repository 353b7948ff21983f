// The player's side of the host: one typed command a call (wait, tap, hold, press, move, release,
// key, add, show), turned into the host's frames, pointer, keys and button messages.
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player {

	public static void Do (string line) {
		string[] w = line.Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (w [0]) {
		case "wait": Host.Run (Number (w [1])); break;
		case "tap": Hold (w [1], 0); break;
		case "hold": Hold (w [1], Number (w [2])); break;
		case "press": Host.Press (Number (w [1]), Number (w [2])); break;
		case "move": Host.Move (Number (w [1]), Number (w [2])); break;
		case "release": Host.Release (); break;
		case "key": Host.Key ((KeyCode)Enum.Parse (typeof (KeyCode), w [1], true)); break;
		case "add": Add (w [1], w [2], w.Skip (3)); break;
		case "show": Console.WriteLine (Show (w [1])); break;
		default: Console.WriteLine ("unknown command: " + w [0]); break;
		}
	}

	/// <summary>Presses the button, holds it for the time, lets go, then runs one frame.</summary>
	static void Hold (string name, float seconds) {
		GameObject go = GameObject.Find (name);
		tk2dButton button = go == null ? null : go.GetComponent<tk2dButton> ();
		if (button == null) {
			Console.WriteLine ("no button " + name);
		} else if (!button.Press ()) {
			Console.WriteLine (name + " is disabled");
		} else {
			Host.Run (seconds);
			button.Release ();
			Host.Frame ();
		}
	}

	/// <summary>Puts a component on the object, making the object when the scene has none, and sets
	/// its fields from name=value pairs, as a scene editor would.</summary>
	static void Add (string name, string typeName, IEnumerable<string> settings) {
		Type type = new [] { typeof (GameManager), typeof (GameObject) }.SelectMany (t => t.Assembly.GetTypes ())
			.FirstOrDefault (t => t.Name == typeName && typeof (Component).IsAssignableFrom (t));
		if (type == null) {
			Console.WriteLine ("no component " + typeName);
			return;
		}
		Component c = (GameObject.Find (name) ?? new GameObject (name)).AddComponent (type);
		foreach (string[] pair in settings.Select (s => s.Split ('='))) {
			FieldInfo field = type.GetField (pair [0]);
			field.SetValue (c, Convert.ChangeType (pair [1], field.FieldType, CultureInfo.InvariantCulture));
		}
	}

	/// <summary>One line of the object's state.</summary>
	public static string Show (string name) {
		GameObject go = GameObject.Find (name);
		if (go == null) return name + " not found";
		Transform t = go.transform;
		string line = string.Format (CultureInfo.InvariantCulture, "{0} pos {1} scale {2} rot {3:0.#}", name, t.position, t.localScale, t.eulerAngles.z);
		tk2dSprite sprite = go.GetComponent<tk2dSprite> ();
		if (sprite != null && sprite.Collection != null) {
			bool named = sprite.spriteId >= 0 && sprite.spriteId < sprite.Collection.spriteNames.Count;
			line += " sprite " + (named ? sprite.Collection.spriteNames [sprite.spriteId] : "#" + sprite.spriteId);
		}
		if (sprite != null) line += string.Format (CultureInfo.InvariantCulture, " alpha {0:0.##} order {1}", sprite.color.a, sprite.SortingOrder);
		tk2dButton button = go.GetComponent<tk2dButton> ();
		if (button != null) line += " button " + (button.enabled ? "on" : "off");
		AudioSource sound = go.GetComponent<AudioSource> ();
		if (sound != null) line += " sound " + (sound.isPlaying ? "playing" : "stopped");
		ParticleSystem particles = go.GetComponent<ParticleSystem> ();
		if (particles != null) line += " particles " + (particles.isPlaying ? "playing" : "stopped");
		tk2dSpriteAnimator animator = go.GetComponent<tk2dSpriteAnimator> ();
		if (animator != null && animator.CurrentClip != null) line += " clip " + animator.CurrentClip.name;
		return line;
	}

	static float Number (string text) { return float.Parse (text, CultureInfo.InvariantCulture); }
}
