/*
 * Slides two baskets in at start and, once each lands, makes every object with the matching tag
 * draggable. Update watches two CollisionScript counters and shows the Next button once, and
 * btnNext plays its sound and loads "5_Dressup". downArrow moves the shared "Arrow" object and
 * restarts its effect.
 */
using UnityEngine;

public class CleanRoomScript : MonoBehaviour {

	GameObject [] arrToy;
	GameObject [] arrRDress;
	bool onetime;

	public void downArrow(float pX,float pY){
				// The arrow is hidden while its effect is swapped, and any existing
				// DownArrowEffect or LeftArrowEffect is destroyed before a new DownArrowEffect is
				// added.
				GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Stop (GameObject.Find ("Arrow"));
				if (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> () != null) {
						Destroy (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> ());
				}
				if (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> () != null) {
						Destroy (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> ());
				}
				GameObject.Find ("Arrow").transform.localPosition = new Vector2 (pX, pY);
				GameObject.Find ("Arrow").AddComponent<DownArrowEffect> ();
				GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
		}
	void Start () {

		// iTween calls DragAllToys by name on this object when the one-second slide ends, so toys
		// become draggable only after the basket arrives.
		iTween.MoveTo (GameObject.Find ("ToyBasket"), iTween.Hash ("x", 3.9f, "y", -2.6f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "DragAllToys", "oncompletetarget", gameObject));
		iTween.MoveTo (GameObject.Find ("RDressBasket"), iTween.Hash ("x", -3.9f, "y", -2.5f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "DragAllRDress", "oncompletetarget", gameObject));
		AdsHandler.Instance.ShowStartApp();
		
	}
	void DragAllToys(){
		arrToy = GameObject.FindGameObjectsWithTag ("toy");
		foreach (GameObject item in arrToy) {
			item.AddComponent<Drag>();
			item.AddComponent<ScaleBtnEffect>();
		}
	}
	void DragAllRDress(){
		arrRDress = GameObject.FindGameObjectsWithTag ("Rdress");
		foreach (GameObject item in arrRDress) {
			item.AddComponent<Drag>();
			item.AddComponent<ScaleBtnEffect>();
		}
	}
	void Update () {
		// Both counters must equal exactly 10 and 8, and onetime keeps the tween from restarting
		// every frame afterwards.
		if (CollisionScript.RdressCounter==10&&CollisionScript.ToyCounter==8 && !onetime) {
			iTween.MoveTo (GameObject.Find ("Next"), iTween.Hash ("x", 4f, "y", -2.5f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			onetime=true;
		
		}
	}
	void btnNext(){
		GameObject.Find ("Next").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("5_Dressup");
	}

	
	}
