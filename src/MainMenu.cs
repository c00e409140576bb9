/*
 * Handles the main menu buttons, and each one is ignored while the exit dialog is open. Single
 * player stores the mode and swaps the menu buttons for the difficulty buttons through chained
 * iTween callbacks. Picking a difficulty stores the level and loads scene 1 after a short wait,
 * while multiplayer loads scene 1 at once.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {

	void Start () {
	}
	void SinglePlayerUp()
	{		
		if(GameManager.Instance.b_ExitDialogEnable == false)
		{
			GameManager.Instance.s_gameMode = "1P";
			GameObject.Find("MenuClick").audio.Play();
			// Single player does not load a scene. It animates the difficulty choice into view,
			// and the scene loads only once a difficulty button is pressed.
			ChangeBtns();
		}
	}
	void MultiplayerUp()
	{
		if(GameManager.Instance.b_ExitDialogEnable == false)
		{
			GameManager.Instance.s_gameMode = "2P";
			GameObject.Find("MenuClick").audio.Play();
			Application.LoadLevel(1);
		}
	}
	void RateUsUp()
	{
		if(GameManager.Instance.b_ExitDialogEnable == false)
		{
			GameObject.Find("MenuClick").audio.Play();
			Application.OpenURL ("market://details?id=com.renbebex.crazyairhockey");
		}
	}
	void MoreFunUp()
	{
		if(GameManager.Instance.b_ExitDialogEnable == false)
		{
			AdsHandler.Instance.LoadMoreFun();
			GameObject.Find("MenuClick").audio.Play();
		}
	}
	void EasyBtnUp()
	{
		if(GameManager.Instance.b_ExitDialogEnable == false)
		{
			// Each difficulty button stores a fixed value in i_DifLevel: Easy stores 0, Medium 2,
			// Hard 3 and Insane 5.
			GameManager.Instance.i_DifLevel = 0;
			GameObject.Find("MenuClick1").audio.Play();
			StartCoroutine(LoadNextLevel());
		}
	}
	void MediumBtnUp()
	{
		if(GameManager.Instance.b_ExitDialogEnable == false)
		{
			GameManager.Instance.i_DifLevel = 2;
			GameObject.Find("MenuClick1").audio.Play();
			StartCoroutine(LoadNextLevel());
		}
	}
	void HardBtnUp()
	{
		if(GameManager.Instance.b_ExitDialogEnable == false)
		{
			GameManager.Instance.i_DifLevel = 3;
			GameObject.Find("MenuClick1").audio.Play();		
			StartCoroutine(LoadNextLevel());
		}
	}
	void InsaneBtnUp()
	{
		if(GameManager.Instance.b_ExitDialogEnable == false)
		{
			GameManager.Instance.i_DifLevel = 5;
			GameObject.Find("MenuClick1").audio.Play();
			StartCoroutine(LoadNextLevel());
		}
	}
	IEnumerator LoadNextLevel()
	{
		// The one-second wait runs in scaled time, so the click sound can play before scene 1
		// replaces this one.
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel(1);
	}
	void ChangeBtns()
	{
		// The delays of 0.3, 0.2, 0.1 and 0 s stagger the buttons, so they move out from the
		// bottom up. Only the first button, which finishes last at 0.6 s, calls InBtns, so the
		// difficulty buttons arrive after all the main buttons have gone.
		iTween.MoveTo(GameObject.Find("1PlayerBtn"),iTween.Hash("position",new Vector3(2.3f,-3.15f,0.0f),"easeType",iTween.EaseType.easeInQuad,"time",0.3f,"delay",0.3f,"oncomplete","InBtns","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find("2PlayerBtn"),iTween.Hash("position",new Vector3(2.3f,-3.72f,0.0f),"easeType",iTween.EaseType.easeInQuad,"time",0.3f,"delay",0.2f));
		iTween.MoveTo(GameObject.Find("RateUsBtn"),iTween.Hash("position",new Vector3(2.3f,-4.82f,0.0f),"easeType",iTween.EaseType.easeInQuad,"time",0.3f,"delay",0.1f));
		iTween.MoveTo(GameObject.Find("MoreFunBtn"),iTween.Hash("position",new Vector3(2.3f,-4.82f,0.0f),"easeType",iTween.EaseType.easeInQuad,"time",0.3f));
	}
	void InBtns()
	{
		// The difficulty buttons use the same stagger, so Easy lands last at 0.6 s.
		iTween.MoveTo(GameObject.Find("Easy"),iTween.Hash("position",new Vector3(-2.65f,0.18f,0.0f),"easeType",iTween.EaseType.easeInQuad,"time",0.3f,"delay",0.3f));
		iTween.MoveTo(GameObject.Find("Normal"),iTween.Hash("position",new Vector3(-2.65f,-0.38f,0.0f),"easeType",iTween.EaseType.easeInQuad,"time",0.3f,"delay",0.2f));
		iTween.MoveTo(GameObject.Find("Hard"),iTween.Hash("position",new Vector3(-2.65f,-0.95f,0.0f),"easeType",iTween.EaseType.easeInQuad,"time",0.3f,"delay",0.1f));
		iTween.MoveTo(GameObject.Find("Insane"),iTween.Hash("position",new Vector3(-2.65f,-1.5f,0.0f),"easeType",iTween.EaseType.easeInQuad,"time",0.3f));
	}
	void OutBtns()
	{		
		// This reverses InBtns. The Easy tween ends last and calls ChangeBtnsUp, which brings the
		// main buttons back to their menu positions.
		iTween.MoveTo(GameObject.Find("Easy"),iTween.Hash("position",new Vector3(5.12f,-1.82f,0.0f),"easeType",iTween.EaseType.easeInQuad,"time",0.3f,"delay",0.3f,"oncomplete","ChangeBtnsUp","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find("Normal"),iTween.Hash("position",new Vector3(5.12f,-1.25f,0.0f),"easeType",iTween.EaseType.easeInQuad,"time",0.3f,"delay",0.2f));
		iTween.MoveTo(GameObject.Find("Hard"),iTween.Hash("position",new Vector3(5.12f,-0.71f,0.0f),"easeType",iTween.EaseType.easeInQuad,"time",0.3f,"delay",0.1f));
		iTween.MoveTo(GameObject.Find("Insane"),iTween.Hash("position",new Vector3(5.12f,-0.15f,0.0f),"easeType",iTween.EaseType.easeInQuad,"time",0.3f));
	}
	void ChangeBtnsUp()
	{
		iTween.MoveTo(GameObject.Find("1PlayerBtn"),iTween.Hash("position",new Vector3(2.3f,0.3f,0.0f),"easeType",iTween.EaseType.easeInQuad,"time",0.3f,"delay",0.3f));
		iTween.MoveTo(GameObject.Find("2PlayerBtn"),iTween.Hash("position",new Vector3(2.3f,-0.26f,0.0f),"easeType",iTween.EaseType.easeInQuad,"time",0.3f,"delay",0.2f));
		iTween.MoveTo(GameObject.Find("RateUsBtn"),iTween.Hash("position",new Vector3(2.3f,-0.83f,0.0f),"easeType",iTween.EaseType.easeInQuad,"time",0.3f,"delay",0.1f));
		iTween.MoveTo(GameObject.Find("MoreFunBtn"),iTween.Hash("position",new Vector3(2.3f,-1.38f,0.0f),"easeType",iTween.EaseType.easeInQuad,"time",0.3f));
	}
}
