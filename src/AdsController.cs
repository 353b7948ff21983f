/*
 * Passes the ad IDs set in the inspector to the shared AdsHandler singleton and exposes static
 * calls so other scripts can trigger ads without a reference to this component.
 */
using UnityEngine;

public class AdsController : MonoBehaviour {

	public string AdmobBanner = "Enter Ad ID";
	public string AdmobIntstl = "Enter Ad ID";
	public string LbIntstl = "Enter Ad ID";
	public string LbAlert = "Enter Ad ID";
	public string StartAppId = "Enter In Asset-> Resources-> DataFile";

	void Start () {
		AdsHandler.Instance.lcAdmobBanner = AdmobBanner;
		AdsHandler.Instance.lcAdmobIntstl = AdmobIntstl;
		AdsHandler.Instance.lcLbIntstl = LbIntstl;
		AdsHandler.Instance.lcLbAlert = LbAlert;
		// FirstTimeFlag lives on the singleton, so loading this scene again does not initialise
		// the ads a second time. The IDs are copied first because initialisation reads them.
		if (!AdsHandler.Instance.FirstTimeFlag) {
			AdsHandler.Instance.InitializeAds ();
			AdsHandler.Instance.FirstTimeFlag = true;
		}
	}

	public static void showChartboost(){
		AdsHandler.Instance.ShowChartboost ();
		Debug.Log ("Show Chartboost Called!");
	}

	/// <summary>
	/// Alternates on AdmobAdsFlag, which starts true. One call shows the loaded interstitial and
	/// clears the flag, the next builds and loads a fresh one and sets the flag, and the call after
	/// that shows again.
	/// </summary>
	public static void ShowAdmobInterstitialConditionaly(){
		if (AdsHandler.Instance.AdmobAdsFlag) {
			Debug.Log ("Show Admob Interstitial Called!");
			AdsHandler.Instance.ShowAdmobInterstitial ();
			AdsHandler.Instance.AdmobAdsFlag = !AdsHandler.Instance.AdmobAdsFlag;
		} else {
			AdsHandler.Instance.InitializeAdmobInterstitial ();
			AdsHandler.Instance.AdmobAdsFlag = !AdsHandler.Instance.AdmobAdsFlag;
		}
	}

	public static void ShowAdmobInterstitial(){
		Debug.Log ("Show Admob Interstitial Called!");
		AdsHandler.Instance.ShowAdmobInterstitial ();
	}

	public static void showLeadboltAlert(){
		AdsHandler.Instance.ShowLeadboltAlert ();
		Debug.Log ("Show LeadboltAlert Called!");
	}

	public static void ShowLeadboltInterstitial(){
		Debug.Log ("Show LeadboltInterstitial Called!");
		AdsHandler.Instance.ShowLeadboltInterstitial ();
	}
}
