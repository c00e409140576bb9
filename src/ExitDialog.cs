/*
 * Escape slides this dialog to the origin and sets b_ExitDialogEnable, which blocks the main menu
 * buttons. No clears the flag and slides the dialog off to x 10, and Yes quits.
 */
using UnityEngine;

public class ExitDialog : MonoBehaviour {
	
	void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0.0f, 0.0f, 0.0f), "easeType", iTween.EaseType.easeOutQuad, "time", 0.3f, "oncomplete", "", "oncompletetarget", gameObject));		
			GameManager.Instance.b_ExitDialogEnable = true;
		}
	}
	void BtnYes()
	{
		Application.Quit();
	}
	void BtnNo()
	{
		GameManager.Instance.b_ExitDialogEnable = false;
		iTween.MoveTo (gameObject, iTween.Hash("position",new Vector3(10.0f,0.0f,0.0f),"easeType",iTween.EaseType.easeOutQuad,"time",0.3f,"oncomplete","","oncompletetarget",gameObject));
	}
}
