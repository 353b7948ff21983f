/*
 * Lets the player choose one of five looks each for the booth, balloons, light and gift by tapping
 * a button repeatedly; the choices are held in counters on GameManager. Start resets the counters
 * to 0 and the four chosen flags to false. Each button sets its flag and advances its counter.
 * When all four flags are set, Update brings in the Next button, and btnNext stores the chosen
 * sprites before loading the next scene.
 */
using UnityEngine;

public class BoothDecorationScript : MonoBehaviour {


	// Use this for initialization
	void Start () {

        GameManager.Instance.decoBooth = 0;
        GameManager.Instance.decoBalloon = 0;
        GameManager.Instance.decoLight = 0;
        GameManager.Instance.decoGift = 0;
        GameManager.Instance.booth = false;
        GameManager.Instance.balloon = false;
        GameManager.Instance.light = false;
        GameManager.Instance.gift = false;
        iTween.MoveTo(GameObject.Find("Bar"),iTween.Hash("x",0f,"y",-2.36f,"time",1f,"easetype",iTween.EaseType.easeOutElastic));
	}
	
    void btnBalloon(){
        GameObject.Find("MainBg").GetComponent<AudioSource>().Play();
        GameManager.Instance.balloon = true;

        // Cycles 1 to 5: the first tap moves 0 to 1 and shows Balloon1, and a tap at 5 wraps back
        // to 1, so only Balloon1 to Balloon5 are requested. The other three buttons follow the
        // same rule.
        if (GameManager.Instance.decoBalloon == 5)
        {
            GameManager.Instance.decoBalloon = 1;
        }
        else
        {
            GameManager.Instance.decoBalloon++;
        }

        GameObject.Find("Balloon").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Balloon").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Balloon" + GameManager.Instance.decoBalloon));
    }

    void btnLight(){
        GameObject.Find("MainBg").GetComponent<AudioSource>().Play();
        GameManager.Instance.light = true;

        if (GameManager.Instance.decoLight == 5)
        {
            GameManager.Instance.decoLight = 1;
        }
        else
        {
            GameManager.Instance.decoLight++;
        }
        GameObject.Find("Light").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Light").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Light" + GameManager.Instance.decoLight));
        // The animation clip name uses a lower-case light prefix with the same number as the
        // sprite.
        GameObject.Find("Light").GetComponent<tk2dSpriteAnimator>().Play("light" + GameManager.Instance.decoLight);
    }


    void btnGift()
    {
        GameObject.Find("MainBg").GetComponent<AudioSource>().Play();
        GameManager.Instance.gift = true;

        if (GameManager.Instance.decoGift == 5)
        {
            GameManager.Instance.decoGift = 1;
        }
        else
        {
            GameManager.Instance.decoGift++;
        }
        GameObject.Find("Gift").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Gift").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Gift" + GameManager.Instance.decoGift));
    }


    void btnBooth(){
        GameObject.Find("MainBg").GetComponent<AudioSource>().Play();
        GameManager.Instance.booth = true;

        if (GameManager.Instance.decoBooth == 5)
        {
            GameManager.Instance.decoBooth = 1;
        }
        else
        {
            GameManager.Instance.decoBooth++;
        }
        GameObject.Find("Booth").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Booth").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName("Booth" + GameManager.Instance.decoBooth));
    }
    void Update(){
        // While all four flags stay true, this starts a new MoveTo on Next every frame toward the
        // same target.
        if (GameManager.Instance.balloon == true && GameManager.Instance.booth == true 
            && GameManager.Instance.light == true && GameManager.Instance.gift == true)
        {
            iTween.MoveTo(GameObject.Find("Next"), iTween.Hash("x", 4f, "y", -2.5f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
        }
    }

    void btnNext()
    {
        // Replaces the 1 to 5 counters with the sprites' collection IDs. From here on, the deco
        // values on GameManager hold sprite IDs, not look numbers.
        GameManager.Instance.decoBalloon = GameObject.Find("Balloon").GetComponent<tk2dSprite>().spriteId;
        GameManager.Instance.decoBooth = GameObject.Find("Booth").GetComponent<tk2dSprite>().spriteId;
        GameManager.Instance.decoGift = GameObject.Find("Gift").GetComponent<tk2dSprite>().spriteId;
        GameManager.Instance.decoLight = GameObject.Find("Light").GetComponent<tk2dSprite>().spriteId;

        GameObject.Find("Next").GetComponent<AudioSource>().Play();
        Application.LoadLevel("7_MiniGame2");
    }
}
