/*
 * Makes a sprite draggable with the mouse and, depending on the loaded scene index and the
 * object's tag or name, triggers scene-specific reactions through the controller script on the
 * object named Main. OnMouseDown records the grab offset, raises the sprite's sorting order and
 * calls downArrow. OnMouseDrag keeps the sprite under the pointer and tests whether it has entered
 * a target rectangle. OnMouseUp puts the sprite back at the local position saved in Start. When a
 * target is reached, the Drag component and its BoxCollider are destroyed so the object gets no
 * further mouse callbacks, and the GameManager flags baby1 and baby2 choose which baby stage is
 * active.
 */
using UnityEngine;

/// <summary>
/// OnMouseDown, OnMouseDrag and OnMouseUp only fire on an object with a collider, which is why a
/// BoxCollider is required; destroying it later ends dragging for good.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
	/// <summary>
	/// Only its z is read, and it is never assigned, so the pointer is converted to world space
	/// with z equal to zero.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// The world-space gap between the object and the pointer at grab time. It is added back during
	/// the drag so the sprite keeps its grip point instead of jumping to centre on the cursor.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// The local position captured in Start. OnMouseUp restores it, so a release outside a target
	/// snaps the item back to where the scene placed it.
	/// </summary>
	private Vector3 myPos;

	#region CallBacks
	/// <summary>
	/// Each event is raised at the end of its matching callback, after the scene-specific handling
	/// has run.
	/// </summary>
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
	
	#endregion

	void Start()
	{
		myPos = transform.localPosition;
	}

	void OnMouseDown()
	{
		// For example, an object at (1, 2) grabbed where the pointer maps to (0.5, 1.5) gives an
		// offset of (0.5, 0.5).
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		// In scene 1, items tagged dress or tool are drawn above the rest at order 30, and their
		// iTween animation is paused while they are held.
		if(Application.loadedLevel==1)
		{
			if(gameObject.transform.tag=="dress")
			{
				gameObject.GetComponent<tk2dSprite>().SortingOrder=30;
				iTween.Pause(gameObject);
				GameObject.Find("Main").GetComponent<CleanWashroomScript>().downArrow(-3.85f,-1.3f);
			}

			if(gameObject.transform.tag=="tool")
			{
				gameObject.GetComponent<tk2dSprite>().SortingOrder=30;
				iTween.Pause(gameObject);
				GameObject.Find("Main").GetComponent<CleanWashroomScript>().downArrow(3.92f,-1.73f);
			}
		}

		// Scene 3 branches on object names rather than tags.
		if(Application.loadedLevel==3)
		{
			if(gameObject.transform.name=="Shampo")
			{
				gameObject.GetComponent<tk2dSprite>().SortingOrder=30;
				GameObject.Find("Main").GetComponent<BabyBathScript>().downArrow(-1.05f,1.51f);
			}

			if(gameObject.transform.name=="Sponge")
			{
				gameObject.GetComponent<tk2dSprite>().SortingOrder=30;
				GameObject.Find("Soap").GetComponent<ParticleSystem>().Play();
				GameObject.Find("Main").GetComponent<BabyBathScript>().downArrow(-1.05f,1.51f);
			}

			// While baby1 is set, grabbing the baby hides Hand by setting its alpha to 0.
			// OnMouseUp makes it opaque again.
			if(gameObject.transform.name=="Baby" && GameManager.Instance.baby1)
			{
				GameObject.Find("Hand").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
			}

			
			// While baby2 is set, the baby and its parts are raised to orders 30–33 so they draw
			// over the scene while carried. OnMouseUp lowers them again.
			if(gameObject.transform.name=="Baby" && GameManager.Instance.baby2)
			{
				gameObject.GetComponent<tk2dSprite>().SortingOrder=30;

				GameObject.Find("Bubl1").GetComponent<tk2dSprite>().SortingOrder=33;
				GameObject.Find("Bubl2").GetComponent<tk2dSprite>().SortingOrder=32;
				
				GameObject.Find("LeftArm").GetComponent<tk2dSprite>().SortingOrder=31;
				GameObject.Find("RightArm").GetComponent<tk2dSprite>().SortingOrder=31;
				GameObject.Find("Face").GetComponent<tk2dSprite>().SortingOrder=31;
				GameObject.Find("Hair").GetComponent<tk2dSprite>().SortingOrder=32;

				GameObject.Find("EyeBall1").GetComponent<tk2dSprite>().SortingOrder=7;
				GameObject.Find("EyeBall2").GetComponent<tk2dSprite>().SortingOrder=7;

				GameObject.Find("Hand1").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
			}

			if(gameObject.transform.name=="Towel")
			{
				gameObject.GetComponent<tk2dSprite>().SortingOrder=34;
				GameObject.Find("Main").GetComponent<BabyBathScript>().downArrow(-1.11f,0.54f);
			}
		}

		// Scene 4 follows the scene 1 pattern, using the Rdress and toy tags and CleanRoomScript.
		if(Application.loadedLevel==4)
		{
			if(gameObject.transform.tag=="Rdress")
			{
				gameObject.GetComponent<tk2dSprite>().SortingOrder=30;
				iTween.Pause(gameObject);
				GameObject.Find("Main").GetComponent<CleanRoomScript>().downArrow(-3.83f,-1.73f);
			}

			if(gameObject.transform.tag=="toy")
			{
				gameObject.GetComponent<tk2dSprite>().SortingOrder=30;
				iTween.Pause(gameObject);
				GameObject.Find("Main").GetComponent<CleanRoomScript>().downArrow(3.91f,-1.73f);
			}
		}

		if (ActionDownEvent != null) {
			ActionDownEvent();
		}
	}

	void OnMouseDrag(){
		
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		
		Vector3	curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// z is forced to 0 so the sprite stays on the 2D plane whatever depth ScreenToWorldPoint
		// returns.
		gameObject.transform.position = new Vector3(curPosition.x,curPosition.y,0);

		if(Application.loadedLevel==3)
		{
			if(gameObject.transform.name=="Shampo")
			{
				// The drop rectangle is x in (-2.3, 0.5) and y in (-2.5, 0.85), and Sponge, the
				// second Baby stage and Towel test the same rectangle. For example, (0, 0) is
				// inside and (0.6, 0) is not.
				if(gameObject.transform.position.x>-2.3f)
				{
					if(gameObject.transform.position.y>-2.5)
					{
						if(gameObject.transform.position.x<0.5f)
						{
							if(gameObject.transform.position.y<0.85)
							{
								// With Drag and the collider gone, the shampoo stays at its new
								// position because it no longer receives the mouse callbacks that
								// would snap it back.
								Destroy(gameObject.GetComponent<Drag>());
								Destroy(gameObject.GetComponent<BoxCollider>());
								gameObject.transform.localPosition = new Vector3(-0.4f,1.5f);
								GameObject.Find("Face").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Face").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Spa Baby Smile3"));
								// MainBg's DragGalrifen and collider are switched off while an
								// item is over the target. OnMouseUp for Shampo, Sponge and Towel
								// switches them back on.
								GameObject.Find("MainBg").GetComponent<DragGalrifen>().enabled=false;
								GameObject.Find("MainBg").GetComponent<BoxCollider>().enabled=false;
								GameObject.Find("Main").GetComponent<BabyBathScript>().downArrow(-6f,0);
								GameObject.Find("Main").GetComponent<BabyBathScript>().RotateShampo();
							}
						}
					}
				}
			}

			if(gameObject.transform.name=="Sponge")
			{
				if(gameObject.transform.position.x>-2.3f)
				{
					if(gameObject.transform.position.y>-2.5)
					{
						if(gameObject.transform.position.x<0.5f)
						{
							if(gameObject.transform.position.y<0.85)
							{
								GameObject.Find("Face").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Face").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Spa Baby Smile3"));
								GameObject.Find("Main").GetComponent<BabyBathScript>().downArrow(-6f,0);
								GameObject.Find("MainBg").GetComponent<BoxCollider>().enabled=false;
								GameObject.Find("MainBg").GetComponent<DragGalrifen>().enabled=false;
								// OnMouseDrag runs every frame while the button is held. Each such
								// frame inside the rectangle lowers the alpha of Dust1–Dust5 by
								// 0.0025 and raises SoapBody's alpha by 0.005, resetting their RGB
								// to white. Starting from alpha 1, Dust1 falls below 0.6 after
								// about 160 frames, and then the sponge is released.
								if(GameObject.Find("Dust1").GetComponent<tk2dSprite>().color.a>=0.6)
								{
									for(int i=1;i<=5;i++)
									{
										GameObject.Find("Dust"+i).GetComponent<tk2dSprite>().color=new Color(1,1,1,(GameObject.Find("Dust"+i).GetComponent<tk2dSprite>().color.a-0.0025f));
									}

									GameObject.Find("SoapBody").GetComponent<tk2dSprite>().color=new Color(1,1,1,(GameObject.Find("SoapBody").GetComponent<tk2dSprite>().color.a+0.005f));
								}
								else
								{
									Destroy(gameObject.GetComponent<Drag>());
									Destroy(gameObject.GetComponent<BoxCollider>());
									GameObject.Find("Soap").GetComponent<ParticleSystem>().Stop();
									GameObject.Find("Main").GetComponent<BabyBathScript>().MoveSpongeOut();
								}
							}
						}
					}
				}
			}

			if(gameObject.transform.name=="Baby")
			{
				// The first baby stage uses the rectangle x in (1.75, 4.6), y in (-1.77, 1.87) and
				// acts only while baby1 is set. Clearing baby1 on success stops this block from
				// firing again.
				if(gameObject.transform.position.x>1.75f)
				{
					if(gameObject.transform.position.y>-1.77)
					{
						if(gameObject.transform.position.x<4.6f)
						{
							if(gameObject.transform.position.y<1.87 && GameManager.Instance.baby1)
							{
								
								Destroy(gameObject.GetComponent<Drag>());
								Destroy(gameObject.GetComponent<BoxCollider>());
								gameObject.transform.localScale=new Vector3(0.8f,0.8f);
								gameObject.transform.localPosition = new Vector3(3.42f,-0.233f);
								
								GameObject.Find("Tub").GetComponent<tk2dSprite>().SortingOrder=12;
								GameObject.Find("Main").GetComponent<BabyBathScript>().downArrow(-6f,0);
								GameObject.Find("Main").GetComponent<BabyBathScript>().EnableShowerButton();
								GameManager.Instance.baby1=false;
							}
							
						}
					}
				}
			}


			// The second baby stage uses the central rectangle and acts only while baby2 is set.
			// Both Baby blocks are checked in the same frame, so the flags decide which one acts.
			if(gameObject.transform.name=="Baby")
			{
				if(gameObject.transform.position.x>-2.3f)
				{
					if(gameObject.transform.position.y>-2.5)
					{
						if(gameObject.transform.position.x<0.5f)
						{
							if(gameObject.transform.position.y<0.85 && GameManager.Instance.baby2)
							{
								
								Destroy(gameObject.GetComponent<Drag>());
								Destroy(gameObject.GetComponent<BoxCollider>());
								gameObject.transform.localScale=new Vector3(1f,1f);
								gameObject.transform.localPosition = new Vector3(-1f,-0.9f);
								GameObject.Find("Tub").GetComponent<tk2dSprite>().SortingOrder=5;
								GameObject.Find("Main").GetComponent<BabyBathScript>().downArrow(-6f,0);
								GameObject.Find("Main").GetComponent<BabyBathScript>().MoveTowelIn();
								GameManager.Instance.baby2=false;
							}
							
						}
					}
				}
			}

			if(gameObject.transform.name=="Towel")
			{
				if(gameObject.transform.position.x>-2.3f)
				{
					if(gameObject.transform.position.y>-2.5)
					{
						if(gameObject.transform.position.x<0.5f)
						{
							if(gameObject.transform.position.y<0.85)
							{
								GameObject.Find("Main").GetComponent<BabyBathScript>().downArrow(-6f,0);
								GameObject.Find("MainBg").GetComponent<BoxCollider>().enabled=false;
								GameObject.Find("MainBg").GetComponent<DragGalrifen>().enabled=false;
								
								// Each held frame inside the rectangle lowers the alpha of Bubl1
								// and Bubl2 by 0.005, so from alpha 1 it takes 200 frames to reach
								// 0. The else branch frees the towel and calls MoveTowel.
								if(GameObject.Find("Bubl1").GetComponent<tk2dSprite>().color.a>=0)
								{
									for(int i=1;i<=2;i++)
									{
										GameObject.Find("Bubl"+i).GetComponent<tk2dSprite>().color=new Color(1,1,1,(GameObject.Find("Bubl"+i).GetComponent<tk2dSprite>().color.a-0.005f));
									}
								}
								else
								{
									Destroy(gameObject.GetComponent<Drag>());
									Destroy(gameObject.GetComponent<BoxCollider>());
									GameObject.Find("Main").GetComponent<BabyBathScript>().MoveTowel();
								}
							}
						}
					}
				}
			}

		}

		if (ActionMoveEvent != null) {
			ActionMoveEvent();
		}
	}

	void OnMouseUp(){
		// The cursor is made visible on release; this class never hides it.
		Cursor.visible = true;

		if(Application.loadedLevel==1)
		{
			if(gameObject.transform.tag=="dress")
			{
				gameObject.GetComponent<tk2dSprite>().SortingOrder=6;
				iTween.Resume(gameObject);
				// The item snaps back to its Start position and resumes the iTween that was paused
				// on grab. Order 6 returns it below the held layer.
				gameObject.transform.localPosition = myPos;
				GameObject.Find("Main").GetComponent<CleanWashroomScript>().downArrow(6f,0f);
			}
			
			if(gameObject.transform.tag=="tool")
			{
				gameObject.GetComponent<tk2dSprite>().SortingOrder=6;
				iTween.Resume(gameObject);
				gameObject.transform.localPosition = myPos;	
				GameObject.Find("Main").GetComponent<CleanWashroomScript>().downArrow(6f,0f);
			}
		}

		if(Application.loadedLevel==3)
		{
			if(gameObject.transform.name=="Shampo")
			{
				gameObject.transform.localPosition = myPos;	
				GameObject.Find("MainBg").GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("MainBg").GetComponent<DragGalrifen>().enabled=true;
				// The coordinates passed to downArrow on release differ for each item.
				GameObject.Find("Main").GetComponent<BabyBathScript>().downArrow(3.41f,-1.56f);
			}

			if(gameObject.transform.name=="Sponge")
			{
				gameObject.transform.localPosition = myPos;	
				GameObject.Find("MainBg").GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("MainBg").GetComponent<DragGalrifen>().enabled=true;
				GameObject.Find("Soap").GetComponent<ParticleSystem>().Stop();
				GameObject.Find("Main").GetComponent<BabyBathScript>().downArrow(3.5f,-1.91f);
			}


			if(gameObject.transform.name=="Baby" && GameManager.Instance.baby1)
			{
				gameObject.transform.localPosition = myPos;	
				GameObject.Find("Hand").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			}

			if(gameObject.transform.name=="Baby" && GameManager.Instance.baby2)
			{
				
				// The baby and its parts return to their resting orders of 6–9, undoing the lift
				// applied in OnMouseDown.
				gameObject.GetComponent<tk2dSprite>().SortingOrder=6;

				GameObject.Find("Bubl1").GetComponent<tk2dSprite>().SortingOrder=33;
				GameObject.Find("Bubl2").GetComponent<tk2dSprite>().SortingOrder=32;
				
				GameObject.Find("LeftArm").GetComponent<tk2dSprite>().SortingOrder=7;
				GameObject.Find("RightArm").GetComponent<tk2dSprite>().SortingOrder=7;
				GameObject.Find("Face").GetComponent<tk2dSprite>().SortingOrder=7;
				GameObject.Find("Hair").GetComponent<tk2dSprite>().SortingOrder=9;
				
				GameObject.Find("EyeBall1").GetComponent<tk2dSprite>().SortingOrder=7;
				GameObject.Find("EyeBall1").GetComponent<tk2dSprite>().SortingOrder=7;

				gameObject.transform.localPosition = myPos;	
				GameObject.Find("Hand1").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			}

			if(gameObject.transform.name=="Towel")
			{
				gameObject.transform.localPosition = myPos;	
				GameObject.Find("MainBg").GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("MainBg").GetComponent<DragGalrifen>().enabled=true;
				GameObject.Find("Main").GetComponent<BabyBathScript>().downArrow(0.55f,1.41f);
			}
		}


		if(Application.loadedLevel==4)
		{
			if(gameObject.transform.tag=="Rdress")
			{
				gameObject.GetComponent<tk2dSprite>().SortingOrder=6;
				iTween.Resume(gameObject);
				gameObject.transform.localPosition = myPos;
				GameObject.Find("Main").GetComponent<CleanRoomScript>().downArrow(6f,0f);
			}
			
			if(gameObject.transform.tag=="toy")
			{
				gameObject.GetComponent<tk2dSprite>().SortingOrder=6;
				iTween.Resume(gameObject);
				gameObject.transform.localPosition = myPos;	
				GameObject.Find("Main").GetComponent<CleanRoomScript>().downArrow(6f,0f);
			}
		}

		// This event is raised after any snap-back, so subscribers see the restored position.
		if (ActionUpEvent != null) {
			ActionUpEvent();
		}
	}
}
