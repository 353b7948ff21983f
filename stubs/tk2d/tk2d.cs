// Stand-in for the tk2d 2D sprite toolkit: sprites, sprite animators, buttons and text meshes that
// keep their state and draw nothing. Missing art is a blank placeholder: a sprite collection is just
// its list of sprite names.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData {
	public readonly List<string> spriteNames;
	public tk2dSpriteCollectionData (IEnumerable<string> names) { spriteNames = new List<string> (names); }

	/// <summary>The index of the name in the collection, -1 when it has none.</summary>
	public int GetSpriteIdByName (string name) { return spriteNames.IndexOf (name); }
}

public class tk2dSprite : MonoBehaviour {
	public Color color = new Color (1, 1, 1, 1);
	public int SortingOrder;
	public int spriteId;
	public tk2dSpriteCollectionData Collection;
	public void SetSprite (int newSpriteId) { spriteId = newSpriteId; }
}

/// <summary>A clip's frames are sprite ids of the animated sprite's collection; it may have none.</summary>
public class tk2dSpriteAnimationClip {
	public string name;
	public int[] frames = new int[0];
}

/// <summary>Every clip lasts clipTime seconds of scaled time, its frames shown in turn on the sprite;
/// then AnimationCompleted is called. A name that is not in clips plays as a clip without frames.</summary>
public class tk2dSpriteAnimator : MonoBehaviour {
	public float clipTime = 1f;
	public string defaultClip = "";
	public List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip> ();
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public tk2dSpriteAnimationClip CurrentClip { get; private set; }
	public bool Playing { get { return left > 0; } }
	float left;

	public void Play () { Play (defaultClip); }
	public void Play (string name) {
		CurrentClip = clips.Find (c => c.name == name) ?? new tk2dSpriteAnimationClip { name = name };
		left = clipTime;
		ShowFrame ();
	}

	void Update () {
		if (left <= 0) return;
		left -= Time.deltaTime;
		ShowFrame ();
		if (left <= 0 && AnimationCompleted != null) AnimationCompleted (this, CurrentClip);
	}

	void ShowFrame () {
		int count = CurrentClip.frames.Length;
		if (count == 0) return;
		int frame = Math.Min (count - 1, (int)((1 - left / clipTime) * count));
		GetComponent<tk2dSprite> ().SetSprite (CurrentClip.frames [frame]);
	}
}

/// <summary>A tap sends messageName (with messageParam) to targetObject; a hold sends it on press
/// and upMessageName on release. Only while the button is enabled.</summary>
public class tk2dButton : MonoBehaviour {
	public GameObject targetObject;
	public string messageName = "";
	public string upMessageName = "";
	public object messageParam;

	public bool Press () { return Send (messageName); }
	public bool Release () { return Send (upMessageName); }

	bool Send (string message) {
		if (!enabled) return false;
		if (message != "") targetObject.SendMessage (message, messageParam);
		return true;
	}
}

public class tk2dTextMesh : MonoBehaviour { }
