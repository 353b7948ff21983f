/*
 * Plays the intro as a chain started by StartLogo. Kids, Fun and Studio each scale up over 0.5 s,
 * each one starting when the last ends. Then the hat animation plays, and when it finishes
 * MainMenu slides to the origin and the menu objects are started.
 */
using UnityEngine;

public class Logo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	public void StartLogo () {
		iTween.ScaleTo(GameObject.Find("Kids"),iTween.Hash("x",1f,"y",1f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","ScaleFun","oncompletetarget",gameObject));
	}
	void ScaleFun()
	{
		iTween.ScaleTo(GameObject.Find("Fun"),iTween.Hash("x",1f,"y",1f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","ScaleStudio","oncompletetarget",gameObject));
	}
	void ScaleStudio()
	{
		iTween.ScaleTo(GameObject.Find("Studio"),iTween.Hash("x",1f,"y",1f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","AnimHat","oncompletetarget",gameObject));
	}
	void AnimHat()
	{
		GameObject.Find("HatAnim").GetComponent<tk2dSpriteAnimator>().Play();
		// Assigning with = replaces any earlier AnimationCompleted handler on HatAnim.
		GameObject.Find ("HatAnim").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = this.LoadNextObject;
	}

	private void LoadNextObject(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
	{
		iTween.MoveTo(GameObject.Find("MainMenu"),iTween.Hash("position",new Vector3(0,0,0),"easeType",iTween.EaseType.linear,"time",1f,"oncomplete","StartMenu","oncompletetarget",gameObject));
	}

	void StartMenu()
	{
		GameObject.Find("MenuObj").GetComponent<MainMenuEffects>().StartMenuObjects();
	}
}
