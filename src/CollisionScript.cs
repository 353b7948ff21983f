/*
 * Turns four baskets into drop targets: one script sits on each basket and, by the basket's own
 * name, accepts only items of one tag. An accepted item loses its dragging and collider, is
 * snapped into place, spins, and falls in two chained iTween moves (OnTriggerEnter, then
 * MoveDownN, then SetCounterForX). After that, the shared static counter for that kind rises and
 * the basket accepts again. A random prefab from Prefabs is spawned at the drop point each time.
 * Update watches the counters and, once a threshold is met, slides the matching basket off to the
 * side.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour {

	/// <summary>
	/// One entry is drawn at random on each drop; the array must hold at least one entry or the
	/// index throws.
	/// </summary>
	public Transform[] Prefabs;
	
	/// <summary>
	/// The counters are static, so all baskets share them; Start on any instance resets them to
	/// zero.
	/// </summary>
	public static int toolCounter;
	public bool toolFinal;
	
	public static int dressCounter;
	public bool dressFinal;
	
	public static int RdressCounter;
	public bool RdressFinal;
	
	public static int ToyCounter;
	public bool ToyFinal;
	
	/// <summary>
	/// Remember the item now falling into each basket, so it can be reparented once its fall ends.
	/// </summary>
	private GameObject temp1;
	private GameObject temp2;
	private GameObject temp3;
	private GameObject temp4;
	
	/// <summary>
	/// Gates, one per basket: each is false while an item is falling, so another item of the same
	/// tag that enters is ignored and stays draggable.
	/// </summary>
	private bool onetime;
	private bool twotime;
	private bool threetime;
	private bool fourtime;
	
	
	void Start () {
		onetime = true;
		twotime = true;
		threetime = true;
		fourtime = true;
		
		dressCounter = 0;
		toolCounter = 0;
		RdressCounter = 0;
		ToyCounter = 0;
		
		dressFinal = false;
		toolFinal = false;
		RdressFinal = false;
		ToyFinal = false;
	}

	void OnTriggerEnter(Collider other)
	{
		// name is this basket's GameObject name, so each instance runs only its own branch.
		if(name == "ToolBasket" && other.tag == "tool" && onetime == true)
		{
			// Removing Drag and the BoxCollider stops the player from moving the item and keeps it
			// from firing further triggers.
			Destroy(other.GetComponent<Drag>());
			Destroy(other.GetComponent<BoxCollider>());
			other.transform.localPosition = new Vector3(3.91f , -1.77f, 0);
			// Main's CleanWashroomScript is called for the tool and dress baskets, and
			// CleanRoomScript for the other two, so Main must carry the matching component.
			GameObject.Find ("Main").GetComponent<CleanWashroomScript>().downArrow(6f, 0f);
			
			// Stops any tween already running on the item before the new spin and fall start.
			iTween.Stop(other.gameObject);
		
			other.GetComponent<tk2dSprite> ().SortingOrder = 6;
			other.gameObject.transform.localScale = new Vector3 (0.8f, 0.8f);
			temp1 = other.gameObject;
			onetime = false;
			
			GameObject.Find("MainBg").GetComponent<AudioSource>().Play();
			
			// The prefab is spawned at the same point the item was snapped to.
			Instantiate(Prefabs[Random.Range(0 , Prefabs.Length)] , new Vector2(3.91f,-1.77f) , Quaternion.identity);
			
			// Endless spin; it stops only when SetCounterForTools calls iTween.Stop on the item.
			iTween.RotateTo(other.gameObject , iTween.Hash("z" , -1500f , "loopType" , iTween.LoopType.loop , "speed" , 500f, "easeType" , iTween.EaseType.easeOutBounce));
			
			
		   	// First leg of the fall; on completion iTween sends MoveDown1 to this basket with the
		   	// item as its argument.
		   	iTween.MoveTo(other.gameObject , iTween.Hash ("y" , -1.4f , "time" , 1f , "speed" , 1f ,"easetype" , iTween.EaseType.easeOutBounce , "oncomplete" , "MoveDown1" , "oncompleteparams" , other.gameObject , "oncompletetarget" , gameObject ));
			
		}
		
		if(name == "DressBasket" && other.tag == "dress" && twotime == true)
		{
			Destroy(other.GetComponent<Drag>());
			Destroy(other.GetComponent<BoxCollider>());
			other.transform.localPosition = new Vector3(-3.83f , -1.5f, 0);
			GameObject.Find ("Main").GetComponent<CleanWashroomScript>().downArrow(6f, 0f);
			
			iTween.Stop(other.gameObject);
		
			other.GetComponent<tk2dSprite> ().SortingOrder = 6;
			other.gameObject.transform.localScale = new Vector3 (0.8f, 0.8f);
			temp2 = other.gameObject;
			twotime = false;
			
			GameObject.Find("MainBg").GetComponent<AudioSource>().Play();
			Instantiate(Prefabs[Random.Range(0 , Prefabs.Length)] , new Vector2(-3.83f,-1.5f) , Quaternion.identity);
			
			iTween.RotateTo(other.gameObject , iTween.Hash("z" , -1500f , "loopType" , iTween.LoopType.loop , "speed" , 500f, "easeType" , iTween.EaseType.easeOutBounce));
			
			
		    iTween.MoveTo(other.gameObject , iTween.Hash ("y" , -1f , "time" , 1f , "speed" , 1f ,"easetype" , iTween.EaseType.easeOutBounce , "oncomplete" , "MoveDown2" , "oncompleteparams" , other.gameObject , "oncompletetarget" , gameObject ));
			
		}
		if(name == "RDressBasket" && other.tag == "Rdress" && threetime == true)
		{
			
			Destroy(other.GetComponent<Drag>());
			Destroy(other.GetComponent<BoxCollider>());
			other.transform.localPosition = new Vector3(-3.83f , -1.77f, 0);
			
			GameObject.Find ("Main").GetComponent<CleanRoomScript>().downArrow(6f, 0f);
			
			iTween.Stop(other.gameObject);
		
			other.GetComponent<tk2dSprite> ().SortingOrder = 6;
			other.gameObject.transform.localScale = new Vector3 (0.6f, 0.7f);
			temp3 = other.gameObject;
			threetime = false;
			
			GameObject.Find("MainBg").GetComponent<AudioSource>().Play();
			
			Instantiate(Prefabs[Random.Range(0 , Prefabs.Length)] , new Vector2(-3.83f,-1.77f) , Quaternion.identity);
			
			iTween.RotateTo(other.gameObject , iTween.Hash("z" , -1500f , "loopType" , iTween.LoopType.loop , "speed" , 500f, "easeType" , iTween.EaseType.linear));
			
			
		   	iTween.MoveTo(other.gameObject , iTween.Hash ("y" , -1.4f , "time" , 1f , "speed" , 1f ,"easetype" , iTween.EaseType.easeOutBounce , "oncomplete" , "MoveDown3" , "oncompleteparams" , other.gameObject , "oncompletetarget" , gameObject ));
			
		}
		if(name == "ToyBasket" && other.tag == "toy" && fourtime == true)
		{
			
			Destroy(other.GetComponent<Drag>());
			Destroy(other.GetComponent<BoxCollider>());
			other.transform.localPosition = new Vector3(3.91f , -1.77f, 0);
			
			GameObject.Find ("Main").GetComponent<CleanRoomScript>().downArrow(6f, 0f);
			
			iTween.Stop(other.gameObject);
		
			other.GetComponent<tk2dSprite> ().SortingOrder = 6;
			other.gameObject.transform.localScale = new Vector3 (0.6f, 0.7f);
			temp4 = other.gameObject;
			fourtime = false;
			
			GameObject.Find("MainBg").GetComponent<AudioSource>().Play();
			
			Instantiate(Prefabs[Random.Range(0 , Prefabs.Length)] , new Vector2(3.91f,-1.77f) , Quaternion.identity);
			
			iTween.RotateTo(other.gameObject , iTween.Hash("z" , -1500f , "loopType" , iTween.LoopType.loop , "speed" , 500f, "easeType" , iTween.EaseType.linear));
			
		   	iTween.MoveTo(other.gameObject , iTween.Hash ("y" , -1.4f , "time" , 1f , "speed" , 1f ,"easetype" , iTween.EaseType.easeOutBounce , "oncomplete" , "MoveDown4" , "oncompleteparams" , other.gameObject , "oncompletetarget" , gameObject ));
			
		}
	}
	
	/// <summary>
	/// Last step of the chain: counts the item, reopens the gate and parents the item to the basket
	/// so it moves with it. temp1 is the same item passed in, since the gate blocked any other
	/// entry in the meantime.
	/// </summary>
	public void SetCounterForTools(GameObject other)
	{
		toolCounter++;
		onetime = true;
		iTween.Stop(other);
		temp1.transform.parent = GameObject.Find("ToolBasket").transform;
	}
	public void SetCounterForDresses(GameObject other)
	{
		dressCounter++;
		twotime = true;
		iTween.Stop(other);
		temp2.transform.parent = GameObject.Find("DressBasket").transform;
	}
	
	public void SetCounterForRDress(GameObject other)
	{
		RdressCounter++;
		threetime = true;
		iTween.Stop(other);
		temp3.transform.parent = GameObject.Find("RDressBasket").transform;
	}
	public void SetCounterForToy(GameObject other)
	{
		ToyCounter++;
		fourtime = true;
		iTween.Stop(other);
		temp4.transform.parent = GameObject.Find("ToyBasket").transform;
	}
	
	/// <summary>
	/// Counts are compared for equality and each rises by one per item, so a threshold is crossed
	/// once; the final flag stops the slide from restarting every frame.
	/// </summary>
	void Update()
	{
		// Seven dresses slide DressBasket to x = 7; seven tools slide ToolBasket to x = -7.
		if (dressCounter == 7 && dressFinal == false)
		 {
			iTween.MoveTo(GameObject.Find("DressBasket") , iTween.Hash ("x" , 7f , "time" , 1f , "speed" , 5f ,"easetype" , iTween.EaseType.easeOutElastic ));
  			dressFinal = true;
		 }
		if (toolCounter == 7 && toolFinal == false)
		{
			iTween.MoveTo(GameObject.Find("ToolBasket") , iTween.Hash ("x" , -7f , "time" , 1f , "speed" , 5f ,"easetype" , iTween.EaseType.easeOutElastic ));
			toolFinal = true;
		}
		
		// RDressBasket leaves at ten items and ToyBasket at eight, using the same flags and
		// directions as the pairs above.
		if (RdressCounter == 10 && dressFinal == false)
		 {
			iTween.MoveTo(GameObject.Find("RDressBasket") , iTween.Hash ("x" , 7f , "time" , 1f , "speed" , 5f ,"easetype" , iTween.EaseType.easeOutElastic ));
  			dressFinal = true;
		 }
		if (ToyCounter == 8 && toolFinal == false)
		{
			iTween.MoveTo(GameObject.Find("ToyBasket") , iTween.Hash ("x" , -7f , "time" , 1f , "speed" , 5f ,"easetype" , iTween.EaseType.easeOutElastic ));
			toolFinal = true;
		}
	}
	/// <summary>
	/// Second leg of each fall: lowers the item further (y = -2.5, or -2.07 for dresses) and then
	/// calls the matching SetCounter method.
	/// </summary>
	void MoveDown1(GameObject other)
	{
		iTween.MoveTo(other.gameObject , iTween.Hash ("y" , -2.5f , "time" , 1f , "speed" , 1f ,"easetype" , iTween.EaseType.easeOutBounce , "oncomplete" , "SetCounterForTools" , "oncompleteparams" , other.gameObject , "oncompletetarget" , gameObject ));
	}
	void MoveDown2(GameObject other)
	{
		iTween.MoveTo(other.gameObject , iTween.Hash ("y" , -2.07f , "time" , 1f , "speed" , 1f ,"easetype" , iTween.EaseType.easeOutBounce , "oncomplete" , "SetCounterForDresses" , "oncompleteparams" , other.gameObject , "oncompletetarget" , gameObject ));
	}
	void MoveDown3(GameObject other)
	{
		iTween.MoveTo(other.gameObject , iTween.Hash ("y" , -2.5f , "time" , 1f , "speed" , 1f ,"easetype" , iTween.EaseType.easeOutBounce , "oncomplete" , "SetCounterForRDress" , "oncompleteparams" , other.gameObject , "oncompletetarget" , gameObject ));
	}
	void MoveDown4(GameObject other)
	{
		iTween.MoveTo(other.gameObject , iTween.Hash ("y" , -2.5f , "time" , 1f , "speed" , 1f ,"easetype" , iTween.EaseType.easeOutBounce , "oncomplete" , "SetCounterForToy" , "oncompleteparams" , other.gameObject , "oncompletetarget" , gameObject ));
	}
	
	}
