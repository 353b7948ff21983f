// Stand-ins for the four ad SDKs (Google Mobile Ads, Chartboost, StartApp, Leadbolt's AdController).
// Ad services are not rebuilt: no ad is ever served. Each call prints one line of what was asked, and
// an interstitial or StartApp ad is shown only after it was loaded.
using System;

namespace GoogleMobileAds.Api {
	public enum AdSize { SmartBanner }
	public enum AdPosition { Top }

	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class BannerView {
		public BannerView (string adUnitId, AdSize size, AdPosition position) { }
		public void LoadAd (AdRequest request) { Console.WriteLine ("ad: admob banner loaded"); }
		public void Show () { Console.WriteLine ("ad: admob banner shown"); }
		public void Hide () { Console.WriteLine ("ad: admob banner hidden"); }
	}

	public class InterstitialAd {
		bool loaded;
		public InterstitialAd (string adUnitId) { }
		public void LoadAd (AdRequest request) { loaded = true; Console.WriteLine ("ad: admob interstitial loaded"); }
		public void Show () {
			Console.WriteLine (loaded ? "ad: admob interstitial shown" : "ad: admob interstitial not loaded");
			loaded = false;
		}
	}
}

namespace ChartboostSDK {
	public enum CBLocation { Default }

	public static class Chartboost {
		static bool cached;
		public static void cacheInterstitial (CBLocation location) { cached = true; Console.WriteLine ("ad: chartboost interstitial cached"); }
		public static void showInterstitial (CBLocation location) {
			Console.WriteLine (cached ? "ad: chartboost interstitial shown" : "ad: chartboost interstitial not cached");
			cached = false;
		}
	}
}

namespace StartApp {
	public static class StartAppWrapper {
		static bool loaded;
		public static void init () { Console.WriteLine ("ad: startapp started"); }
		public static void loadAd () { loaded = true; Console.WriteLine ("ad: startapp loaded"); }
		public static void showAd () {
			Console.WriteLine (loaded ? "ad: startapp shown" : "ad: startapp not loaded");
			loaded = false;
		}
	}
}

public static class AdController {
	public const int TYPE_DISPLAY = 1;
	public static void initAdWithSectionId (string sectionId, int type) { Console.WriteLine ("ad: leadbolt section " + sectionId); }
	public static void loadAd () { Console.WriteLine ("ad: leadbolt loaded"); }
}
