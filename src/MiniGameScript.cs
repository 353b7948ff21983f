/*
 * Runs a small car mini game: three arrows hover over the car choices, the player picks a car,
 * presses Start, watches a light blink twice, then steers with four direction buttons until the
 * car enters a trigger, which reveals a Next button that loads the next level. Shared state is the
 * four pressed flags, which Update reads every frame, and GameManager.Instance.carSelection, which
 * chooses the sprite name prefix for every direction. The button handlers are not called anywhere
 * in this class. Their order is kept by enabling buttons: the direction buttons are disabled in
 * Start, enabled at the end of startCar, and disabled again on the trigger.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class MiniGameScript : MonoBehaviour {
	/// <summary>
	/// Each flag is set when its button is pressed and cleared on release or when the trigger is
	/// reached. Two flags can be set at once, so Left and Up together move the car diagonally.
	/// </summary>
	bool RightPresed=false;
	bool LeftPressed=false;
	bool UpPressed=false;
	bool DownPressed=false;
	/// <summary>
	/// Movement speed in units per second. Update multiplies it by Time.deltaTime, so at 1 the car
	/// moves one unit per second at any frame rate.
	/// </summary>
	float 	speed					=	1f;

	/// <summary>
	/// Resets Arrow1 and replays its effect at (pX, pY). It hides the arrow, stops its tweens,
	/// removes any DownArrowEffect or LeftArrowEffect so that only one effect stays attached, moves
	/// it, adds a fresh DownArrowEffect and shows it again. downArrow2 and downArrow3 do the same
	/// for Arrow2 and Arrow3.
	/// </summary>
	public void downArrow1(float pX,float pY)
	{
		GameObject.Find ("Arrow1").GetComponent<tk2dSprite> ().color	=	new Color(1,1,1,0);
		// Stopping tweens before the move keeps a running tween from overwriting the new local
		// position.
		iTween.Stop (GameObject.Find ("Arrow1"));
		if(GameObject.Find ("Arrow1").GetComponent<DownArrowEffect>()!=null)
		{
			Destroy(GameObject.Find ("Arrow1").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find ("Arrow1").GetComponent<LeftArrowEffect>()!=null)
		{
			Destroy(GameObject.Find ("Arrow1").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find ("Arrow1").transform.localPosition	=	new Vector2(pX,pY);
		GameObject.Find("Arrow1").AddComponent<DownArrowEffect>();
		GameObject.Find ("Arrow1").GetComponent<tk2dSprite> ().color	=	new Color(1,1,1,1);
	}
	public void downArrow2(float pX,float pY)
	{
		GameObject.Find ("Arrow2").GetComponent<tk2dSprite> ().color	=	new Color(1,1,1,0);
		iTween.Stop (GameObject.Find ("Arrow2"));
		if(GameObject.Find ("Arrow2").GetComponent<DownArrowEffect>()!=null)
		{
			Destroy(GameObject.Find ("Arrow2").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find ("Arrow2").GetComponent<LeftArrowEffect>()!=null)
		{
			Destroy(GameObject.Find ("Arrow2").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find ("Arrow2").transform.localPosition	=	new Vector2(pX,pY);
		GameObject.Find("Arrow2").AddComponent<DownArrowEffect>();
		GameObject.Find ("Arrow2").GetComponent<tk2dSprite> ().color	=	new Color(1,1,1,1);
	}
	public void downArrow3(float pX,float pY)
	{
		GameObject.Find ("Arrow3").GetComponent<tk2dSprite> ().color	=	new Color(1,1,1,0);
		iTween.Stop (GameObject.Find ("Arrow3"));
		if(GameObject.Find ("Arrow3").GetComponent<DownArrowEffect>()!=null)
		{
			Destroy(GameObject.Find ("Arrow3").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find ("Arrow3").GetComponent<LeftArrowEffect>()!=null)
		{
			Destroy(GameObject.Find ("Arrow3").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find ("Arrow3").transform.localPosition	=	new Vector2(pX,pY);
		GameObject.Find("Arrow3").AddComponent<DownArrowEffect>();
		GameObject.Find ("Arrow3").GetComponent<tk2dSprite> ().color	=	new Color(1,1,1,1);
	}
	
	/// <summary>
	/// Places the three arrows at the same height, about half a unit apart in x. It then disables
	/// the four direction buttons and dims them to 0.4 alpha, so the car cannot be driven before
	/// the countdown.
	/// </summary>
	void Start () 
	{
		downArrow1 (-3.79f, 1.8f);
		downArrow2 (-3.29f, 1.8f);
		downArrow3 (-2.78f, 1.8f);

		for(int i=1;i<=4;i++)
		{
			GameObject.Find("Button"+i).GetComponent<tk2dButton>().enabled	=	false;
			GameObject.Find("Button"+i).GetComponent<tk2dSprite>().color	=	new Color(1,1,1,0.4f);
		}
		// An interstitial is shown when the scene starts; btnNext initializes the next one.
		AdsHandler.Instance.ShowAdmobInterstitial ();
	}
	
	/// <summary>
	/// For num 1, 2 or 3 this sets carSelection, moves Man near the matching arrow's x and shows
	/// the right-facing sprite for that car. For example, 2 puts Man at -3.27, next to Arrow2 at
	/// -3.29. Any other num leaves the selection and sprite unchanged, but the steps after the
	/// branches still run.
	/// </summary>
	void btnCar(int num)
	{
			if(num==1)
			{
			GameManager.Instance.carSelection	=	1;
			GameObject.Find("Man").transform.localPosition	=	new Vector3(-3.78f,1.67f);	
				GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Car").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("BlackCarRight"));
			}
			if(num==2)
			{
			GameManager.Instance.carSelection	=	2;
			GameObject.Find("Man").transform.localPosition	=	new Vector3(-3.27f,1.67f);	
				GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Car").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("PurpelCarRight"));
			}
			if(num==3)
			{
			GameManager.Instance.carSelection	=	3;
			GameObject.Find("Man").transform.localPosition	=	new Vector3(-2.78f,1.67f);	
				GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Car").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("WhiteCarRight"));
			}
		GameObject.Find("Car1").GetComponent<AudioSource>().Play ();
		// Picking a car enables Start and shows Man and Car at full alpha.
		GameObject.Find("Start").GetComponent<tk2dButton>().enabled	=	true;
		GameObject.Find("Man").GetComponent<tk2dSprite>().color	=	new Color(1,1,1,1);
		GameObject.Find("Car").GetComponent<tk2dSprite>().color	=	new Color(1,1,1,1);
		GameObject.Find("Start").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Start").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("Start1"));
		// The arrows are only made transparent; their effect components stay attached.
		for(int i=1;i<=3;i++)
		{
			GameObject.Find("Arrow"+i).GetComponent<tk2dSprite>().color	=	new Color(1,1,1,0);
		}
	}
	/// <summary>
	/// Disables the Car1 to Car3 buttons so the choice cannot change during the run. It then plays
	/// the engine sound, disables Start, swaps Start to its pressed sprite and begins the
	/// countdown.
	/// </summary>
	void btnStart()
	{
		for(int i=1;i<=3;i++)
		{
			GameObject.Find("Car"+i).GetComponent<tk2dButton>().enabled	=	false;
		}

	GameObject.Find("Car").GetComponent<AudioSource>().Play ();
		GameObject.Find("Start").GetComponent<tk2dButton>().enabled	=	false;
		GameObject.Find("Start").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Start").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("Start2"));
		StartCoroutine(startCar());
	}
	/// <summary>
	/// After 0.1 s the light turns on for 0.5 s, off for 0.3 s and on for 0.5 s, then off, about
	/// 1.9 s in total. Only then does the engine sound stop and the direction buttons become
	/// enabled at full alpha.
	/// </summary>
	IEnumerator startCar()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("Light").GetComponent<tk2dSprite>().color	=	new Color(1,1,1,1);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Light").GetComponent<tk2dSprite>().color	=	new Color(1,1,1,0);
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Light").GetComponent<tk2dSprite>().color	=	new Color(1,1,1,1);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Light").GetComponent<tk2dSprite>().color	=	new Color(1,1,1,0);
		GameObject.Find("Car").GetComponent<AudioSource>().Stop ();
		for(int i=1;i<=4;i++)
		{
			GameObject.Find("Button"+i).GetComponent<tk2dButton>().enabled	=	true;
			GameObject.Find("Button"+i).GetComponent<tk2dSprite>().color	=	new Color(1,1,1,1);
		}
	}

	/// <summary>
	/// The sprite name is the colour prefix for carSelection plus the direction; for example,
	/// selection 2 with Left gives PurpelCarLeft. A carSelection outside 1 to 3 keeps the current
	/// sprite but still sets the flag.
	/// </summary>
	void btnLeftDown()
	{
		LeftPressed = true;
		if(GameManager.Instance.carSelection==1)
		{
			GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Car").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("BlackCarLeft"));
		}
		if(GameManager.Instance.carSelection==2)
		{
			GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Car").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("PurpelCarLeft"));
		}
		if(GameManager.Instance.carSelection==3)
		{
			GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Car").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("WhiteCarLeft"));
		}
	}
	/// <summary>
	/// Each release handler clears only its own flag, so any other held direction keeps moving the
	/// car.
	/// </summary>
	void btnLeftUp()
	{
		LeftPressed	=	false;
	}

	void btnRightDown()
	{
		RightPresed = true;
		if(GameManager.Instance.carSelection==1)
		{
			GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Car").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("BlackCarRight"));
		}
		if(GameManager.Instance.carSelection==2)
		{
			GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Car").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("PurpelCarRight"));
		}
		if(GameManager.Instance.carSelection==3)
		{
			GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Car").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("WhiteCarRight"));
		}
	}
	void btnRightUp()
	{
		RightPresed	=	false;
	}

	void btnUpDown()
	{
		UpPressed = true;
		if(GameManager.Instance.carSelection==1)
		{
			GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Car").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("BlackCarUp"));
		}
		if(GameManager.Instance.carSelection==2)
		{
			GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Car").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("PurpelCarUp"));
		}
		if(GameManager.Instance.carSelection==3)
		{
			GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Car").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("WhiteCarUp"));
		}
	}
	void btnUpUp()
	{
		UpPressed = false;
	}

	void btnDownDown()
	{
		DownPressed = true;
		if(GameManager.Instance.carSelection==1)
		{
			GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Car").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("BlackCarDown"));
		}
		if(GameManager.Instance.carSelection==2)
		{
			GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Car").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("PurpelCarDown"));
		}
		if(GameManager.Instance.carSelection==3)
		{
			GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Car").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("WhiteCarDown"));
		}
	}
	void btnDownUp()
	{
		DownPressed = false;
	}

	/// <summary>
	/// Translate with no space argument moves Car in its own local space. Each set flag adds its
	/// own step, so opposite flags held together cancel each other out.
	/// </summary>
	void Update()
	{
		if(LeftPressed)
		{
			GameObject.Find("Car").transform.Translate(Vector3.left * speed * Time.deltaTime);
		}
		if(RightPresed)
		{
			GameObject.Find("Car").transform.Translate(Vector3.right * speed * Time.deltaTime);
		}
		if(UpPressed)
		{
			GameObject.Find("Car").transform.Translate(Vector3.up * speed * Time.deltaTime);
		}
		if(DownPressed)
		{
			GameObject.Find("Car").transform.Translate(Vector3.down * speed * Time.deltaTime);
		}
	}

	/// <summary>
	/// Reacts only to a collider named Car. Clearing all flags stops the car even while a button is
	/// still held. The direction buttons are then locked and dimmed, sound and particles play, and
	/// Next slides to (4, -2.5) over one second with an elastic ease.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.name=="Car")
		{
			RightPresed		=	false;
			LeftPressed		=	false;
			UpPressed		=	false;
			DownPressed		=	false;

			for(int i=1;i<=4;i++)
			{
				GameObject.Find("Button"+i).GetComponent<tk2dButton>().enabled	=	false;
				GameObject.Find("Button"+i).GetComponent<tk2dSprite>().color	=	new Color(1,1,1,0.4f);
			}
			GameObject.Find("MainBg").GetComponent<AudioSource>().Play();
			GameObject.Find("Particles").GetComponent<ParticleSystem>().Play();
			iTween.MoveTo(GameObject.Find("Next"),iTween.Hash("x",4f,"y",-2.5f, "time",1f,"easetype",iTween.EaseType.easeOutElastic));
		}
	}

	/// <summary>
	/// Plays the Next sound, loads scene 8_Final, then initializes the next interstitial.
	/// </summary>
	void btnNext()
	{
		GameObject.Find("Next").GetComponent<AudioSource>().Play();
		Application.LoadLevel("8_Final");
		AdsHandler.Instance.InitializeAdmobInterstitial ();
	}
}
