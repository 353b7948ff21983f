/*
 * Holds game state that outlives a single scene as one shared object. Scene scripts read and write
 * its public flags, ids and counters through Instance.
 */
using UnityEngine;

public class GameManager{

	private static GameManager instance;
	public bool baby1,baby2;
	public int logo;
	public bool shirt,hat,shorts,mask,glass,socks;
	public int shirtid=15,hatid=6,shortsid=21,maskid=10,glassid,socksid=27;

	public bool glassOrmask;

	public int decoBalloon,decoBooth=5,decoLight=7,decoGift=5;
	public bool booth,balloon,light,gift;
	public int carSelection=1;


	public  bool b_ExitDialogEnable;

	public bool b_IsFirstTime;

	// A private constructor prevents other classes from instantiating it
	private GameManager(){}



	/// <summary>
	/// The object is created on first access and the same one is returned for the rest of the run.
	/// </summary>
	public static GameManager Instance  
	{
		get 
		{
			if(instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}
}
