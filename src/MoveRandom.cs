/*
 * Drifts the object to a new random point every 7 seconds; a click plays the Towel sound, spawns
 * particles and removes the object.
 */
using UnityEngine;

public class MoveRandom : MonoBehaviour {
	
	public GameObject particles;
	
	void Start () 
	{
		RandomPos();
	}
	
	void RandomPos()
	{
		float x = Random.Range(4.3f , -4.3f);
		
		float y = Random.Range(2.2f , -2.1f);
		
		// oncomplete calls RandomPos again, chaining the moves without end.
		iTween.MoveTo(this.gameObject , iTween.Hash("x" , x , "y" , y , "time" , 7f , "easetype" , iTween.EaseType.linear , "oncomplete" ,"RandomPos" , "oncompletetarget" , gameObject));
	}
	
	void OnMouseDown()
	{
		GameObject.Find("Towel").GetComponent<AudioSource>().Play();
		Instantiate(particles , gameObject.transform.position , Quaternion.identity);
		Destroy(gameObject);
	}
}
