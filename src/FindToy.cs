/*
 * Runs a shell game. Basket4 drops in and the Toy is attached to it, then the four baskets are
 * shuffled among four fixed spots for about 7 seconds, and then the player picks one. Control
 * passes from step to step mostly through iTween "oncomplete" callbacks named by string, so
 * renaming a callback method silently breaks the sequence. Basket4 is the only winning pick; the
 * other three buttons lead to LoseScreen. Both outcomes end in MoveButtonsIn, which brings in Next
 * and Retry buttons that each load a scene.
 */
using System.Collections;
using UnityEngine;

public class FindToy : MonoBehaviour 
{
	/// <summary>
	/// Lets StopBasket run its SelectText sequence once, even though moveBasket schedules many
	/// StopBasket calls.
	/// </summary>
	bool onetime;

	void Start () 
	{
		onetime = true;
		MoveBasket4In();
		for(int i = 1; i<=4;i++)
		{
			// The buttons stay off through the shuffle; EnableScaleButton turns them back on.
			GameObject.Find("Basket"+ i).GetComponent<tk2dButton>().enabled = false;
		}	
	}
	void MoveBasket4In()
	{
		iTween.MoveTo(GameObject.Find("Basket4"),iTween.Hash("y",-2.6f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","ChangeParent","oncompletetarget",this.gameObject));
	}
	void ChangeParent()
	{
		// Parenting the Toy to Basket4 makes it follow that basket through every shuffle move.
		GameObject.Find("Toy").transform.parent = GameObject.Find("Basket4").transform;
		StartCoroutine(moveBasket());
	}

	IEnumerator moveBasket()
	{
		// Four spots come from pairing x and y entries, with the last two y values swapped:
		// (-1.5,-2), (-0.25,-1.5), (0.4,-2.6) and (1.5,-2).
		float[] cuppos = {-1.5f, -0.25f, 0.4f, 1.5f};
		float[] cupposY = {-2f, -1.5f, -2f, -2.6f};

		// Integer Random.Range excludes the upper bound, so shuffle is 1 to 4 and exactly one
		// branch runs.
		int shuffle = Random.Range(1,5);

		// Each case sends every basket to a different spot. For shuffle 1, Basket1 goes to
		// (-0.25,-1.5), Basket2 to (0.4,-2.6), Basket3 to (-1.5,-2) and Basket4 to (1.5,-2).
		if(shuffle == 1)
		{
			iTween.MoveTo(GameObject.Find("Basket1"),iTween.Hash("x",cuppos[1],"y",cupposY[1],"speed",6f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Basket2"),iTween.Hash("x",cuppos[2],"y",cupposY[3],"speed",6f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Basket3"),iTween.Hash("x",cuppos[0],"y",cupposY[0],"speed",6f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Basket4"),iTween.Hash("x",cuppos[3],"y",cupposY[2],"speed",6f,"easetype",iTween.EaseType.linear));
		}	
		if(shuffle == 2)
		{
			iTween.MoveTo(GameObject.Find("Basket1"),iTween.Hash("x",cuppos[2],"y",cupposY[3],"speed",6f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Basket2"),iTween.Hash("x",cuppos[0],"y",cupposY[0],"speed",6f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Basket3"),iTween.Hash("x",cuppos[3],"y",cupposY[2],"speed",6f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Basket4"),iTween.Hash("x",cuppos[1],"y",cupposY[1],"speed",6f,"easetype",iTween.EaseType.linear));
		}	
		if(shuffle == 3)
		{
			iTween.MoveTo(GameObject.Find("Basket1"),iTween.Hash("x",cuppos[0],"y",cupposY[0],"speed",6f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Basket2"),iTween.Hash("x",cuppos[3],"y",cupposY[2],"speed",6f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Basket3"),iTween.Hash("x",cuppos[1],"y",cupposY[1],"speed",6f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Basket4"),iTween.Hash("x",cuppos[2],"y",cupposY[3],"speed",6f,"easetype",iTween.EaseType.linear));
		}	
		if(shuffle == 4)
		{
			iTween.MoveTo(GameObject.Find("Basket1"),iTween.Hash("x",cuppos[3],"y",cupposY[2],"speed",6f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Basket2"),iTween.Hash("x",cuppos[1],"y",cupposY[1],"speed",6f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Basket3"),iTween.Hash("x",cuppos[2],"y",cupposY[3],"speed",6f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Basket4"),iTween.Hash("x",cuppos[0],"y",cupposY[0],"speed",6f,"easetype",iTween.EaseType.linear));
		}

		// After 0.5 s a new round starts as a fresh coroutine, so shuffling repeats until
		// StopAllCoroutines ends the chain.
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(moveBasket());
		// Every round queues another StopBasket 7 s later. The first of these ends the shuffling,
		// and onetime makes the later ones skip the SelectText sequence.
		Invoke("StopBasket",7f);
	}

	void StopBasket()
	{
		// This stops only coroutines on this component, which ends the moveBasket chain; iTween
		// moves that are already running still finish.
		StopAllCoroutines();

		if(onetime)
		{
			// SelectText slides to the center; its callback slides it out again, and that tween's
			// callback enables the baskets.
			iTween.MoveTo(GameObject.Find("SelectText"),iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","MoveSelectText","oncompletetarget",this.gameObject));
			onetime = false;
		}
	}
	void MoveSelectText()
	{
		iTween.MoveTo(GameObject.Find("SelectText"),iTween.Hash("x",8f,"y",0f,"time",1f,"delay",1f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","EnableScaleButton","oncompletetarget",this.gameObject));
	}
	void EnableScaleButton()
	{
		for(int i = 1; i<=4;i++)
		{
			GameObject.Find("Basket"+ i).GetComponent<tk2dButton>().enabled = true;
			// Each basket pulses between its scale and 0.6 until a pick calls iTween.Stop on it.
			iTween.ScaleTo(GameObject.Find("Basket"+i),iTween.Hash("x",0.6f,"y",0.6f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong));
		}
	}

	void btnBasket4()
	{
		for(int i = 1; i<=4; i++)
		{
			// Disabling all buttons and stopping their pulses blocks a second pick while the
			// chosen basket lifts.
			GameObject.Find("Basket"+ i).GetComponent<tk2dButton>().enabled = false;
			iTween.Stop(GameObject.Find("Basket"+i));
		}
		// Moving the Toy back under Main keeps it in place when Basket4 lifts, which reveals it.
		GameObject.Find("Toy").transform.parent = GameObject.Find("Main").transform;
		iTween.MoveTo(GameObject.Find("Basket4"),iTween.Hash("y",-0.65f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","WinScreen","oncompletetarget",this.gameObject));
	}
	void btnBasket2()
	{
		for(int i = 1; i<=4; i++)
		{
			GameObject.Find("Basket"+ i).GetComponent<tk2dButton>().enabled = false;
			iTween.Stop(GameObject.Find("Basket"+i));
		}
		// The Toy is not reparented here, so it stays under Basket4, and the lifted basket is
		// empty.
		iTween.MoveTo(GameObject.Find("Basket2"),iTween.Hash("y",-0.65f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","LoseScreen","oncompletetarget",this.gameObject));
	}
	void btnBasket3()
	{
		for(int i = 1; i<=4; i++)
		{
			GameObject.Find("Basket"+ i).GetComponent<tk2dButton>().enabled = false;
			iTween.Stop(GameObject.Find("Basket"+i));
		}
		iTween.MoveTo(GameObject.Find("Basket3"),iTween.Hash("y",-0.65f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","LoseScreen","oncompletetarget",this.gameObject));
	}
	void btnBasket1()
	{
		for(int i = 1; i<=4; i++)
		{
			GameObject.Find("Basket"+ i).GetComponent<tk2dButton>().enabled = false;
			iTween.Stop(GameObject.Find("Basket"+i));
		}
		iTween.MoveTo(GameObject.Find("Basket1"),iTween.Hash("y",-0.65f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","LoseScreen","oncompletetarget",this.gameObject));
	}

	void WinScreen()
	{
		GameObject.Find("Win").GetComponent<AudioSource>().Play();
		// Particles play only on a win.
		GameObject.Find("Particles").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("Win"),iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","MoveWinScreen","oncompletetarget",this.gameObject));
	}
	void MoveWinScreen()
	{
		// Win stays on screen for 1.5 s before sliding out; its completion brings in Next and
		// Retry, as MoveLoseScreen does for Lose.
		iTween.MoveTo(GameObject.Find("Win"),iTween.Hash("x",8f,"y",0f,"time",1f,"delay",1.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","MoveButtonsIn","oncompletetarget",this.gameObject));
	}
	void LoseScreen()
	{
		GameObject.Find("Lose").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("Lose"),iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","MoveLoseScreen","oncompletetarget",this.gameObject));
	}
	void MoveLoseScreen()
	{
		iTween.MoveTo(GameObject.Find("Lose"),iTween.Hash("x",8f,"y",0f,"time",1f,"delay",1.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","MoveButtonsIn","oncompletetarget",this.gameObject));
	}
	void MoveButtonsIn()
	{
		iTween.MoveTo(GameObject.Find("Next"),iTween.Hash("x",4f,"y",-2.5f,"time",1f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(GameObject.Find("Retry"),iTween.Hash("x",-4f,"y",-2.5f,"time",1f,"easetype",iTween.EaseType.easeOutElastic));
	}

	void btnNext()
	{
		GameObject.Find("Next").GetComponent<AudioSource>().Play();
		Application.LoadLevel("3_BabyBath");
	}
	void btnRetry()
	{
		GameObject.Find("Retry").GetComponent<AudioSource>().Play();
		Application.LoadLevel("2_MiniGame1");
	}
}
