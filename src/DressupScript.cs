/*
 * Drives a dress-up screen with six clothing categories and keeps its progress in flags and ids on
 * GameManager.Instance. Tapping a category logo marks that category as visited, stores its number
 * in logo, locks all six logo buttons, relabels the item sprites with that category's pictures and
 * slides the Dialog2 panel in. Tapping item N then puts picture N of the stored category on the
 * matching worn sprite, unlocks the logos, slides the panel back and makes the face smile for
 * about a second. Once all six categories are visited, Update slides the Next button into view,
 * and btnNext saves the worn sprite ids before loading the next scene.
 */
using UnityEngine;
using System.Collections;
using System;

public class DressupScript : MonoBehaviour
{

	/// <summary>
	/// Clears the six visited flags, so the Next button stays out of view until every category is
	/// opened again on this visit to the scene. logo, glassOrmask and the saved sprite ids are not
	/// reset here.
	/// </summary>
	void Start()
	{
		GameManager.Instance.shirt = false;
		GameManager.Instance.hat = false;
		GameManager.Instance.shorts = false;
		GameManager.Instance.mask = false;
		GameManager.Instance.glass = false;
		GameManager.Instance.socks = false;
	}
	
	/// <summary>
	/// Holds the effect prefabs spawned on each item tap. One is picked at random, so the array
	/// needs at least one entry or the index in the btnItem methods is out of range.
	/// </summary>
	public Transform[] Prefabs;
	/// <summary>
	/// Opens category 1: sets its visited flag and stores 1 in logo, which the btnItem methods read
	/// to decide which worn sprite the chosen item goes on. The other btnLogo methods repeat these
	/// steps with their own flag, number, logo object and sprite prefix.
	/// </summary>
	void btnLogo1()
	{
		GameManager.Instance.shirt = true;
		GameManager.Instance.logo = 1;
		GameObject.Find ("MainBg").GetComponent<AudioSource> ().Play ();
		// Particles is reparented before its localPosition is zeroed, so the zero is taken
		// relative to Logo1 and the effect plays on the tapped logo. In the reverse order it would
		// be zeroed under the old parent and then keep that world spot after the reparent.
		GameObject.Find ("Particles").transform.parent = GameObject.Find ("Logo1").transform;
		GameObject.Find ("Particles").transform.localPosition = new Vector3 (0, 0, 0);
		GameObject.Find ("Particles").GetComponent<ParticleSystem> ().Play ();
		// All six logos are locked, the tapped one included, so no other category can be opened
		// until an item tap unlocks them. This keeps logo pointing at the category whose items are
		// on show.
		for (int i = 1; i <= 6; i++) {
			GameObject.Find ("Logo" + i).GetComponent<tk2dButton>().enabled=false;
		}
		
		// Relabels Item1 to Item5 by a sprite name built from the prefix and the index; for
		// example, i = 3 gives "Shirt3", looked up in each item's own sprite collection.
		for (int i= 1; i<=5; i++)
		{
			GameObject.Find ("Item" + i).GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Item" + i).GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("Shirt"+ i));
		}
		// Slides Dialog2 to x 3.9 over one second with an elastic ease. The btnItem methods send
		// it back to x 5.73, so these two x values are the two ends of its travel.
		iTween.MoveTo (GameObject.Find ("Dialog2"), iTween.Hash ("x", 3.9f, "y", -.4f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		
	}
	/// <summary>
	/// Category 2 runs the same steps as btnLogo1 with the hat flag, logo 2, Logo2 and the "Hat"
	/// prefix.
	/// </summary>
	void btnLogo2()
	{
		GameManager.Instance.hat = true;
		GameManager.Instance.logo = 2;
		GameObject.Find ("MainBg").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Particles").transform.parent = GameObject.Find ("Logo2").transform;
		GameObject.Find ("Particles").transform.localPosition = new Vector3 (0, 0, 0);
		GameObject.Find ("Particles").GetComponent<ParticleSystem> ().Play ();
		for (int i = 1; i <= 6; i++) {
			GameObject.Find ("Logo" + i).GetComponent<tk2dButton>().enabled=false;
		}
		
		for (int i= 1; i<=5; i++)
		{
			GameObject.Find ("Item" + i).GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Item" + i).GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("Hat"+ i));
		}
		iTween.MoveTo (GameObject.Find ("Dialog2"), iTween.Hash ("x", 3.9f, "y", -.4f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
	
	}
	/// <summary>
	/// Category 3 sets the shorts flag but builds item names from "Short", the same prefix the
	/// btnItem methods use on the Short object.
	/// </summary>
	void btnLogo3()
	{
		GameManager.Instance.shorts = true;
		GameManager.Instance.logo = 3;
		GameObject.Find ("MainBg").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Particles").transform.parent = GameObject.Find ("Logo3").transform;
		GameObject.Find ("Particles").transform.localPosition = new Vector3 (0, 0, 0);
		GameObject.Find ("Particles").GetComponent<ParticleSystem> ().Play ();
		for (int i = 1; i <= 6; i++) {
			GameObject.Find ("Logo" + i).GetComponent<tk2dButton>().enabled=false;
		}
		for (int i= 1; i<=5; i++)
		{
			GameObject.Find ("Item" + i).GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Item" + i).GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("Short"+ i));
		}
		iTween.MoveTo (GameObject.Find ("Dialog2"), iTween.Hash ("x", 3.9f, "y", -.4f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		
	}
	/// <summary>
	/// Category 4 uses the mask flag, logo 4 and the "Mask" prefix; the btnItem methods treat it
	/// together with category 5.
	/// </summary>
	void btnLogo4()
	{
		GameManager.Instance.mask = true;
		GameManager.Instance.logo = 4;
		GameObject.Find ("MainBg").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Particles").transform.parent = GameObject.Find ("Logo4").transform;
		GameObject.Find ("Particles").transform.localPosition = new Vector3 (0, 0, 0);
		GameObject.Find ("Particles").GetComponent<ParticleSystem> ().Play ();
		for (int i = 1; i <= 6; i++) {
			GameObject.Find ("Logo" + i).GetComponent<tk2dButton>().enabled=false;
		}
		
		for (int i= 1; i<=5; i++)
		{
			GameObject.Find ("Item" + i).GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Item" + i).GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("Mask"+ i));
		}
		iTween.MoveTo (GameObject.Find ("Dialog2"), iTween.Hash ("x", 3.9f, "y", -.4f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		
	}
	/// <summary>
	/// Category 5 uses the glass flag, logo 5 and the "Glass" prefix.
	/// </summary>
	void btnLogo5()
	{
		GameManager.Instance.glass = true;
		GameManager.Instance.logo = 5;
		GameObject.Find ("MainBg").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Particles").transform.parent = GameObject.Find ("Logo5").transform;
		GameObject.Find ("Particles").transform.localPosition = new Vector3 (0, 0, 0);
		GameObject.Find ("Particles").GetComponent<ParticleSystem> ().Play ();
		for (int i = 1; i <= 6; i++) {
			GameObject.Find ("Logo" + i).GetComponent<tk2dButton>().enabled=false;
		}
	
		for (int i= 1; i<=5; i++)
		{
			GameObject.Find ("Item" + i).GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Item" + i).GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("Glass"+ i));
		}
		iTween.MoveTo (GameObject.Find ("Dialog2"), iTween.Hash ("x", 3.9f, "y", -.4f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		
	}
	/// <summary>
	/// Category 6 uses the socks flag, logo 6 and the "Socks" prefix.
	/// </summary>
	void btnLogo6()
	{
		GameManager.Instance.socks = true;
		GameManager.Instance.logo = 6;
		GameObject.Find ("MainBg").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Particles").transform.parent = GameObject.Find ("Logo6").transform;
		GameObject.Find ("Particles").transform.localPosition = new Vector3 (0, 0, 0);
		GameObject.Find ("Particles").GetComponent<ParticleSystem> ().Play ();
		for (int i = 1; i <= 6; i++) {
			GameObject.Find ("Logo" + i).GetComponent<tk2dButton>().enabled=false;
		}
	
		for (int i= 1; i<=5; i++)
		{
			GameObject.Find ("Item" + i).GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Item" + i).GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("Socks"+ i));
		}
		iTween.MoveTo (GameObject.Find ("Dialog2"), iTween.Hash ("x", 3.9f, "y", -.4f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		
	}
	/// <summary>
	/// Counts how many times ChangeSprite has started. Each run compares its own copy against this
	/// count to tell whether a newer tap came in during its wait.
	/// </summary>
	int smiles;
	IEnumerator ChangeSprite()
	{
		// Takes this run's ticket by incrementing the shared counter before waiting.
		int smile = ++smiles;
		yield return new WaitForSeconds(1f);
		// Only the newest run gets past this check. For example, a tap at 0 s makes smiles 1 and a
		// tap at 0.5 s makes it 2. The first run wakes at 1 s, sees 1 != 2 and stops. The second
		// wakes at 1.5 s and restores the face.
		if (smile != smiles)
			yield break;
		GameObject.Find ("Face").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Face").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Spa Baby Smile1"));
	}
	/// <summary>
	/// Puts item 1 on the open category. Each btnItem method runs the same steps with its own
	/// number N, which is appended to the category prefix; for example, tapping item 2 while logo
	/// is 2 sets Hat to "Hat2".
	/// </summary>
	void btnItem1()
	{
		GameObject.Find ("MainBg").GetComponent<AudioSource> ().Play ();
		// Spawns a random effect at the Shirt object's position whatever category is open. The
		// clone is neither parented nor stored here.
		Instantiate (Prefabs [UnityEngine.Random.Range(0,Prefabs.Length)], GameObject.Find ("Shirt").transform.position, Quaternion.identity);
		GameObject.Find ("Face").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Face").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Spa Baby Smile2"));
		// Unlocks the six logos that the btnLogo method locked, so another category can be chosen.
		for (int i = 1; i <= 6; i++)
		{
			GameObject.Find ("Logo" + i).GetComponent<tk2dButton>().enabled=true;
		}
		// logo holds the last category opened, 1 to 6. Any other value matches none of these
		// checks, and then no worn sprite changes.
		if (GameManager.Instance.logo == 1)
		{
			GameObject.Find ("Shirt").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Shirt").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Shirt" + 1));
		}
		if (GameManager.Instance.logo == 2)
		{
			GameObject.Find ("Hat").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Hat").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Hat" + 1));
		}
		if (GameManager.Instance.logo == 3)
		{
			GameObject.Find ("Short").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Short").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Short" + 1));
		}
		// Mask and glass share one slot. Picking a mask makes Mask opaque and Glass fully
		// transparent through the colour alpha and stores true in glassOrmask; the glass branch
		// does the opposite and stores false. Only the alpha changes, so the hidden sprite keeps
		// its picture and id.
		if (GameManager.Instance.logo == 4)
		{
			GameManager.Instance.glassOrmask = true;
			GameObject.Find ("Mask").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("Glass").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("Mask").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Mask").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Mask" + 1));
		}
		if (GameManager.Instance.logo == 5)
		{
			GameManager.Instance.glassOrmask = false;
			GameObject.Find ("Mask").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("Glass").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("Glass").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Glass").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Glass" + 1));
		}
		if (GameManager.Instance.logo == 6)
		{
			GameObject.Find ("Socks").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Socks").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Socks" + 1));
		}
		// Returns Dialog2 to x 5.73, the spot that btnLogo moved it away from.
		iTween.MoveTo (GameObject.Find ("Dialog2"), iTween.Hash ("x", 5.73f, "y", -.4f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		// The big smile ("Spa Baby Smile2") is set right away and swapped back to "Spa Baby
		// Smile1" one second after the last item tap.
		StartCoroutine (ChangeSprite ());
	}
	/// <summary>
	/// Same steps as btnItem1 with N = 2.
	/// </summary>
	void btnItem2()
	{
		GameObject.Find ("MainBg").GetComponent<AudioSource> ().Play ();
		Instantiate (Prefabs [UnityEngine.Random.Range(0,Prefabs.Length)], GameObject.Find ("Shirt").transform.position, Quaternion.identity);
		GameObject.Find ("Face").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Face").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Spa Baby Smile2"));
		for (int i = 1; i <= 6; i++)
		{
			GameObject.Find ("Logo" + i).GetComponent<tk2dButton>().enabled=true;
		}
		if (GameManager.Instance.logo == 1)
		{
			GameObject.Find ("Shirt").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Shirt").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Shirt" + 2));
		}
		if (GameManager.Instance.logo == 2)
		{
			GameObject.Find ("Hat").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Hat").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Hat" + 2)));
		}
		if (GameManager.Instance.logo == 3)
		{
			GameObject.Find ("Short").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Short").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Short" + 2)));
		}
		if (GameManager.Instance.logo == 4)
		{
			GameManager.Instance.glassOrmask = true;
			GameObject.Find ("Mask").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("Glass").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("Mask").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Mask").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Mask" + 2)));
		}
		if (GameManager.Instance.logo == 5)
		{
			GameManager.Instance.glassOrmask = false;
			GameObject.Find ("Mask").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("Glass").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("Glass").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Glass").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Glass" + 2)));
		}
		if (GameManager.Instance.logo == 6)
		{
			GameObject.Find ("Socks").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Socks").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Socks" + 2)));
		}
		iTween.MoveTo (GameObject.Find ("Dialog2"), iTween.Hash ("x", 5.73f, "y", -.4f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		StartCoroutine (ChangeSprite ());
	}
	/// <summary>
	/// Same steps as btnItem1 with N = 3.
	/// </summary>
	void btnItem3()
	{
		GameObject.Find ("MainBg").GetComponent<AudioSource> ().Play ();
		Instantiate (Prefabs [UnityEngine.Random.Range(0,Prefabs.Length)], GameObject.Find ("Shirt").transform.position, Quaternion.identity);
		GameObject.Find ("Face").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Face").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Spa Baby Smile2"));
		for (int i = 1; i <= 6; i++)
		{
			GameObject.Find ("Logo" + i).GetComponent<tk2dButton>().enabled=true;
		}
		if (GameManager.Instance.logo == 1)
		{
			GameObject.Find ("Shirt").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Shirt").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Shirt" + 3)));
		}
		if (GameManager.Instance.logo == 2)
		{
			GameObject.Find ("Hat").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Hat").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Hat" + 3)));
		}
		if (GameManager.Instance.logo == 3)
		{
			GameObject.Find ("Short").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Short").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Short" + 3)));
		}
		if (GameManager.Instance.logo == 4)
		{
			GameManager.Instance.glassOrmask = true;
			GameObject.Find ("Mask").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("Glass").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("Mask").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Mask").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Mask" + 3)));
		}
		if (GameManager.Instance.logo == 5)
		{
			GameManager.Instance.glassOrmask = false;
			GameObject.Find ("Mask").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("Glass").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("Glass").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Glass").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Glass" + 3)));
		}
		if (GameManager.Instance.logo == 6)
		{
			GameObject.Find ("Socks").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Socks").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Socks" + 3)));
		}
		iTween.MoveTo (GameObject.Find ("Dialog2"), iTween.Hash ("x", 5.73f, "y", -.4f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		StartCoroutine (ChangeSprite ());
	}
	/// <summary>
	/// Same steps as btnItem1 with N = 4.
	/// </summary>
	void btnItem4()
	{
		GameObject.Find ("MainBg").GetComponent<AudioSource> ().Play ();
		Instantiate (Prefabs [UnityEngine.Random.Range(0,Prefabs.Length)], GameObject.Find ("Shirt").transform.position, Quaternion.identity);
		GameObject.Find ("Face").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Face").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Spa Baby Smile2"));
		for (int i = 1; i <= 6; i++)
		{
			GameObject.Find ("Logo" + i).GetComponent<tk2dButton>().enabled=true;
		}
		if (GameManager.Instance.logo == 1)
		{
			GameObject.Find ("Shirt").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Shirt").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Shirt" + 4)));
		}
		if (GameManager.Instance.logo == 2)
		{
			GameObject.Find ("Hat").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Hat").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Hat" + 4)));
		}
		if (GameManager.Instance.logo == 3)
		{
			GameObject.Find ("Short").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Short").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Short" + 4)));
		}
		if (GameManager.Instance.logo == 4)
		{
			GameManager.Instance.glassOrmask = true;
			GameObject.Find ("Mask").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("Glass").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("Mask").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Mask").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Mask" + 4)));
		}
		if (GameManager.Instance.logo == 5)
		{
			GameManager.Instance.glassOrmask = false;
			GameObject.Find ("Mask").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("Glass").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("Glass").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Glass").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Glass" + 4)));
		}
		if (GameManager.Instance.logo == 6)
		{
			GameObject.Find ("Socks").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Socks").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Socks" + 4)));
		}
		iTween.MoveTo (GameObject.Find ("Dialog2"), iTween.Hash ("x", 5.73f, "y", -.4f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		StartCoroutine (ChangeSprite ());
	}
	/// <summary>
	/// Same steps as btnItem1 with N = 5.
	/// </summary>
	void btnItem5()
	{
		GameObject.Find ("MainBg").GetComponent<AudioSource> ().Play ();
		Instantiate (Prefabs [UnityEngine.Random.Range(0,Prefabs.Length)], GameObject.Find ("Shirt").transform.position, Quaternion.identity);
		GameObject.Find ("Face").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Face").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Spa Baby Smile2"));
		for (int i = 1; i <= 6; i++)
		{
			GameObject.Find ("Logo" + i).GetComponent<tk2dButton>().enabled=true;
		}
		if (GameManager.Instance.logo == 1)
		{
			GameObject.Find ("Shirt").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Shirt").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Shirt" + 5)));
		}
		if (GameManager.Instance.logo == 2)
		{
			GameObject.Find ("Hat").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Hat").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Hat" + 5)));
		}
		if (GameManager.Instance.logo == 3)
		{
			GameObject.Find ("Short").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Short").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Short" + 5)));
		}
		if (GameManager.Instance.logo == 4)
		{
			GameManager.Instance.glassOrmask = true;
			GameObject.Find ("Mask").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("Glass").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("Mask").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Mask").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Mask" + 5)));
		}
		if (GameManager.Instance.logo == 5)
		{
			GameManager.Instance.glassOrmask = false;
			GameObject.Find ("Mask").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("Glass").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("Glass").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Glass").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Glass" + 5)));
		}
		if (GameManager.Instance.logo == 6)
		{
			GameObject.Find ("Socks").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Socks").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Socks" + 5)));
		}
		iTween.MoveTo (GameObject.Find ("Dialog2"), iTween.Hash ("x", 5.73f, "y", -.4f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		StartCoroutine (ChangeSprite ());
	}
	/// <summary>
	/// Same steps as btnItem1 with N = 6.
	/// </summary>
	void btnItem6()
	{
		GameObject.Find ("MainBg").GetComponent<AudioSource> ().Play ();
		Instantiate (Prefabs [UnityEngine.Random.Range(0,Prefabs.Length)], GameObject.Find ("Shirt").transform.position, Quaternion.identity);
		GameObject.Find ("Face").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Face").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Spa Baby Smile2"));
		for (int i = 1; i <= 6; i++)
		{
			GameObject.Find ("Logo" + i).GetComponent<tk2dButton>().enabled=true;
		}
		if (GameManager.Instance.logo == 1)
		{
			GameObject.Find ("Shirt").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Shirt").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Shirt" + 6)));
		}
		if (GameManager.Instance.logo == 2)
		{
			GameObject.Find ("Hat").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Hat").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Hat" + 6)));
		}
		if (GameManager.Instance.logo == 3)
		{
			GameObject.Find ("Short").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Short").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Short" + 6)));
		}
		if (GameManager.Instance.logo == 4)
		{
			GameManager.Instance.glassOrmask = true;
			GameObject.Find ("Mask").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("Glass").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("Mask").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Mask").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Mask" + 6)));
		}
		if (GameManager.Instance.logo == 5)
		{
			GameManager.Instance.glassOrmask = false;
			GameObject.Find ("Mask").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("Glass").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("Glass").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Glass").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Glass" + 6)));
		}
		if (GameManager.Instance.logo == 6)
		{
			GameObject.Find ("Socks").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Socks").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (("Socks" + 6)));
		}
		iTween.MoveTo (GameObject.Find ("Dialog2"), iTween.Hash ("x", 5.73f, "y", -.4f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		StartCoroutine (ChangeSprite ());
	}
	// Update is called once per frame
	void Update () {
		// All six flags are true only after each category's logo has been tapped at least once,
		// even if no item was picked afterwards. From then on this MoveTo is issued again on every
		// frame, each time aiming Next at (4, -2.5).
		if (GameManager.Instance.shirt && GameManager.Instance.hat && GameManager.Instance.shorts && GameManager.Instance.mask && GameManager.Instance.glass && GameManager.Instance.socks)
		{
			iTween.MoveTo (GameObject.Find ("Next"), iTween.Hash ("x", 4f, "y", -2.5f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		}
		// When EyeBall1 goes past z -10, both eyeballs are put back at z 0 and keep their x and y.
		// Only EyeBall1's depth is tested, so EyeBall2 is reset along with it whatever its own z.
		if (GameObject.Find ("EyeBall1").transform.position.z <-10)
		{
			GameObject.Find ("EyeBall1").transform.position = new Vector3 (GameObject.Find ("EyeBall1").transform.position.x, GameObject.Find ("EyeBall1").transform.position.y, 0);
			GameObject.Find ("EyeBall2").transform.position  = new Vector3 (GameObject.Find ("EyeBall2").transform.position.x, GameObject.Find ("EyeBall2").transform.position.y, 0);
		}
	}
	/// <summary>
	/// Copies the sprite id now shown on each of the six worn objects into GameManager.Instance
	/// before the scene is replaced. Both the Mask and Glass ids are saved even though one of them
	/// is transparent, and glassOrmask tells which one is in view.
	/// </summary>
	void btnNext()
	{
		GameManager.Instance.shirtid = GameObject.Find ("Shirt").GetComponent<tk2dSprite>().spriteId;
		GameManager.Instance.hatid = GameObject.Find ("Hat").GetComponent<tk2dSprite>().spriteId;
		GameManager.Instance.shortsid = GameObject.Find ("Short").GetComponent<tk2dSprite>().spriteId;
		GameManager.Instance.maskid = GameObject.Find ("Mask").GetComponent<tk2dSprite>().spriteId;
		GameManager.Instance.glassid = GameObject.Find ("Glass").GetComponent<tk2dSprite>().spriteId;
		GameManager.Instance.socksid = GameObject.Find ("Socks").GetComponent<tk2dSprite>().spriteId;
		GameObject.Find ("Next").GetComponent<AudioSource> ().Play ();
		// Loads the next scene by name, which works only if that scene is in the build's scene
		// list.
		Application.LoadLevel ("6_BoothDecoration");
		
	}
}
