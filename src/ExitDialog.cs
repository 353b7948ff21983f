/*
 * Slides this dialog in when Escape is pressed and out again on No, keeping b_ExitDialogEnable
 * true while it is shown; Yes quits.
 */
using UnityEngine;

public class ExitDialog : MonoBehaviour {

	void Update () {
		// The flag blocks the store links in AdsHandler.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(0,0,0),"easeType",iTween.EaseType.easeOutQuad,"time",0.3f,"oncomplete","","oncompletetarget",gameObject));
			GameManager.Instance.b_ExitDialogEnable = true;
		}
	}

	void BtnYes(){
		Application.Quit();
	}
	void BtnNo(){
		GameManager.Instance.b_ExitDialogEnable = false;
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(10,0,0),"easeType",iTween.EaseType.easeOutQuad,"time",0.3f,"oncomplete","","oncompletetarget",gameObject));
	}
}
