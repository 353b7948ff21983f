using UnityEngine;

public class Rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.transform.Rotate(new Vector3(0,0,5));
		// Single long run toward -15000 degrees with no loop, so it eventually stops.
		iTween.RotateTo(gameObject,iTween.Hash("z", -15000.0f , "speed",20f,"easeType",iTween.EaseType.linear));
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
