/*
 * Runs the bath scene as a chain of steps: shampoo, sponge, dragging the baby, shower rinse,
 * towel, then the Next button. Each step ends in an iTween oncomplete callback or a coroutine that
 * starts the next step. The callbacks are looked up by method name on this gameObject, so renaming
 * one breaks the chain without a compile error. A single Arrow object is moved by downArrow to
 * mark the current target.
 */
using System.Collections;
using UnityEngine;


public class BabyBathScript : MonoBehaviour {

    public GameObject pre1,pre2;

	/// <summary>
	/// Hides the arrow, stops its tweens and removes whichever arrow effect it carries. It then
	/// moves the arrow to (pX, pY), attaches a fresh DownArrowEffect and makes it visible again.
	/// </summary>
	public void downArrow (float pX,float pY){
		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1,1,1,0);
		iTween.Stop (GameObject.Find ("Arrow"));
		if(GameObject.Find ("Arrow").GetComponent<DownArrowEffect> () != null){
			Destroy(GameObject.Find ("Arrow").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> () != null){
			Destroy(GameObject.Find ("Arrow").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find ("Arrow").transform.localPosition = new Vector2 (pX, pY);
		GameObject.Find ("Arrow").AddComponent<DownArrowEffect> ();

		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1,1,1,1);
	}

	void Start () {
        // Both flags are false at scene start. AddDragToBaby sets baby1 and the cleaning loop sets
        // baby2.
        GameManager.Instance.baby1 = false;
        GameManager.Instance.baby2 = false;


		iTween.RotateTo (GameObject.Find ("Hair"), iTween.Hash ("z",-15f,"speed",8f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.RotateTo (GameObject.Find ("LeftArm"), iTween.Hash ("z",-10f,"speed",7f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.RotateTo (GameObject.Find ("RightArm"), iTween.Hash ("z",-10f,"speed",8f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));

		// The shampoo becomes draggable only when this slide-in finishes and AddDragToShampo runs;
		// the arrow moves to it at the same moment.
		iTween.MoveTo (GameObject.Find ("Shampo"),iTween.Hash("x",3.45f,"y",-2.5f,"time",1f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","AddDragToShampo","oncompletetarget",gameObject));

	}

	void AddDragToShampo(){
		downArrow (3.41f, -1.56f);
		GameObject.Find ("Shampo").AddComponent<Drag> ();
	}
	public void RotateShampo(){
        
        GameObject.Find("MainBg").GetComponent<DragGalrifen>().enabled = true;
		GameObject.Find ("MainBg").GetComponent<BoxCollider> ().enabled = true;

		// Tilts the bottle 90 degrees over one second, then ShampoDrop swaps its sprite and starts
		// the drops.
		iTween.RotateTo (GameObject.Find ("Shampo"), iTween.Hash("z",90f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","ShampoDrop","oncompletetarget",gameObject));
	}

	void ShampoDrop(){
		 GameObject.Find("Shampo").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Shampo").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Shampo2"));
		GameObject.Find ("Drop").GetComponent<ParticleSystem> ().Play ();
        StartCoroutine(StopParticles());
    }
    /// <summary>
    /// Times are measured from ShampoDrop. The foam starts growing at 0.3 + 2.2 = 2.5 s and
    /// finishes at 5.5 s, and the drops stop at 0.3 + 3 = 3.3 s. The shampoo is reset and starts
    /// sliding out at 3.3 + 2 = 5.3 s, so it leaves while the foam is still growing.
    /// </summary>
    IEnumerator StopParticles(){
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo (GameObject.Find ("Foam"), iTween.Hash ("x",0.6f,"y",0.6f,"time",3f,"delay",2.2f,"easetype",iTween.EaseType.linear));


        yield return new WaitForSeconds(3f);
		GameObject.Find ("Drop").GetComponent<ParticleSystem> ().Stop ();

        yield return new WaitForSeconds(2f);
        GameObject.Find("Tub").GetComponent<AudioSource>().Play();
		GameObject.Find("Shampo").transform.localRotation = Quaternion.Euler(0f,0f,0f);
		GameObject.Find ("Face").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Face").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Spa Baby Smile1"));
		// When the shampoo reaches x = 6, MoveSpongeIn brings the sponge into nearly the same spot
		// the bottle held.
		iTween.MoveTo (GameObject.Find ("Shampo"),iTween.Hash("x",6f,"time",1f,"easetype",iTween.EaseType.easeInElastic,"oncomplete","MoveSpongeIn","oncompletetarget",gameObject));

    }
    void MoveSpongeIn(){
        iTween.MoveTo(GameObject.Find("Sponge"), iTween.Hash("x", 3.45f, "y", -2.7f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "AddDragToSponge", "oncompletetarget", gameObject));
    }
    void AddDragToSponge(){
        downArrow(3.5f, -1.91f);
        GameObject.Find("Sponge").AddComponent<Drag>();
    }

    public void MoveSpongeOut(){
		GameObject.Find ("Face").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Face").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Spa Baby Smile1"));
        GameObject.Find("Tub").GetComponent<AudioSource>().Play();
        GameObject.Find("MainBg").GetComponent<DragGalrifen>().enabled = true;
        GameObject.Find("MainBg").GetComponent<BoxCollider>().enabled = true;
        iTween.MoveTo(GameObject.Find("Sponge"), iTween.Hash("x", 6f, "y", -2.7f, "time", 1f, "easetype", iTween.EaseType.easeInElastic, "oncomplete", "AddDragToBaby", "oncompletetarget", gameObject));
    }
    void AddDragToBaby(){
        // The Hand hint loops from (-1.1, -1.43) to (3.62, 0.44), jumping back to the start each
        // time. Hand1 in the cleaning step runs the reverse path.
        GameObject.Find("Hand").transform.localPosition = new Vector3(-1.1f, -1.43f);
        iTween.MoveTo(GameObject.Find("Hand"),iTween.Hash("x",3.62f,"y",0.44f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
        GameManager.Instance.baby1 = true;

        GameObject.Find("Baby").AddComponent<Drag>();
    }

    /// <summary>
    /// Points the arrow at the shower and enables both the button and the B collider; CleanBaby
    /// disables B again once rinsing ends.
    /// </summary>
    public void EnableShowerButton(){
		downArrow (4.4f, 0.8f);

        GameObject.Find("Shower").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find ("B").GetComponent<SphereCollider> ().enabled = true;
	}
    /// <summary>
    /// Nothing in this class calls it, so its name must match wherever it is wired up. Disabling
    /// the button and its collider at once keeps a second tap from starting another CleanBaby while
    /// one is running.
    /// </summary>
    void btnShower(){

		downArrow (-6f, 0f);

        GameObject.Find("Shower").GetComponent<AudioSource>().Play();
        GameObject.Find("Shower").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Shower").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find ("Water").GetComponent<ParticleSystem> ().Play ();

		GameObject.Find ("Face").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Face").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Spa Baby Smile3"));

		StartCoroutine (CleanBaby());
    }
    IEnumerator CleanBaby(){
		yield return new WaitForSeconds (1f);
		// Each pass lowers Dust1 to Dust5 by 0.003 alpha and SoapBody and Foam by 0.005, raises
		// Bubl1 and Bubl2 by 0.005, and then waits at least a frame. If Dust1 starts at alpha 1, 1
		// / 0.003 gives about 334 passes. The pass that takes it to zero or below runs the
		// completion block, and the loop ends once its alpha is negative.
		while (GameObject.Find ("Dust1").GetComponent<tk2dSprite> ().color.a >= 0) {
			for (int i = 1; i <= 5; i++) {
				GameObject.Find ("Dust" + i).GetComponent<tk2dSprite> ().color = new Color(1,1,1,GameObject.Find ("Dust" + i).GetComponent<tk2dSprite> ().color.a - 0.003f);
			}
			GameObject.Find("SoapBody").GetComponent<tk2dSprite> ().color = new Color(1,1,1,GameObject.Find("SoapBody").GetComponent<tk2dSprite> ().color.a -  0.005f);
			GameObject.Find("Foam").GetComponent<tk2dSprite> ().color = new Color(1,1,1,GameObject.Find("Foam").GetComponent<tk2dSprite> ().color.a -  0.005f);
		    for (int i = 1; i <= 2; i++) {
                GameObject.Find("Bubl" + i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Bubl" + i).GetComponent<tk2dSprite>().color.a + 0.005f);
            }
			// Stops the water, frees the B collider, restores the smile, starts the reverse Hand1
			// hint and makes the baby draggable again.
			if(GameObject.Find("Dust1").GetComponent<tk2dSprite> ().color.a <= 0f){
				GameObject.Find ("MainBg").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("B").GetComponent<SphereCollider> ().enabled = false;

				GameObject.Find ("Water").GetComponent<ParticleSystem> ().Stop ();

				GameObject.Find ("Face").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Face").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Spa Baby Smile1"));

				GameObject.Find ("Hand1").transform.localPosition = new Vector3 (3.62f, -0.51f);
				iTween.MoveTo(GameObject.Find("Hand1"),iTween.Hash("x",-1.1f,"y",-1.43f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
                GameManager.Instance.baby2 = true;

				GameObject.Find ("Baby").AddComponent<Drag> ();
			}

            yield return new WaitForSeconds(0.001f);
        }
        yield return new WaitForSeconds(0.02f);
    }


	public void MoveTowelIn(){
		downArrow (0.55f, 1.41f);

        GameObject.Find("Towel").AddComponent<Drag>();
    }
    public void MoveTowel(){
		GameObject.Find ("Face").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Face").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Spa Baby Smile2"));
        GameObject.Find("Baby").GetComponent<AudioSource>().Play();
		GameObject.Find ("Particles").GetComponent<ParticleSystem> ().Play ();
        
        GameObject.Find("MainBg").GetComponent<DragGalrifen>().enabled = true;
		GameObject.Find ("MainBg").GetComponent<BoxCollider> ().enabled = true;
        GameObject.Find("Towel").transform.localPosition = new Vector3(0.55f,0.62f);
		iTween.MoveTo(GameObject.Find("Next"),iTween.Hash("x",4f,"y",-2.5f,"time",1f,"easetype",iTween.EaseType.easeOutElastic));
    }

    void btnNext(){
        GameObject.Find("Next").GetComponent<AudioSource>().Play();
        Application.LoadLevel("4_CleanRoom");
    }
	/// <summary>
	/// Checks every frame: once EyeBall1 has gone behind z = -10, both eyeballs snap back to z = 0
	/// with x and y kept. EyeBall2 is reset only on EyeBall1's condition.
	/// </summary>
	void Update(){
		if (GameObject.Find ("EyeBall1").transform.position.z < -10) {
			GameObject.Find ("EyeBall1").transform.position = new Vector3 (GameObject.Find ("EyeBall1").transform.position.x, GameObject.Find ("EyeBall1").transform.position.y,0f);
			GameObject.Find ("EyeBall2").transform.position = new Vector3 (GameObject.Find ("EyeBall2").transform.position.x, GameObject.Find ("EyeBall2").transform.position.y,0f);
		}
	}
}
