// Find the toy and decorate the booth.
using UnityEngine;
using Xunit;

public class FindToyTests : Play {

	[Fact]
	public void BasketFourHoldsTheToyThroughTheShuffleAndWins () {
		Load ("2_MiniGame1");
		Do ("wait 1");
		// After 1 s the toy is a child of Basket4. After 5 s it still shares the basket's x, so it
		// followed the basket through the shuffle.
		Assert.Equal (Get ("Basket4").transform, Get ("Toy").transform.parent);
		Do ("wait 4");
		Assert.Equal (Get ("Basket4").transform.position.x, Get ("Toy").transform.position.x, 3);
		// The tap at 5 s falls during the shuffle. By 10 s the select text is centred and Basket4
		// is still disabled; both baskets checked are enabled by 12 s.
		Do ("tap Basket4", "wait 5");
		Assert.Equal (0, Get ("SelectText").transform.position.x, 1);
		Assert.False (Enabled ("Basket4"));
		Do ("wait 2");
		Assert.True (Enabled ("Basket1") && Enabled ("Basket4"));
		Vector3 toy = Get ("Toy").transform.position;
		Do ("tap Basket4", "wait 1.2");
		Assert.True (Sounds ("Win") && Sparkles ("Particles"));
		// The winning tap lifts Basket4 to y -0.65, while the toy keeps its height.
		Assert.Equal (toy.y, Get ("Toy").transform.position.y, 3);
		Assert.Equal (-0.65f, Get ("Basket4").transform.position.y, 2);
		Do ("wait 4.5");
		At ("Next", 4, -2.5f);
		At ("Retry", -4, -2.5f);
		Do ("tap Next");
		Assert.Equal ("3_BabyBath", Level);
	}

	[Fact]
	public void AnotherBasketLosesAndRetryPlaysAgain () {
		Load ("2_MiniGame1");
		// The 12 s wait reaches the point where the baskets are enabled. After the wrong pick, a
		// tap on Basket4 brings no win.
		Do ("wait 12", "tap Basket2", "tap Basket4", "wait 1.2");
		Assert.True (Sounds ("Lose"));
		Assert.False (Sounds ("Win"));
		Assert.Equal (-0.65f, Get ("Basket2").transform.position.y, 2);
		Do ("wait 4.5", "tap Retry");
		Assert.Equal ("2_MiniGame1", Level);
		// Retry reloads the scene, which puts Basket4 back at y 3.
		Assert.Equal (3, Get ("Basket4").transform.position.y, 2);
	}
}

public class BoothTests : Play {

	[Fact]
	public void EachDecorationCyclesAndNextCarriesTheIds () {
		Load ("6_BoothDecoration");
		Do ("wait 1");
		At ("Bar", 0, -2.36f);
		// One balloon tap shows Balloon1, and two light taps play light2. Next stays at x 10 until
		// the booth is tapped too.
		Do ("tap BtnBalloon", "tap BtnLight", "tap BtnLight", "tap BtnGift", "wait 1");
		Assert.Equal ("Balloon1", SpriteName ("Balloon"));
		Assert.Equal ("light2", Clip ("Light"));
		At ("Next", 10, -2.5f);
		Do ("tap BtnBooth", "wait 1");
		At ("Next", 4, -2.5f);
		int[] ids = { Sprite ("Balloon").spriteId, Sprite ("Light").spriteId, Sprite ("Gift").spriteId, Sprite ("Booth").spriteId };
		Do ("tap Next");
		GameManager game = GameManager.Instance;
		Assert.Equal (ids, new [] { game.decoBalloon, game.decoLight, game.decoGift, game.decoBooth });
		Assert.Equal ("7_MiniGame2", Level);
	}

	[Fact]
	public void CountersWrapFromFiveToOne () {
		Load ("6_BoothDecoration");
		foreach (string deco in new [] { "Balloon", "Light", "Gift", "Booth" }) {
			for (int i = 1; i <= 5; i++) Do ("tap Btn" + deco);
			// Case is ignored because the light's clip names are lower case, as light2 above
			// shows.
			Assert.Equal (deco + "5", Shown (deco), true);
			Do ("tap Btn" + deco);
			Assert.Equal (deco + "1", Shown (deco), true);
		}
	}

	/// <summary>A decoration's sprite; the light's sprite is a frame of its clip, so the clip.</summary>
	static string Shown (string deco) { return deco == "Light" ? Clip ("Light") : SpriteName (deco); }
}
