// Test helper: each test starts from a fresh engine and fresh game statics, loads a scene through
// the example's scene stand-ins and plays it with the player's commands and pointer.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Base for every scene test class. Its constructor wipes game statics, resets the host, registers
/// the scenes and captures console output. Dispose puts the console back. The assembly attribute
/// above turns off parallel runs, because all tests share these statics and Console.Out.
/// </summary>
public abstract class Play : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter printed = new StringWriter ();

	protected Play () {
		// These two types live outside the game's assembly, so the assembly scan would miss their
		// statics; they are added to it by hand.
		Type[] withState = { typeof (ChartboostSDK.Chartboost), typeof (StartApp.StartAppWrapper) };
		foreach (Type t in typeof (GameManager).Assembly.GetTypes ().Concat (withState)) ResetStatics (t);
		Host.Reset ();
		Scenes.Register ();
		// From here on, whatever Host.Tell reports lands in the printed buffer, which Printed and
		// Count read back.
		Console.SetOut (printed);
		Host.Tell = Console.WriteLine;
	}

	/// <summary>The game keeps its state in statics: back to their initial values.</summary>
	static void ResetStatics (Type t) {
		// Fields of an open generic type cannot be read or set, so such types are skipped.
		if (t.ContainsGenericParameters) return;
		foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
			// Constants and readonly fields cannot be set here. Every other static gets its type's
			// default: zero for value types, null for references.
			if (!f.IsLiteral && !f.IsInitOnly) f.SetValue (null, f.FieldType.IsValueType ? Activator.CreateInstance (f.FieldType) : null);
		}
		// Rerunning the static constructor restores field initializers on top of the defaults set
		// above.
		if (t.TypeInitializer != null) t.TypeInitializer.Invoke (null, null);
	}

	public void Dispose () { Console.SetOut (console); }

	/// <summary>Loads the scene and runs its first frame.</summary>
	protected static void Load (string scene) {
		Host.Load (scene);
		Host.Frame ();
	}

	protected static void Do (params string[] commands) {
		foreach (string command in commands) Player.Do (command);
	}

	protected static void Drag (float x, float y, float toX, float toY) {
		Host.Press (x, y);
		Host.Move (toX, toY);
		Host.Release ();
	}

	protected static GameObject Get (string name) { return GameObject.Find (name); }
	protected static tk2dSprite Sprite (string name) { return Get (name).GetComponent<tk2dSprite> (); }
	/// <summary>
	/// A sprite's name is its spriteId used as an index into its collection's spriteNames.
	/// </summary>
	protected static string SpriteName (string name) { return Sprite (name).Collection.spriteNames [Sprite (name).spriteId]; }
	protected static string Clip (string name) { return Get (name).GetComponent<tk2dSpriteAnimator> ().CurrentClip.name; }
	protected static float Alpha (string name) { return Sprite (name).color.a; }
	protected static bool Enabled (string button) { return Get (button).GetComponent<tk2dButton> ().enabled; }
	protected static bool Sounds (string name) { return Get (name).GetComponent<AudioSource> ().isPlaying; }
	protected static bool Sparkles (string name) { return Get (name).GetComponent<ParticleSystem> ().isPlaying; }
	protected static float RotZ (string name) { return Get (name).transform.eulerAngles.z; }
	/// <summary>
	/// The host's scene list is indexed by Application.loadedLevel, and each entry's key is the
	/// scene name.
	/// </summary>
	protected static string Level { get { return Host.Scenes [Application.loadedLevel].Key; } }
	protected string Printed { get { return printed.ToString (); } }

	protected int Count (string line) {
		// Each printed line is trimmed, which also drops a trailing carriage return, and must then
		// equal the text exactly; a line that only contains the text does not count.
		return Printed.Split ('\n').Count (l => l.Trim () == line);
	}

	protected static void At (string name, float x, float y) {
		Vector3 p = Get (name).transform.position;
		// Both coordinates are compared to 2 decimal places.
		Assert.Equal (x, p.x, 2);
		Assert.Equal (y, p.y, 2);
	}
}
