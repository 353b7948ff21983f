/*
 * Builds the final dressed-up scene from choices stored on GameManager.Instance, then runs a
 * one-shot selfie sequence. Start copies the stored decoration and clothing sprite ids onto named
 * sprites and onto their "Mobile" copies, and picks a light animation. btnSelfie clones this
 * object into temp and starts Scale. The completion of Scale's tween calls Stop, and the
 * completion of Stop's last tween calls Zero, which freezes game time. btnHome and btnRetry
 * restore time before loading a scene. Tween callbacks are found by method-name strings, so
 * renaming Stop or Zero silently breaks the chain.
 */
using UnityEngine;
using System.Collections;

public class FinalScript : MonoBehaviour 
{
	/// <summary>
	/// Clone made by btnSelfie; Scale reads it after its 0.3 s wait, so Scale must only start after
	/// temp is assigned.
	/// </summary>
	GameObject temp;

	void Start () 
	{
		// Pulses Hand to 1.02 scale and back with no end; btnSelfie stops it with iTween.Stop.
		iTween.ScaleTo(GameObject.Find("Hand"), iTween.Hash("x",1.02f,"y",1.02f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong));

		GameObject.Find("Balloon").GetComponent<tk2dSprite>().spriteId = GameManager.Instance.decoBalloon;
		GameObject.Find("Booth").GetComponent<tk2dSprite>().spriteId = GameManager.Instance.decoBooth;
		GameObject.Find("Gift").GetComponent<tk2dSprite>().spriteId = GameManager.Instance.decoGift;
		GameObject.Find("Light").GetComponent<tk2dSprite>().spriteId = GameManager.Instance.decoLight;

		// decoLight ids are paired onto five clips: 0 and 2 play light1, 3 and 4 light2, 5 and 6
		// light3, 7 and 8 light4, 9 and 1 light5; any other id leaves both animators untouched.
		// The same clip goes to Light and MobileLight so the two copies match.
		if(GameManager.Instance.decoLight == 0 || GameManager.Instance.decoLight == 2)
		{
			GameObject.Find("Light").GetComponent<tk2dSpriteAnimator>().Play("light1");
			GameObject.Find("MobileLight").GetComponent<tk2dSpriteAnimator>().Play("light1");
		}
		if(GameManager.Instance.decoLight == 3 || GameManager.Instance.decoLight == 4)
		{
			GameObject.Find("Light").GetComponent<tk2dSpriteAnimator>().Play("light2");
			GameObject.Find("MobileLight").GetComponent<tk2dSpriteAnimator>().Play("light2");
		}
		if(GameManager.Instance.decoLight == 5 || GameManager.Instance.decoLight == 6)
		{
			GameObject.Find("Light").GetComponent<tk2dSpriteAnimator>().Play("light3");
			GameObject.Find("MobileLight").GetComponent<tk2dSpriteAnimator>().Play("light3");
		}
		if(GameManager.Instance.decoLight == 7 || GameManager.Instance.decoLight == 8)
		{
			GameObject.Find("Light").GetComponent<tk2dSpriteAnimator>().Play("light4");
			GameObject.Find("MobileLight").GetComponent<tk2dSpriteAnimator>().Play("light4");
		}
		if(GameManager.Instance.decoLight == 9 || GameManager.Instance.decoLight == 1)
		{
			GameObject.Find("Light").GetComponent<tk2dSpriteAnimator>().Play("light5");
			GameObject.Find("MobileLight").GetComponent<tk2dSpriteAnimator>().Play("light5");
		}

		GameObject.Find("Shirt").GetComponent<tk2dSprite>().spriteId = GameManager.Instance.shirtid;
		GameObject.Find("Hat").GetComponent<tk2dSprite>().spriteId = GameManager.Instance.hatid;
		GameObject.Find("Mask").GetComponent<tk2dSprite>().spriteId = GameManager.Instance.maskid;
		GameObject.Find("Glass").GetComponent<tk2dSprite>().spriteId = GameManager.Instance.glassid;
		GameObject.Find("Short").GetComponent<tk2dSprite>().spriteId = GameManager.Instance.shortsid;
		GameObject.Find("Socks").GetComponent<tk2dSprite>().spriteId = GameManager.Instance.socksid;

		GameObject.Find("MobileShirt").GetComponent<tk2dSprite>().spriteId = GameManager.Instance.shirtid;
		GameObject.Find("MobileHat").GetComponent<tk2dSprite>().spriteId = GameManager.Instance.hatid;
		GameObject.Find("MobileMask").GetComponent<tk2dSprite>().spriteId = GameManager.Instance.maskid;
		GameObject.Find("MobileGlass").GetComponent<tk2dSprite>().spriteId = GameManager.Instance.glassid;
		GameObject.Find("MobileLight").GetComponent<tk2dSprite>().spriteId = GameManager.Instance.decoLight;

		// Only one of Mask or Glass is set to opaque white, chosen by glassOrmask; the other keeps
		// whatever color it already has.
		if(GameManager.Instance.glassOrmask)
		{
			GameObject.Find("Mask").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			GameObject.Find("MobileMask").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		}
		if(!GameManager.Instance.glassOrmask)
		{
			GameObject.Find("Glass").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			GameObject.Find("MobileGlass").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		}
	}

	void btnSelfie()
	{
		GameObject.Find("Hand").GetComponent<AudioSource>().Play();
		// Disabling the button stops a second press from creating another clone and another
		// coroutine.
		GameObject.Find("Hand").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("LeftHand").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		iTween.Stop(GameObject.Find("Hand"));
		// Copies this whole object, scripts included, at the origin with zero scale, so it starts
		// invisible and is grown by the tween in Scale.
		temp = Instantiate(this.gameObject, new Vector2(0f,0f), Quaternion.identity) as GameObject;
		temp.transform.localScale = new Vector3(0f,0f);

		GameObject.Find("FullFlash").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		StartCoroutine(Scale());
	}
	
	IEnumerator Scale()
	{
		// Moves Hand and Main far outside the view before the snapshot appears.
		GameObject.Find("Hand").transform.position = new Vector2(30f,30f);
		GameObject.Find("Main").transform.position = new Vector2(20f,20f);

		yield return new WaitForSeconds(0.3f);
		
		// Putting MainBG under the clone's parent and raising its sorting order to 100 draws it
		// above the other sprites while it scales and turns.
		GameObject.Find("MainBG").transform.parent = temp.transform.parent;
		GameObject.Find("MainBG").GetComponent<tk2dSprite>().SortingOrder = 100;
		iTween.ScaleTo(GameObject.Find("MainBG"), iTween.Hash("x",1f,"y",1f,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("MainBG"),iTween.Hash("z",35,"speed",50f,"easeType",iTween.EaseType.linear));

		// Grows the clone to 0.7 by 0.81 while rotating it to 35 degrees; the scale tween's
		// completion calls Stop on this object, not on the clone.
		iTween.ScaleTo(temp, iTween.Hash("x",0.7f,"y",0.81f,"easeType",iTween.EaseType.linear,"oncomplete","Stop","oncompletetarget",this.gameObject));
		iTween.RotateTo(temp,iTween.Hash("z",35,"speed",50,"easeType",iTween.EaseType.linear));
		
		// The flash is hidden right after the tweens start, so the white flash lasts about as long
		// as the 0.3 s wait.
		GameObject.Find("FullFlash").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
	}

	void Stop()
	{
		AdsHandler.Instance.ShowChartboost();
		// Slides Home, Retry and RateUs to x = -3.69 with delays of 0.2, 0.5 and 0.8 s. Only the
		// RateUs tween has a callback, so Zero runs after the last button lands, at 0.8 + 1 = 1.8
		// s.
		iTween.MoveTo(GameObject.Find("Home"),iTween.Hash("x",-3.69f,"time",1f,"delay",0.2f,"easetype",iTween.EaseType.easeOutBounce));
		iTween.MoveTo(GameObject.Find("Retry"),iTween.Hash("x",-3.69f,"time",1f,"delay",0.5f,"easetype",iTween.EaseType.easeOutBounce));
		iTween.MoveTo(GameObject.Find("RateUs"),iTween.Hash("x",-3.69f,"time",1f,"delay",0.8f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","Zero","oncompletetarget",this.gameObject));
	}
	void Zero()
	{
		// A timeScale of 0 halts time-based tweens and WaitForSeconds; it stays 0 until btnHome or
		// btnRetry resets it.
		Time.timeScale = 0f;
	}
	void btnHome()
	{
		// Time.timeScale carries over across scene loads, so it is set back to 1 first or the next
		// scene would start frozen.
		Time.timeScale = 1f;
		GameObject.Find("Home").GetComponent<AudioSource>().Play();
		Application.LoadLevel("0_MainMenu");
	}
	void btnRetry()
	{
		Time.timeScale = 1f;
		GameObject.Find("Retry").GetComponent<AudioSource>().Play();
		Application.LoadLevel("1_CleanWashroom");
	}
	void btnRateUs()
	{
		// Unlike Home and Retry, this leaves timeScale unchanged, since no scene is loaded.
		GameObject.Find("RateUs").GetComponent<AudioSource>().Play();
		AdsHandler.Instance.RateUs();
	}

	void Update () 
	{
		// When EyeBall1 drops below z = -10, both eyeballs have z reset to 0 and keep their x and
		// y; EyeBall2 is reset based on EyeBall1's position alone.
		if(GameObject.Find("EyeBall1").transform.position.z < -10f)
		{
			GameObject.Find("EyeBall1").transform.position = new Vector3(GameObject.Find("EyeBall1").transform.position.x,GameObject.Find("EyeBall1").transform.position.y,0f);
			GameObject.Find("EyeBall2").transform.position = new Vector3(GameObject.Find("EyeBall2").transform.position.x,GameObject.Find("EyeBall2").transform.position.y,0f);
		}
	}
}
