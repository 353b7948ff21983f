using UnityEngine;

public class TimeHandler : MonoBehaviour {

	public float f_Munites;
	public float f_Miliseconds;
	/// <summary>
	/// Only the text mesh is looked up; these fields are not read in this class.
	/// </summary>
	public float f_Seconds  = 50;

	tk2dTextMesh timer;

	// Use this for initialization
	void Start () {
		timer = gameObject.GetComponent<tk2dTextMesh>();
	}
	
	// Update is called once per frame
	void Update () {

	}
}
