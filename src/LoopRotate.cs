using UnityEngine;

public class LoopRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.transform.Rotate(new Vector3(0,0,0));
		// Spins toward -1080 degrees at constant speed and restarts on each loop.
		iTween.RotateTo(gameObject,iTween.Hash("z",-1080.0f , "loopType",iTween.LoopType.loop , "speed",45f,"easeType",iTween.EaseType.linear));
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
