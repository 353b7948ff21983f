using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour {	


	public float angle, time, speed;
	public string axis;

	/// <summary>
	/// Unity creates MonoBehaviours itself, so this constructor does not run for components added
	/// with AddComponent; the scene sets the public fields instead.
	/// </summary>
	public SlideEffect(float angle, float time, float speed, string axis){
		
		this.angle = angle;
		this.time = time;
		this.axis = axis;
		this.speed = speed;
	}
	
	/// <summary>
	/// Static, so it is shared by every SlideEffect in the scene.
	/// </summary>
	public static bool isSlideEffectDone = true;
	// Use this for initialization
	void Start () {
		StartCoroutine(slideEffect(angle, time, speed, axis));
	}
	
	IEnumerator slideEffect(float angle, float time, float speed, string axis){
		
		isSlideEffectDone = false;
		
		yield return new WaitForSeconds(0.5f);
		
		// iTween sends onComplete as a message to the target, so this static method is reached by
		// name.
		iTween.RotateTo(gameObject, iTween.Hash(axis, angle,"time", time,"speed",speed,"onComplete", "rotateDone","onCompleteTarget",gameObject));
		
		yield return new WaitForSeconds(time);
		
		// The component removes itself once the rotation time has passed.
		Destroy(gameObject.GetComponent<SlideEffect>());
	}
	
	public static void rotateDone(){
		
		isSlideEffectDone = true;
	}

	~SlideEffect(){

		angle = 0;
		speed = 0;
		time = 0;
		axis = null;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
