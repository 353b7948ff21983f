// The scene stand-ins: engine scenes are not written as files, so each scene is a builder that
// makes the objects its scripts look up, with the components they use, in build order. What slides
// in starts off screen (x 10 or -10); buttons are wired to their message and handler object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Register lists every scene's builder in build order in Host.Scenes, and Host.Load runs the
/// matching builder after clearing the previous scene. Each builder starts with Controller, which
/// makes the Ads object and then the scene's controller object. The Obj, Sprite and Button helpers
/// then create the objects the controller's script uses, and buttons send their message to that
/// controller. The static sprite collections below are made once and shared by every scene. Lookups
/// by name, such as Hide, LightClips and GameObject.Find, only work on objects the builder has
/// already made, so the order of calls inside a builder matters.
/// </summary>
public static class Scenes {

	static readonly tk2dSpriteCollectionData Phone = Names ("Mobile", "Mobile1");
	static readonly tk2dSpriteCollectionData Faces = Names ("Spa Baby Smile1", "Spa Baby Smile2", "Spa Baby Smile3");
	/// <summary>
	/// Six garments with six numbered sprites each gives 36 names in order: Glass1 to Glass6, then
	/// Hat1 to Hat6, and so on.
	/// </summary>
	static readonly tk2dSpriteCollectionData Outfit = Names (new [] { "Glass", "Hat", "Mask", "Shirt", "Short", "Socks" }.SelectMany (c => Numbered (c, 6)).ToArray ());
	/// <summary>
	/// Three cars with four directions each gives 12 names: BlackCarRight, BlackCarLeft,
	/// BlackCarUp, BlackCarDown, then the same for the other two cars.
	/// </summary>
	static readonly tk2dSpriteCollectionData Cars = Names (new [] { "BlackCar", "PurpelCar", "WhiteCar" }.SelectMany (c => new [] { c + "Right", c + "Left", c + "Up", c + "Down" }).ToArray ());
	/// <summary>
	/// The index in this array sets the x positions in Booth and Final (-3 + 2i): Balloon at -3,
	/// Light at -1, Gift at 1, Booth at 3.
	/// </summary>
	static readonly string[] Decorations = { "Balloon", "Light", "Gift", "Booth" };
	/// <summary>Five of each decoration; Light has two frames for each of its five clips, in name order: Light1, Light10, Light2, ...</summary>
	static readonly Dictionary<string, tk2dSpriteCollectionData> Deco = Decorations.ToDictionary (d => d, d => Names (d == "Light" ? Numbered (d, 10).OrderBy (n => n, StringComparer.Ordinal).ToArray () : Numbered (d, 5)));

	public static void Register () {
		// Clearing first means a second Register call does not duplicate entries. Host.Load finds
		// a scene by name, and its position in this list becomes Application.loadedLevel.
		Host.Scenes.Clear ();
		Add ("0_MainMenu", MainMenu);
		// The washroom gets 7 tools for ToolBasket and 7 dresses for DressBasket. The room at 135
		// gets 8 toys and 10 Rdress items.
		Add ("1_CleanWashroom", () => CleanUp<CleanWashroomScript> ("ToolBasket", "tool", 7, "DressBasket", "dress", 7));
		Add ("2_MiniGame1", FindToy);
		Add ("3_BabyBath", BabyBath);
		Add ("4_CleanRoom", () => CleanUp<CleanRoomScript> ("ToyBasket", "toy", 8, "RDressBasket", "Rdress", 10));
		Add ("5_Dressup", Dressup);
		Add ("6_BoothDecoration", Booth);
		Add ("7_MiniGame2", DriveCar);
		Add ("8_Final", Final);
	}

	static void Add (string name, Action build) {
		// Nothing rejects duplicate names, and Host.Load's FindIndex takes the first match.
		Host.Scenes.Add (new KeyValuePair<string, Action> (name, build));
	}

	static void MainMenu () {
		GameObject menu = Controller<MainMenuEffects> ("MenuObj");
		GameObject music = Obj ("BgSound");
		music.AddComponent<AudioSource> ();
		music.AddComponent<BgSoundController> ();
		Obj ("LogoObject").AddComponent<Logo> ();
		// The three logo words start with zero x and y scale.
		foreach (string word in new [] { "Kids", "Fun", "Studio" }) Sprite (word, 0, 2).transform.localScale = new Vector3 (0, 0, 1);
		Obj ("HatAnim").AddComponent<tk2dSpriteAnimator> ().defaultClip = "hat";
		Obj ("MainMenu", -10, 0);
		Button ("Hand", menu, "btnSelfie", -2, -1, Phone, "Mobile1");
		Sprite ("Blink", -2, -1).AddComponent<BlinkEffect> ();
		Obj ("BabyBooth", 10, 0);
		Button ("Play", menu, "btnPlay", 10, -1.39f);
		Button ("RateUs", menu, "btnRateUs", 10, -2.45f);
		Button ("FunStuff", menu, "btnFunStuff", 10, -2.45f);
		foreach (string swing in new [] { "Thread1", "Thread2", "Balloon1", "Balloon2" }) Obj (swing);
		GameObject dialog = Obj ("ExitDialog", 10, 0);
		dialog.AddComponent<ExitDialog> ();
		// Yes and No send their messages to the dialog and are parented under it. They sit one
		// unit to either side of the dialog at x 10.
		Button ("Yes", dialog, "BtnYes", 9, -1).transform.parent = dialog.transform;
		Button ("No", dialog, "BtnNo", 11, -1).transform.parent = dialog.transform;
	}

	/// <summary>The washroom and the room: two baskets, two sets of tagged items, Next.</summary>
	static void CleanUp<T> (string basket1, string tag1, int count1, string basket2, string tag2, int count2) where T : MonoBehaviour {
		GameObject main = Controller<T> ("Main");
		Sprite ("Arrow", 6, 0);
		Obj ("MainBg").AddComponent<AudioSource> ();
		// One prefab, kept out of the scene, is shared by both baskets' CollisionScript.
		GameObject burst = Host.Prefab ("Burst");
		foreach (string name in new [] { basket1, basket2 }) {
			// The first basket starts at x 10 and the second at x -10.
			GameObject basket = Obj (name, name == basket1 ? 10 : -10, -2.5f);
			// A default BoxCollider is a unit box, so the pointer and overlap checks treat the
			// basket as 1 by 1 around its position.
			basket.AddComponent<BoxCollider> ();
			basket.AddComponent<CollisionScript> ().Prefabs = new [] { burst.transform };
		}
		Items (tag1, count1, 1.8f);
		Items (tag2, count2, 0.3f);
		Button ("Next", main, "btnNext", 10, -2.5f);
	}

	/// <summary>Rows of at most 8, 1.2 apart, named after the tag: tool1, tool2...</summary>
	static void Items (string tag, int count, float y) {
		for (int i = 0; i < count; i++) {
			// Items fill rows of 8 going down. For example, i = 9 gives tag10 at x -4.2 + 1.2 =
			// -3, one row (1.2) below y. Each sprite's tag is set to the tag string.
			Sprite (tag + (i + 1), -4.2f + 1.2f * (i % 8), y - 1.2f * (i / 8)).tag = tag;
		}
	}

	static void FindToy () {
		GameObject main = Controller<FindToy> ("Main");
		Sprite ("Toy", 1.5f, -2.6f);
		Button ("Basket1", main, "btnBasket1", -1.5f, -2f);
		Button ("Basket2", main, "btnBasket2", -0.25f, -1.5f);
		Button ("Basket3", main, "btnBasket3", 0.4f, -2.6f);
		Button ("Basket4", main, "btnBasket4", 1.5f, 3f);
		// The text, win and lose sounds, and Retry start off screen at x -10, while Next starts at
		// x 10.
		Sprite ("SelectText", -10, 0);
		Obj ("Win", -10, 0).AddComponent<AudioSource> ();
		Obj ("Lose", -10, 0).AddComponent<AudioSource> ();
		Particles ("Particles");
		Button ("Next", main, "btnNext", 10, -2.5f);
		Button ("Retry", main, "btnRetry", -10, -2.5f);
	}

	static void BabyBath () {
		GameObject main = Controller<BabyBathScript> ("Main");
		Sprite ("Arrow", 6, 0);
		// MainBg sits at z 1, so Pick, which keeps the collider with the lowest z, prefers any
		// collider at z 0 under the pointer.
		GameObject bg = Obj ("MainBg", 0, 0, 1);
		bg.AddComponent<AudioSource> ();
		bg.AddComponent<DragGalrifen> ();
		// A 20 by 12 size gives half extents 10 by 6, which covers x -10 to 10 and y -6 to 6
		// around the origin.
		bg.GetComponent<BoxCollider> ().size = new Vector3 (20, 12, 1);
		Sprite ("Tub", 3.4f, 0).AddComponent<AudioSource> ();
		GameObject baby = Sprite ("Baby", -1, -0.9f);
		baby.AddComponent<AudioSource> ();
		string[] parts = { "Face", "Hair", "LeftArm", "RightArm", "EyeBall1", "EyeBall2", "SoapBody", "Foam", "Bubl1", "Bubl2", "Dust1", "Dust2", "Dust3", "Dust4", "Dust5" };
		// Every part shares the baby's position and is parented under it. Only Face gets a
		// collection, so the sprite name is ignored for the others, because Sprite sets spriteId
		// only when a collection is given.
		foreach (string part in parts) Sprite (part, -1, -0.9f, part == "Face" ? Faces : null, "Spa Baby Smile1").transform.parent = baby.transform;
		// Hide sets alpha to 0, so it needs these sprites made just above.
		foreach (string hidden in new [] { "SoapBody", "Bubl1", "Bubl2" }) Hide (hidden);
		GameObject.Find ("Foam").transform.localScale = Vector3.zero;
		Sprite ("Hand", -1.1f, -1.43f);
		Sprite ("Hand1", 3.62f, -0.51f);
		Sprite ("Shampo", 10, -2.5f, Names ("Shampo1", "Shampo2"), "Shampo1");
		Sprite ("Sponge", 10, -2.7f);
		foreach (string ps in new [] { "Soap", "Drop", "Water", "Particles", "DragParticles" }) Particles (ps);
		GameObject shower = Button ("Shower", main, "btnShower", 4.4f, 1.8f);
		// Shower starts disabled. Its BoxCollider makes it pickable by the pointer.
		shower.GetComponent<tk2dButton> ().enabled = false;
		shower.AddComponent<BoxCollider> ();
		// Colliders skips disabled colliders, so B takes no part in picking or trigger overlaps
		// until its sphere is enabled.
		Obj ("B", 3.4f, 0, 0.8f).AddComponent<SphereCollider> ().enabled = false;
		Sprite ("Towel", 0.55f, 2.2f).AddComponent<AudioSource> ();
		GameObject pop = Host.Prefab ("Pop");
		for (int i = 1; i <= 2; i++) {
			// Bubble1 sits at x 3 and Bubble2 at x -3, both at y 2 and z 0.5. Both share the Pop
			// prefab.
			GameObject bubble = Sprite ("Bubble" + i, 3 - 6 * (i - 1), 2, null, null, 0.5f);
			bubble.AddComponent<SphereCollider> ();
			bubble.AddComponent<MoveRandom> ().particles = pop;
		}
		Button ("Next", main, "btnNext", 10, -2.5f);
	}

	static void Dressup () {
		GameObject main = Controller<DressupScript> ("Main");
		main.GetComponent<DressupScript> ().Prefabs = new [] { Host.Prefab ("Burst").transform };
		Obj ("MainBg").AddComponent<AudioSource> ();
		Particles ("Particles");
		GameObject dialog = Obj ("Dialog2", 10, -0.4f);
		for (int i = 1; i <= 6; i++) {
			// Logo buttons run down the left side at y 2.5 - 0.9i, from 1.6 for Logo1 to -2.9 for
			// Logo6.
			Button ("Logo" + i, main, "btnLogo" + i, -4.5f, 2.5f - 0.9f * i);
			// The items form two columns inside Dialog2. Integer division gives Item1 (9.5, 1),
			// Item2 (10.5, 1), Item3 (9.5, 0), and so on to Item6 (10.5, -1).
			Button ("Item" + i, main, "btnItem" + i, 9.5f + (i - 1) % 2, 1 - (i - 1) / 2, Outfit).transform.parent = dialog.transform;
		}
		Sprite ("Face", 0, 1.2f, Faces, "Spa Baby Smile1");
		Figure ("", 0);
		Sprite ("EyeBall1", -0.2f, 1.2f);
		Sprite ("EyeBall2", 0.2f, 1.2f);
		Button ("Next", main, "btnNext", 10, -2.5f);
	}

	/// <summary>The six garments on a figure at x; mask and glasses start hidden.</summary>
	static void Figure (string prefix, float x) {
		string[] slots = { "Shirt", "Hat", "Short", "Mask", "Glass", "Socks" };
		// Garments are stacked 0.7 apart from y 2: Shirt at 2, Hat at 1.3, Short at 0.6, Mask at
		// -0.1, Glass at -0.8, Socks at -1.5. Each shows its first sprite, such as Hat1.
		for (int i = 0; i < slots.Length; i++) Sprite (prefix + slots [i], x, 2 - 0.7f * i, Outfit, slots [i] + "1");
		Hide (prefix + "Mask");
		Hide (prefix + "Glass");
	}

	static void Booth () {
		GameObject main = Controller<BoothDecorationScript> ("Main");
		Obj ("MainBg").AddComponent<AudioSource> ();
		GameObject bar = Obj ("Bar", -10, -2.36f);
		for (int i = 0; i < Decorations.Length; i++) {
			string deco = Decorations [i];
			Sprite (deco, -3 + 2 * i, 1, Deco [deco], deco + "1");
			// Buttons sit at x -13, -11, -9 and -7 under Bar at x -10, off screen with it.
			Button ("Btn" + deco, main, "btn" + deco, -13 + 2 * i, -2.36f).transform.parent = bar.transform;
		}
		// LightClips finds "Light" by name, so it must come after the decoration sprites are made.
		LightClips ("Light");
		Button ("Next", main, "btnNext", 10, -2.5f);
	}

	static void DriveCar () {
		GameObject main = Controller<MiniGameScript> ("Main");
		main.transform.position = new Vector3 (-1, -1, 0);
		// Main moves to (-1, -1) with a unit Collider2D. The car, also a Collider2D, starts at
		// (-4, -1), 3 units away, so they do not overlap until the car moves.
		main.AddComponent<Collider2D> ();
		string[] ways = { "Left", "Right", "Up", "Down" };
		for (int i = 1; i <= 4; i++) {
			Sprite ("Arrow" + i, 6, 0);
			// Press sends btnLeftDown and so on, and letting go sends the matching Up message.
			// Button1 (Left) is at x 3 and Button4 (Down) at x 6.
			Button ("Button" + i, main, "btn" + ways [i - 1] + "Down", 2 + i, -2.5f).GetComponent<tk2dButton> ().upMessageName = "btn" + ways [i - 1] + "Up";
		}
		// All three cars send btnCar. messageParam 1 to 3 tells them apart, at x -3.79, -3.29 and
		// -2.79.
		for (int i = 1; i <= 3; i++) Button ("Car" + i, main, "btnCar", -3.79f + 0.5f * (i - 1), 2.3f).GetComponent<tk2dButton> ().messageParam = i;
		Button ("Start", main, "btnStart", 4, 2, Names ("Start1", "Start2"), "Start1").GetComponent<tk2dButton> ().enabled = false;
		GameObject car = Sprite ("Car", -4, -1, Cars, "BlackCarRight");
		car.AddComponent<AudioSource> ();
		car.AddComponent<Collider2D> ();
		Hide ("Car");
		Sprite ("Man", -3.78f, 1.67f);
		Hide ("Man");
		Sprite ("Light", 0, 2.5f);
		Hide ("Light");
		Obj ("MainBg").AddComponent<AudioSource> ();
		Particles ("Particles");
		Button ("Next", main, "btnNext", 10, -2.5f);
	}

	static void Final () {
		GameObject main = Controller<FinalScript> ("Main");
		GameObject hand = Button ("Hand", main, "btnSelfie", 3, -1);
		Sprite ("LeftHand", 2.5f, -1);
		Hide ("LeftHand");
		Sprite ("FullFlash", 0, 0);
		Hide ("FullFlash");
		Sprite ("MainBG", 0, 0);
		string[] ends = { "Home", "Retry", "RateUs" };
		for (int i = 0; i < ends.Length; i++) Button (ends [i], main, "btn" + ends [i], -10, 1 - 1.2f * i);
		for (int i = 0; i < Decorations.Length; i++) Sprite (Decorations [i], -3 + 2 * i, 2, Deco [Decorations [i]], Decorations [i] + "1").transform.parent = main.transform;
		LightClips ("Light");
		Sprite ("MobileLight", 3, -0.5f, Deco ["Light"], "Light1");
		LightClips ("MobileLight");
		Figure ("", 0);
		// Two figures are built: plain names at x 0 and Mobile-prefixed names at x 3. This keeps
		// the name lookups below unambiguous.
		Figure ("Mobile", 3);
		foreach (string slot in new [] { "Shirt", "Hat", "Short", "Mask", "Glass", "Socks" }) GameObject.Find (slot).transform.parent = main.transform;
		// The phone's light and figure are parented under the Hand button.
		foreach (string phone in new [] { "MobileLight", "MobileShirt", "MobileHat", "MobileShort", "MobileMask", "MobileGlass", "MobileSocks" }) GameObject.Find (phone).transform.parent = hand.transform;
		Sprite ("EyeBall1", -0.2f, 1.2f).transform.parent = main.transform;
		Sprite ("EyeBall2", 0.2f, 1.2f).transform.parent = main.transform;
	}

	/// <summary>Every scene starts with the ads object, then the scene's controller.</summary>
	static GameObject Controller<T> (string name) where T : MonoBehaviour {
		// The Ads object is made before each scene's controller.
		Obj ("Ads").AddComponent<AdsController> ();
		GameObject main = Obj (name);
		main.AddComponent<T> ();
		return main;
	}

	static GameObject Obj (string name, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, z);
		return go;
	}

	static GameObject Sprite (string name, float x, float y, tk2dSpriteCollectionData collection = null, string sprite = null, float z = 0) {
		GameObject go = Obj (name, x, y, z);
		tk2dSprite s = go.AddComponent<tk2dSprite> ();
		s.Collection = collection;
		// A negative id from the name lookup is clamped to 0, the collection's first name. With no
		// collection, spriteId is left as it is.
		if (collection != null) s.spriteId = Math.Max (0, collection.GetSpriteIdByName (sprite));
		return go;
	}

	static GameObject Button (string name, GameObject target, string message, float x, float y, tk2dSpriteCollectionData collection = null, string sprite = null) {
		GameObject go = Sprite (name, x, y, collection, sprite);
		// Every button also gets an AudioSource. Its messages go to the target object.
		go.AddComponent<AudioSource> ();
		tk2dButton button = go.AddComponent<tk2dButton> ();
		button.targetObject = target;
		button.messageName = message;
		return go;
	}

	/// <summary>Clip lightN shows LightN*2-1, then LightN*2.</summary>
	static void LightClips (string name) {
		// Five clips, light1 to light5, are added to the named object, which must already exist.
		tk2dSpriteAnimator animator = GameObject.Find (name).AddComponent<tk2dSpriteAnimator> ();
		tk2dSpriteCollectionData lights = Deco ["Light"];
		for (int n = 1; n <= 5; n++) {
			// The collection is in ordinal order (Light1, Light10, Light2, ...), so ids are looked
			// up by name. For n = 3 the frames are the ids of Light5 and Light6.
			int[] frames = { lights.GetSpriteIdByName ("Light" + (2 * n - 1)), lights.GetSpriteIdByName ("Light" + 2 * n) };
			animator.clips.Add (new tk2dSpriteAnimationClip { name = "light" + n, frames = frames });
		}
	}

	static void Particles (string name) { Obj (name).AddComponent<ParticleSystem> (); }

	/// <summary>
	/// Throws if the named object is missing or has no tk2dSprite.
	/// </summary>
	static void Hide (string name) { GameObject.Find (name).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0); }

	static string[] Numbered (string prefix, int count) {
		// Numbered("Hat", 3) gives Hat1, Hat2, Hat3.
		return Enumerable.Range (1, count).Select (i => prefix + i).ToArray ();
	}

	static tk2dSpriteCollectionData Names (params string[] names) { return new tk2dSpriteCollectionData (names); }
}
