/*
 * Drives the main menu: it starts the background music, shows the logo on the first visit or the
 * menu animations on later ones, and handles the menu buttons. StartMenuObjects launches looping
 * tweens and fires one selfie blink through btnSelfie, which Capture undoes 0.2 s later. Play,
 * FunStuff and RateUs hand off to a scene load or to AdsHandler.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class MainMenuEffects : MonoBehaviour 
{
	void Start()
	{
		// Checking isPlaying avoids restarting the music when it is already playing on entry.
		if (!GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("BgSound").GetComponent<AudioSource>().Play();
		}

		// When b_IsFirstTime is false the logo has not run yet. It is set true before StartLogo,
		// so later returns to the menu skip the logo.
		if(!GameManager.Instance.b_IsFirstTime)
		{
			GameManager.Instance.b_IsFirstTime = true;
			GameObject.Find("LogoObject").GetComponent<Logo>().StartLogo();
		}
		else
		{
			// On later visits the menu is placed at the origin directly instead of after the logo.
			GameObject.Find("MainMenu").transform.position = new Vector2(0f,0f);
			StartMenuObjects();
		}
		Screen.fullScreen = false;
	}

	void btnSelfie()
	{
		GameObject.Find("Hand").GetComponent<AudioSource>().Play();
		// The BlinkEffect component is destroyed here and re-added in Capture, which restarts it.
		Destroy(GameObject.Find("Blink").GetComponent<BlinkEffect>());
		GameObject.Find("Hand").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Blink").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("Hand").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Hand").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Mobile"));
		StartCoroutine(Capture());
	}
	IEnumerator Capture()
	{
		yield return new WaitForSeconds(0.2f);
		// After 0.2 s everything btnSelfie changed is undone, except that the Hand sprite becomes
		// Mobile1 rather than its earlier sprite.
		GameObject.Find("Blink").AddComponent<BlinkEffect>();
		GameObject.Find("Hand").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Blink").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("Hand").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Hand").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Mobile1"));
	}

	void btnPlay()
	{
		// Play does nothing while the exit dialog flag is set.
		if(!GameManager.Instance.b_ExitDialogEnable)
		{
			GameObject.Find("Play").GetComponent<AudioSource>().Play();
			Application.LoadLevel("1_CleanWashroom");
		}
	}

	void btnFunStuff()
	{
		GameObject.Find("FunStuff").GetComponent<AudioSource>().Play();
		AdsHandler.Instance.LoadMoreFun();
	}

	void btnRateUs()
	{
		GameObject.Find("RateUs").GetComponent<AudioSource>().Play();
		AdsHandler.Instance.RateUs();
	}

	/// <summary>
	/// Public so that code outside this class can start the menu; Start calls it only on visits
	/// after the first.
	/// </summary>
	public void StartMenuObjects()
	{
		iTween.ScaleTo(GameObject.Find("Hand"), iTween.Hash("x",1.02f,"y",1.02f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong));
		iTween.MoveTo(GameObject.Find("BabyBooth"),iTween.Hash("x",2.45f,"y",-0.23f,"time",1f,"delay",0.5f,"easetype",iTween.EaseType.easeOutBounce));
		iTween.MoveTo(GameObject.Find("Play"),iTween.Hash("x",1.02f,"y",-1.39f,"time",1f,"delay",1f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(GameObject.Find("RateUs"),iTween.Hash("x",0.31f,"y",-2.45f,"time",1f,"delay",1.5f,"easetype",iTween.EaseType.easeInBounce));
		iTween.MoveTo(GameObject.Find("FunStuff"),iTween.Hash("x",1.7f,"y",-2.45f,"time",1f,"delay",1.5f,"easetype",iTween.EaseType.easeInBounce));
		iTween.ScaleTo(GameObject.Find("BabyBooth"), iTween.Hash("x",1.05f,"y",1.05f,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong));
		iTween.RotateTo(GameObject.Find("Thread1"),iTween.Hash("z",-5f,"speed",6f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.RotateTo(GameObject.Find("Thread2"),iTween.Hash("z",-5f,"speed",6f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.RotateTo(GameObject.Find("Balloon1"),iTween.Hash("z",-5f,"speed",3f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.RotateTo(GameObject.Find("Balloon2"),iTween.Hash("z",-7f,"speed",3.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		// Ends by triggering one selfie flash as the menu appears.
		btnSelfie();
	}
}
