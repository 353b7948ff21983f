// The washroom, the bath, the room, the dress-up, the car and the final selfie, with the rules and
// error paths they rest on.
using UnityEngine;
using Xunit;

/// <summary>
/// Tests for the two clean-up scenes, where each item dropped on the right basket raises that
/// basket's counter.
/// </summary>
public class CleanUpTests : Play {

	/// <summary>Drags each item of a row (as the scene lays them out) onto the basket.</summary>
	static void PutAway (int count, float row, float basketX, float basketY) {
		for (int i = 0; i < count; i++) {
			// Items sit 8 to a row, 1.2 apart, starting at x -4.2. For example, i = 9 presses at x
			// = -4.2 + 1.2 = -3.0 and y = row - 1.2.
			Drag (-4.2f + 1.2f * (i % 8), row - 1.2f * (i / 8), basketX, basketY);
			// Each drop gets 2.5 seconds of frames before the next press.
			Do ("wait 2.5");
		}
	}

	[Fact]
	public void WashroomItemsGoIntoTheirBasketsThenNextComes () {
		Load ("1_CleanWashroom");
		// Items cannot be dragged straight after loading; they get their Drag component only after
		// about a second.
		Assert.Null (Get ("tool1").GetComponent<Drag> ());
		Do ("wait 1.1");
		Assert.NotNull (Get ("tool7").GetComponent<Drag> ());
		Assert.NotNull (Get ("dress7").GetComponent<ScaleBtnEffect> ());
		Assert.Equal (1, Count ("ad: admob interstitial shown"));
		PutAway (7, 1.8f, 3.9f, -2.6f);
		Assert.Equal (7, CollisionScript.toolCounter);
		Assert.Equal (Get ("ToolBasket").transform, Get ("tool1").transform.parent);
		// After all 7 tools Next is still at x 10, so it waits for the dresses as well.
		At ("Next", 10, -2.5f);
		PutAway (7, 0.3f, -3.9f, -2.5f);
		Do ("wait 1.5");
		// About 1.5 s after the last dress, Next has moved in to x 4 and both baskets have moved
		// out to the sides.
		At ("Next", 4, -2.5f);
		At ("ToolBasket", -7, -2.6f);
		At ("DressBasket", 7, -2.5f);
		Do ("tap Next");
		Assert.Equal ("2_MiniGame1", Level);
		Assert.Equal (2, Count ("ad: admob interstitial loaded"));
	}

	[Fact]
	public void AnItemLetGoAwayFromItsBasketGoesBack () {
		Load ("1_CleanWashroom");
		Do ("wait 1.1");
		// A dress dropped on the tool basket, and a tool dropped on empty floor, both return to
		// where they were picked up.
		Drag (-4.2f, 0.3f, 3.9f, -2.6f);
		At ("dress1", -4.2f, 0.3f);
		Drag (-4.2f, 1.8f, 0, -1);
		At ("tool1", -4.2f, 1.8f);
		Do ("wait 2.5");
		// Neither wrong drop raises a counter, and the dress stays draggable.
		Assert.Equal (0, CollisionScript.dressCounter + CollisionScript.toolCounter);
		Assert.NotNull (Get ("dress1").GetComponent<Drag> ());
	}

	[Fact]
	public void RoomToysAndDressesGoIntoTheirBasketsThenNextComes () {
		Load ("4_CleanRoom");
		Assert.Equal (1, Count ("ad: startapp shown"));
		Do ("wait 1.1");
		PutAway (8, 1.8f, 3.9f, -2.6f);
		// The 10 dresses take two rows, so items 8 and 9 are pressed at y 0.3 - 1.2 = -0.9.
		PutAway (10, 0.3f, -3.9f, -2.5f);
		Assert.Equal (10, CollisionScript.RdressCounter);
		Do ("wait 1.5");
		At ("Next", 4, -2.5f);
		Do ("tap Next");
		Assert.Equal ("5_Dressup", Level);
	}
}

public class BabyBathTests : Play {

	[Fact]
	public void EachStepUnlocksTheNextUntilTheBabyIsClean () {
		Load ("3_BabyBath");
		Do ("wait 1.1");
		// The shampoo is dropped on the baby at (-1, -0.9).
		Drag (3.45f, -2.5f, -1, -0.9f);
		Do ("wait 1.1");
		Assert.Equal ("Shampo2", SpriteName ("Shampo"));
		Assert.True (Sparkles ("Drop"));
		Do ("wait 8");
		Assert.Equal (0.6f, Get ("Foam").transform.localScale.x, 3);
		Assert.Equal (6, Get ("Shampo").transform.position.x, 2);
		// Press and Move are split around a wait because the pointer has to stay on the baby for 3
		// s. The fades being checked build up over that time, which a quick Drag would not give.
		Host.Press (3.45f, -2.7f);
		Host.Move (-1, -0.9f);
		Do ("wait 3");
		Host.Release ();
		Assert.True (Alpha ("Dust5") < 0.6f && Alpha ("SoapBody") > 0.3f);
		Do ("wait 1.5");
		Assert.False (Enabled ("Shower"));
		// Shower stays disabled until this drag off the baby to (3.4, 0); only after it does
		// Shower become enabled.
		Drag (-1, -0.9f, 3.4f, 0);
		Assert.True (Enabled ("Shower"));
		Do ("tap Shower", "wait 7");
		// The dirt and soap alphas end below zero, which shows the fades run past zero instead of
		// stopping there.
		Assert.True (Alpha ("Dust1") < 0 && Alpha ("SoapBody") < 0 && Alpha ("Foam") < 0.01f && Alpha ("Bubl2") > 0.99f);
		Assert.False (Sparkles ("Water"));
		Drag (3.42f, -0.23f, -1, -0.9f);
		Host.Press (0.55f, 2.2f);
		Host.Move (-1, -0.5f);
		Do ("wait 6");
		Host.Release ();
		Assert.True (Alpha ("Bubl1") < 0);
		Assert.Equal ("Spa Baby Smile2", SpriteName ("Face"));
		Do ("wait 1");
		At ("Next", 4, -2.5f);
		Do ("tap Next");
		Assert.Equal ("4_CleanRoom", Level);
	}

	[Fact]
	public void LetGoEarlyAndTheItemGoesBackAndTheBabyWaits () {
		Load ("3_BabyBath");
		Do ("wait 1.1");
		// Let go at (1, 1.5), away from the baby, the shampoo returns to its start.
		Drag (3.45f, -2.5f, 1, 1.5f);
		At ("Shampo", 3.45f, -2.5f);
		// The same drag that enables Shower in the full run leaves the baby in place and Shower
		// disabled when the steps before it were skipped.
		Drag (-1, -0.9f, 3.4f, 0);
		At ("Baby", -1, -0.9f);
		Assert.False (Enabled ("Shower"));
	}

	[Fact]
	public void DraggingTheBackgroundMovesTheEyesAndPlaysTheParticles () {
		Load ("3_BabyBath");
		Vector3 eye = Get ("EyeBall1").transform.position;
		Host.Press (-3, -2.5f);
		Host.Move (-4, -2.5f);
		Assert.True (Sparkles ("DragParticles"));
		At ("DragParticles", -4, -2.5f);
		Assert.NotEqual (eye, Get ("EyeBall1").transform.position);
		Host.Release ();
		Assert.False (Sparkles ("DragParticles"));
	}

	[Fact]
	public void TappingAFloatingBubblePopsIt () {
		Load ("3_BabyBath");
		Do ("wait 2");
		Vector3 at = Get ("Bubble1").transform.position;
		// After 2 s the bubble is no longer at x 3, so the tap below hits it where it has floated
		// to.
		Assert.NotEqual (3, at.x);
		Host.Press (at.x, at.y);
		Assert.Null (Get ("Bubble1"));
		Assert.NotNull (Get ("Pop(Clone)"));
		Assert.True (Sounds ("Towel"));
	}
}

public class DressupTests : Play {

	[Fact]
	public void OpeningEveryCategoryBringsNextWhichCarriesTheOutfit () {
		Load ("5_Dressup");
		// Logo1 opens the shirts. The dialog with the items slides in and the other category
		// buttons are disabled.
		Do ("tap Logo1", "wait 1");
		Assert.Equal ("Shirt3", SpriteName ("Item3"));
		At ("Dialog2", 3.9f, -0.4f);
		Assert.False (Enabled ("Logo2"));
		Do ("tap Item3");
		Assert.Equal ("Shirt3", SpriteName ("Shirt"));
		// Picking an item shows the second smile face for about a second, then the first face
		// again, and re-enables the categories.
		Assert.Equal ("Spa Baby Smile2", SpriteName ("Face"));
		Assert.True (Enabled ("Logo2"));
		Do ("wait 1.1");
		Assert.Equal ("Spa Baby Smile1", SpriteName ("Face"));
		// Categories 2 to 5 each get their second item. Choosing glasses after the mask hides the
		// mask, so Mask is left out of the names checked below.
		for (int i = 2; i <= 5; i++) Do ("tap Logo" + i, "tap Item2");
		Do ("wait 1");
		// After five categories Next is still off screen; it comes in only after the sixth.
		At ("Next", 10, -2.5f);
		Do ("tap Logo6", "tap Item6", "wait 1");
		At ("Next", 4, -2.5f);
		Assert.Equal (new [] { "Hat2", "Short2", "Glass2", "Socks6" }, new [] { SpriteName ("Hat"), SpriteName ("Short"), SpriteName ("Glass"), SpriteName ("Socks") });
		int[] ids = { Sprite ("Shirt").spriteId, Sprite ("Hat").spriteId, Sprite ("Short").spriteId, Sprite ("Mask").spriteId, Sprite ("Glass").spriteId, Sprite ("Socks").spriteId };
		Do ("tap Next");
		GameManager game = GameManager.Instance;
		// Next copies each garment's spriteId into GameManager, in the order shirt, hat, shorts,
		// mask, glass, socks. The final scene reads them from there.
		Assert.Equal (ids, new [] { game.shirtid, game.hatid, game.shortsid, game.maskid, game.glassid, game.socksid });
		Assert.Equal ("6_BoothDecoration", Level);
	}

	[Fact]
	public void AnItemBeforeAnyCategoryChangesNoGarment () {
		Load ("5_Dressup");
		Do ("tap Item4");
		// With no category open, every slot keeps its first sprite and the face does not change.
		foreach (string slot in new [] { "Shirt", "Hat", "Short", "Mask", "Glass", "Socks" }) Assert.Equal (slot + "1", SpriteName (slot));
		Assert.Equal ("Spa Baby Smile2", SpriteName ("Face"));
	}

	[Fact]
	public void MaskAndGlassesExcludeEachOther () {
		Load ("5_Dressup");
		Do ("tap Logo4", "tap Item3");
		// A mask fades the glasses out and sets glassOrmask; glasses do the reverse and clear it.
		Assert.Equal (new [] { 1f, 0f }, new [] { Alpha ("Mask"), Alpha ("Glass") });
		Assert.True (GameManager.Instance.glassOrmask);
		Do ("tap Logo5", "tap Item1");
		Assert.Equal (new [] { 0f, 1f }, new [] { Alpha ("Mask"), Alpha ("Glass") });
		Assert.False (GameManager.Instance.glassOrmask);
	}
}

public class DriveCarTests : Play {

	[Fact]
	public void PickStartAndSteerToTheGoal () {
		Load ("7_MiniGame2");
		Do ("tap Start", "tap Button2", "wait 0.5");
		// Tapping Start before a car is picked leaves the car where it is, and Start becomes
		// disabled.
		Assert.False (Enabled ("Start"));
		At ("Car", -4, -1);
		Do ("tap Car3");
		Assert.Equal ("WhiteCarRight", SpriteName ("Car"));
		At ("Man", -2.78f, 1.67f);
		// Holding a direction straight after Start moves nothing; the arrows work only after the
		// 1.5 s wait.
		Do ("tap Start", "hold Button2 0.5");
		At ("Car", -4, -1);
		Do ("wait 1.5");
		Assert.True (Enabled ("Button1"));
		Do ("hold Button3 0.5");
		// Half a second of holding moves the car 0.5, so it travels 1 unit per second and turns
		// its sprite to match the direction.
		At ("Car", -4, -0.5f);
		Assert.Equal ("WhiteCarUp", SpriteName ("Car"));
		Do ("hold Button4 0.5", "hold Button1 0.5");
		// Down brings the car back to y -1, then left takes x from -4 to -4.5.
		At ("Car", -4.5f, -1);
		Assert.Equal ("WhiteCarLeft", SpriteName ("Car"));
		Do ("hold Button2 4");
		// Holding right for 4 s from -4.5 would reach 0.5, yet the car stops near -2 and the arrow
		// is disabled, so reaching the goal ends the drive.
		Assert.Equal (-2, Get ("Car").transform.position.x, 1);
		Assert.False (Enabled ("Button2"));
		Do ("wait 1");
		At ("Next", 4, -2.5f);
		Do ("tap Next");
		Assert.Equal ("8_Final", Level);
	}
}

public class FinalTests : Play {

	[Fact]
	public void TheSelfieShowsTheChoicesThenHomeRestartsTime () {
		GameManager game = GameManager.Instance;
		// The choices are written to GameManager before Load, so the final scene's first frame
		// uses them.
		game.shirtid = 21; game.hatid = 8; game.maskid = 14; game.glassOrmask = true; game.decoBalloon = 2; game.decoLight = 3;
		Load ("8_Final");
		Assert.Equal (new [] { "Shirt4", "Hat3", "Mask3", "Balloon3" }, new [] { SpriteName ("Shirt"), SpriteName ("Hat"), SpriteName ("Mask"), SpriteName ("Balloon") });
		Assert.Equal (new [] { "Shirt4", "Hat3", "Mask3" }, new [] { SpriteName ("MobileShirt"), SpriteName ("MobileHat"), SpriteName ("MobileMask") });
		Assert.Equal (new [] { 1f, 0f }, new [] { Alpha ("Mask"), Alpha ("Glass") });
		Assert.Equal ("light2", Clip ("MobileLight"));
		Do ("tap Hand", "wait 0.1");
		Assert.Equal (1, Alpha ("FullFlash"));
		Assert.False (Enabled ("Hand"));
		Do ("wait 4");
		Assert.Equal (0, Alpha ("FullFlash"));
		Assert.Equal (new Vector3 (0.7f, 0.81f, 0).ToString (), Get ("Main(Clone)").transform.localScale.ToString ());
		Assert.Equal (35, RotZ ("Main(Clone)"), 1);
		At ("RateUs", -3.69f, -1.4f);
		// The selfie leaves time paused; Home and Retry both set timeScale back to 1 as they
		// change scene.
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Count ("ad: chartboost interstitial shown"));
		Do ("tap Home");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("0_MainMenu", Level);
	}

	[Fact]
	public void RetryRestartsTimeAndTheGame () {
		Load ("8_Final");
		Do ("tap Hand", "wait 4");
		Assert.Equal (0, Time.timeScale);
		Do ("tap Retry");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("1_CleanWashroom", Level);
	}

	[Fact]
	public void TheLightChosenAtTheBoothPlaysOnTheSelfie () {
		foreach (int light in new [] { 2, 5 }) {
			Load ("6_BoothDecoration");
			Do ("tap BtnBalloon", "tap BtnGift", "tap BtnBooth", "wait 1");
			for (int i = 0; i < light; i++) Do ("tap BtnLight");
			// Next stores the frame shown: light 2's first (Light3), light 5's second (Light10).
			if (light == 5) Do ("wait 0.6");
			// Each pass plays through the car game to reach the final scene, which reads the light
			// the booth stored.
			Do ("tap Next", "tap Car1", "tap Start", "wait 1.5", "hold Button2 5", "wait 1", "tap Next");
			Assert.Equal ("8_Final", Level);
			// The booth light and its copy on the phone both play the clip for the number of taps.
			Assert.Equal (new [] { "light" + light, "light" + light }, new [] { Clip ("Light"), Clip ("MobileLight") });
		}
	}
}
