/*
 * Keeps all ad state in one lazily created singleton: the ID strings, the banner, the interstitial
 * and two flags. InitializeAds prepares each network in turn, and the show methods display what
 * was prepared. The IDs must therefore be assigned before initialisation, and initialisation must
 * run before any show call. The two store-link methods do nothing while the exit dialog flag is
 * set.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;

public class AdsHandler {

	private static AdsHandler instance;
	public bool FirstTimeFlag;
	public string lcAdmobBanner;
	public string lcAdmobIntstl;
	public string lcLbAlert;
	public string lcLbIntstl;
	private BannerView banner;
	public InterstitialAd interstitial;
	/// <summary>
	/// Starts true so that the first conditional call shows the interstitial instead of reloading
	/// it.
	/// </summary>
	public bool AdmobAdsFlag = true;

	private AdsHandler(){
	}

	public static AdsHandler Instance {
		get {
			if (instance == null) {
				instance = new AdsHandler ();
			}
			return instance;
		}
	}

	public void InitializeAds(){
		InitializeChartboost ();
		InitializeAdmobBanner ();
		InitializeAdmobInterstitial ();
		InitializeStartApp ();
	}

	private void InitializeStartApp(){
		StartApp.StartAppWrapper.init ();
		StartApp.StartAppWrapper.loadAd ();
	}

	public void ShowStartApp(){
		StartApp.StartAppWrapper.showAd ();
		// Loads the next ad right after showing one so that a later call has an ad ready.
		StartApp.StartAppWrapper.loadAd ();
	}

	public void ShowExitAd(){
	}

	public void InitializeChartboost(){
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	public void ShowChartboost(){
		Chartboost.showInterstitial (CBLocation.Default);
	}

	public void InitializeAdmobBanner(){
		banner = new BannerView (lcAdmobBanner, AdSize.SmartBanner, AdPosition.Top);
		banner.LoadAd (createAdRequest ());
		banner.Show ();
	}

	public void InitializeAdmobInterstitial(){
		interstitial = new InterstitialAd (lcAdmobIntstl);
		interstitial.LoadAd (createAdRequest ());
	}

	/// <summary>
	/// Expects InitializeAdmobInterstitial to have run already; until then interstitial is null.
	/// </summary>
	public void ShowAdmobInterstitial(){
		interstitial.Show ();
	}

	private AdRequest createAdRequest(){
		return new AdRequest.Builder ().Build ();
	}

	public void VisibleAdmob(){
		banner.Show ();
	}

	public void HideAdmob(){
		banner.Hide ();
	}

	public void ShowLeadboltAlert(){
		// Each call sets the section ID again and then loads, so whichever of these two methods
		// ran last decides which section is loaded.
		AdController.initAdWithSectionId (lcLbAlert, AdController.TYPE_DISPLAY);
		AdController.loadAd ();
	}

	public void ShowLeadboltInterstitial(){
		AdController.initAdWithSectionId (lcLbIntstl, AdController.TYPE_DISPLAY);
		AdController.loadAd ();
	}

	public void RateUs(){
		if (!GameManager.Instance.b_ExitDialogEnable) {
			Application.OpenURL ("market://details?id=com.examplestudio.baby.booth.selfie");
		}
	}

	public void LoadMoreFun(){
		if (!GameManager.Instance.b_ExitDialogEnable) {
			Application.OpenURL ("market://search?q=pub:Example Studio");
		}
	}
}
