/*
 * Scrolls the texture of the shared material horizontally over time, starts two named particle
 * systems drawn at sorting order 50, and restores the saved texture offset when disabled.
 */
using UnityEngine;

public class bgScrollling : MonoBehaviour {

	public float speed;

	
	Vector2 savedOffset;
	
	// Use this for initialization
	void Start () {
	
		savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset ("_MainTex");

		GameObject.Find("collision").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder=50;
		GameObject.Find("collision").GetComponent<ParticleSystem>().Play();

		GameObject.Find("partical1").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder=50;
		GameObject.Find("partical1").GetComponent<ParticleSystem>().Play();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Mathf.Repeat keeps x in [0, 1): with speed 0.2 at 7 seconds, 1.4 wraps to 0.4.
		float x1 =Mathf.Repeat (Time.time * speed, 1);
		
		Debug.Log ("X1 :" + x1);
		
		
		Vector2 offset = new Vector2 (x1, 0);
		
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", offset);
	}
	
	void OnDisable () {
		// Changes to sharedMaterial reach every renderer that uses the material, so the offset
		// saved in Start is put back.
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);
	}
}
