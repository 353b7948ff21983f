// The main menu, its store links, the exit dialog and the ads calls.
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void FirstVisitPlaysTheLogoThenStartsTheMenu () {
		Load ("0_MainMenu");
		// The music plays right at load, while Fun still has zero width.
		Assert.True (Sounds ("BgSound"));
		Assert.Equal (0, Get ("Fun").transform.localScale.x);
		Do ("wait 0.5");
		// Kids is shown by 0.5 s, but Studio only by 1.5 s, when the hat animation is playing.
		Assert.Equal (1, Get ("Kids").transform.localScale.x);
		Assert.Equal (0, Get ("Studio").transform.localScale.x);
		Do ("wait 1");
		Assert.Equal (1, Get ("Studio").transform.localScale.x);
		Assert.True (Get ("HatAnim").GetComponent<tk2dSpriteAnimator> ().Playing);
		// The menu slides in from x -10 and is in place at 3.49 s, the waits summed.
		At ("MainMenu", -10, 0);
		Do ("wait 1.99");
		At ("MainMenu", 0, 0);
		// Until 3.69 s the hand shows Mobile, is disabled and Blink has no effect yet. After that
		// the hand shows Mobile1, is enabled and Blink has its effect.
		Assert.Equal ("Mobile", SpriteName ("Hand"));
		Assert.False (Enabled ("Hand"));
		Assert.Null (Get ("Blink").GetComponent<BlinkEffect> ());
		Do ("wait 0.2");
		Assert.Equal ("Mobile1", SpriteName ("Hand"));
		Assert.True (Enabled ("Hand"));
		Assert.NotNull (Get ("Blink").GetComponent<BlinkEffect> ());
		Do ("wait 3");
		At ("Play", 1.02f, -1.39f);
		At ("RateUs", 0.31f, -2.45f);
		At ("FunStuff", 1.7f, -2.45f);
		At ("BabyBooth", 2.45f, -0.23f);
		Assert.NotEqual (0, RotZ ("Thread1"));
		Assert.NotEqual (1, Get ("Hand").transform.localScale.x);
		// Each of these ad calls happens exactly once on a first visit.
		foreach (string ad in new [] { "chartboost interstitial cached", "admob banner shown", "admob interstitial loaded", "startapp loaded" }) {
			Assert.Equal (1, Count ("ad: " + ad));
		}
	}

	[Fact]
	public void LaterVisitsPlaceTheMenuAtOnceAndKeepOneBgSound () {
		Load ("0_MainMenu");
		Do ("wait 4");
		GameObject music = Get ("BgSound");
		Load ("8_Final");
		// The final scene's Hand and Home taps lead back to the menu. This time the menu is
		// already in place after 0.02 s, and Kids stays at zero width, so the logo is not
		// replayed.
		Do ("tap Hand", "wait 4", "tap Home", "wait 0.02");
		Assert.Equal ("0_MainMenu", Level);
		At ("MainMenu", 0, 0);
		Assert.Equal (0, Get ("Kids").transform.localScale.x);
		Assert.Same (music, Get ("BgSound"));
		Assert.True (Sounds ("BgSound"));
		// Renaming the kept music object leaves nothing named BgSound, so the return made no
		// second copy.
		music.name = "Old";
		Assert.Null (Get ("BgSound"));
		// The banner is shown once over both visits.
		Assert.Equal (1, Count ("ad: admob banner shown"));
	}

	[Fact]
	public void PlayLoadsTheWashroom () {
		Load ("0_MainMenu");
		Do ("tap Play");
		Assert.Equal ("1_CleanWashroom", Level);
	}

	[Fact]
	public void RateUsAndFunStuffAskForTheStorePages () {
		Load ("0_MainMenu");
		Do ("tap RateUs", "tap FunStuff");
		Assert.Equal (new [] { "market://details?id=com.examplestudio.baby.booth.selfie", "market://search?q=pub:Example Studio" }, Host.Urls);
	}

	[Fact]
	public void BackOpensTheExitDialogNoClosesItYesQuits () {
		Load ("0_MainMenu");
		Do ("key Escape", "wait 0.3");
		// Escape slides the dialog to the centre within 0.3 s. No sends it back to x 10 without
		// quitting. Yes quits straight after a second Escape, with no wait between them.
		At ("ExitDialog", 0, 0);
		Assert.True (GameManager.Instance.b_ExitDialogEnable);
		Do ("tap No", "wait 0.3");
		At ("ExitDialog", 10, 0);
		Assert.False (GameManager.Instance.b_ExitDialogEnable);
		Assert.False (Host.QuitRequested);
		Do ("key Escape", "tap Yes");
		Assert.True (Host.QuitRequested);
	}

	[Fact]
	public void NothingLeavesTheGameWhileTheExitDialogIsOpen () {
		Load ("0_MainMenu");
		Do ("key Escape", "tap RateUs", "tap FunStuff", "tap Play", "wait 0.1");
		// With the dialog open, no tap sends a link or changes the scene; a RateUs tap after
		// loading the final scene sends nothing either.
		Assert.Empty (Host.Urls);
		Assert.Equal ("0_MainMenu", Level);
		Load ("8_Final");
		Do ("tap RateUs");
		Assert.Empty (Host.Urls);
	}
}

public class AdsTests : Play {

	[Fact]
	public void ConditionalInterstitialShowsThenLoadsInTurn () {
		Load ("0_MainMenu");
		AdsController.ShowAdmobInterstitialConditionaly ();
		AdsController.ShowAdmobInterstitialConditionaly ();
		AdsController.ShowAdmobInterstitialConditionaly ();
		// Loading the menu already logs one interstitial load. The three calls then show, load and
		// show in turn, giving two shown and two loaded.
		Assert.Equal (2, Count ("ad: admob interstitial shown"));
		Assert.Equal (2, Count ("ad: admob interstitial loaded"));
		Assert.Equal (0, Count ("ad: admob interstitial not loaded"));
	}

	[Fact]
	public void TheOtherCallsReachTheirStandIns () {
		Load ("0_MainMenu");
		AdsController.ShowAdmobInterstitial ();
		AdsController.showChartboost ();
		AdsController.showLeadboltAlert ();
		AdsController.ShowLeadboltInterstitial ();
		AdsHandler.Instance.ShowStartApp ();
		AdsHandler.Instance.HideAdmob ();
		foreach (string ad in new [] { "admob interstitial shown", "chartboost interstitial shown", "leadbolt section Enter Ad ID", "startapp shown", "admob banner hidden" }) {
			Assert.Contains ("ad: " + ad, Printed);
		}
		Assert.Equal (2, Count ("ad: leadbolt loaded"));
	}
}
