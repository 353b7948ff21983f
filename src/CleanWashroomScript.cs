/*
 * Sets up the washroom task: two baskets slide in at start, and when each slide ends, every object
 * tagged "tool" or "dress" gets Drag and ScaleBtnEffect. Update shows the Next button once both
 * CollisionScript counters reach their targets. btnNext then plays a sound and loads
 * "2_MiniGame1". downArrow swaps the shared "Arrow" object's effect at a new position.
 */
using UnityEngine;

public class CleanWashroomScript : MonoBehaviour {

	GameObject [] arrTool;
	GameObject [] arrDress;
	bool onetime;
	
	public void downArrow(float pX,float pY){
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

		// The "oncomplete" names must match DragAllTools and DragAllDresses, since iTween finds
		// those methods by name on this object.
		iTween.MoveTo (GameObject.Find ("ToolBasket"), iTween.Hash ("x", 3.9f, "y", -2.6f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "DragAllTools", "oncompletetarget", gameObject));
		iTween.MoveTo (GameObject.Find ("DressBasket"), iTween.Hash ("x", -3.9f, "y", -2.5f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "DragAllDresses", "oncompletetarget", gameObject));
		AdsHandler.Instance.ShowAdmobInterstitial ();
	}
	void DragAllTools(){
		arrTool = GameObject.FindGameObjectsWithTag ("tool");
		foreach (GameObject item in arrTool) {
			item.AddComponent<Drag>();
			item.AddComponent<ScaleBtnEffect>();
		}
	}
	void DragAllDresses(){
		// The tag search runs once, when the slide ends, so objects tagged later get no Drag.
		arrDress = GameObject.FindGameObjectsWithTag ("dress");
		foreach (GameObject item in arrDress) {
			item.AddComponent<Drag>();
			item.AddComponent<ScaleBtnEffect>();
		}
	}
	void Update () {
		// onetime makes the Next tween start only once after both counters equal 7.
		if (CollisionScript.dressCounter==7 && CollisionScript.toolCounter==7 && !onetime) {
			iTween.MoveTo (GameObject.Find ("Next"), iTween.Hash ("x", 4f, "y", -2.5f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			onetime=true;
		
		}
	}
	void btnNext(){
		GameObject.Find ("Next").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("2_MiniGame1");
		// This line still runs after the LoadLevel request, so the next interstitial is set up
		// during the scene change.
		AdsHandler.Instance.InitializeAdmobInterstitial ();
	}
	
	
}
