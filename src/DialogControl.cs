/*
 * Runs the in-game dialogs and buttons of the match scene. Start looks up named scene objects,
 * stores them on the shared GameManager singleton and sets up the view for the selected table and
 * game mode. Pausing, resuming and game over all work through Time.timeScale and
 * GameManager.Instance.b_disableBtns, which pause sets and PlayGame clears. iTween oncomplete
 * callbacks call StopGame and PlayGame on this object once a dialog tween ends, so those steps
 * wait for the animation.
 */
using UnityEngine;

public class DialogControl : MonoBehaviour
{
		public GameObject Puck;
		public Material Yellow;
		public Material Blue;
		void Start ()
		{
				// A background sound object that is still playing is destroyed, and the banner ad
				// is hidden, when the match scene starts.
				if (GameObject.Find ("GamePlaySound") != null && GameObject.Find ("GamePlaySound").audio.isPlaying) {
						Destroy (GameObject.Find ("GamePlaySound"));
						AdsHandler.Instance.HideAdmob ();
				}
				// GameObject.Find only returns active objects, so every lookup has to run before
				// the SetActive(false) calls below hide the result texts.
				GameManager.Instance.go_EndDialog = GameObject.Find ("DBg");
				GameManager.Instance.go_TextPlayer1 = GameObject.Find ("Player1Win");
				GameManager.Instance.go_TextPlayer2 = GameObject.Find ("Player2Win");
				GameManager.Instance.go_TextYouWin = GameObject.Find ("YouWin");
				GameManager.Instance.go_TextYouLose = GameObject.Find ("YouLose");
				GameManager.Instance.go_Table1 = GameObject.Find ("AirHockeyTable");
				GameManager.Instance.go_Table2 = GameObject.Find ("AirHockeyTable1");
				GameManager.Instance.go_Puck1 = GameObject.Find ("Puck");
				GameManager.Instance.go_Puck2 = GameObject.Find ("Puck1");
				GameManager.Instance.go_CamBtn = GameObject.Find ("CamBtn");
				// Resetting the flag when the scene starts keeps the buttons usable after a replay
				// or reload.
				GameManager.Instance.b_disableBtns = false;
				
				GameManager.Instance.go_TextPlayer1.SetActive (false);
				GameManager.Instance.go_TextPlayer2.SetActive (false);
				GameManager.Instance.go_TextYouLose.SetActive (false);
				GameManager.Instance.go_TextYouWin.SetActive (false);
				// Table 1 hides the second table and uses the Blue puck material, and table 2 does
				// the reverse. Any other value leaves both tables shown and the material
				// unchanged.
				if (GameManager.Instance.i_SelectedTable == 1) {
						GameManager.Instance.go_Table2.SetActive (false);
						Puck.renderer.material = Blue;
				} else if (GameManager.Instance.i_SelectedTable == 2) {
						Puck.renderer.material = Yellow;
						GameManager.Instance.go_Table1.SetActive (false);
				}
				if (GameManager.Instance.s_gameMode == "1P") {
						GameManager.Instance.go_CamBtn.SetActive (true);
				} else if (GameManager.Instance.s_gameMode == "2P") {
						GameManager.Instance.go_CamBtn.SetActive (false);
				}
		}
		void HomeBtn ()
		{
				// Pause and game over leave timeScale at 0, and that value carries into the next
				// scene, so it is restored before loading.
				Time.timeScale = 1.0f;
				GameObject.Find ("BtnSound").audio.Play ();
				AdsHandler.Instance.VisibleAdmob ();
				Application.LoadLevel (0);
		}
		void ReplayBtn ()
		{
				Time.timeScale = 1.0f;
				GameObject.Find ("BtnSound").audio.Play ();
				Application.LoadLevel (Application.loadedLevel);
		}
		void RateUsBtn ()
		{
				GameObject.Find ("BtnSound").audio.Play ();
				Application.OpenURL("https://store.example/app/id000000000");
		}
		void PauseBtnUp ()
		{
				// Pausing is refused while a pause is already in effect or the game is over. The
				// dialog is snapped into place and then time is frozen.
				if (GameManager.Instance.b_disableBtns == false && GameObject.Find ("_Main").GetComponent<MainScriptCS> ().gameState != "gameOver") {
						GameManager.Instance.b_disableBtns = true;
						GameObject.Find ("BtnSound").audio.Play ();
						GameObject.Find ("PauseDialog").transform.localPosition = new Vector3 (0.0f, 0.02f, 1.0f);
						Time.timeScale = 0.0f;
				}
		}
		void ResumeBtnUp ()
		{
				if (GameManager.Instance.b_disableBtns == true && GameObject.Find ("_Main").GetComponent<MainScriptCS> ().gameState != "gameOver") {
						GameObject.Find ("BtnSound").audio.Play ();
						Time.timeScale = 1.0f;
						// timeScale is set back to 1 first because the tween does not advance
						// while time is frozen. The flag is cleared only in PlayGame, once the
						// dialog has left.
						iTween.MoveTo (GameObject.Find ("PauseDialog"), iTween.Hash ("position", new Vector3 (10.0f, 0.02f, 1.0f), "easeType", iTween.EaseType.easeOutQuad, "time", 0.5f, "islocal", true, "oncomplete", "PlayGame", "oncompletetarget", gameObject));
				}
		}
		void CamBtn ()
		{
				if (GameManager.Instance.b_disableBtns == false && GameObject.Find ("_Main").GetComponent<MainScriptCS> ().gameState != "gameOver") {
						GameObject.Find ("BtnSound").audio.Play ();
						// The view cycles through 1, 2, 3, 4 and back to 1. A value of 0 steps to
						// 1, and anything above 4 resets to 1.
						if (GameManager.Instance.i_CamViewValue < 4) {
								GameManager.Instance.i_CamViewValue += 1;
						} else {
								GameManager.Instance.i_CamViewValue = 1;
						}
						GameObject.Find ("_Main").GetComponent<MainScriptCS> ().SetCameraView (GameManager.Instance.i_CamViewValue, true);
				}
		}
		/// <summary>
		/// pWinner picks one result text: "p1" or "p2" in 2P mode, "win" or "lose" in 1P mode. Any
		/// other string shows no text, but the dialog still slides in.
		/// </summary>
		public void GameOverDialog (string pWinner)
		{
				if (pWinner == "p1") {				
						GameManager.Instance.go_TextPlayer1.SetActive (true);
				} else if (pWinner == "p2") {
						GameManager.Instance.go_TextPlayer2.SetActive (true);
				} else if (pWinner == "win") {
						GameManager.Instance.go_TextYouWin.SetActive (true);
				} else if (pWinner == "lose") {
						GameManager.Instance.go_TextYouLose.SetActive (true);
				}
				// A 0.3 s delay plus a 0.3 s move means StopGame freezes time about 0.6 s after
				// this call.
				iTween.MoveTo (GameObject.Find ("DBg"), iTween.Hash ("position", new Vector3 (0.0f, 0.0f, 1.0f), "easeType", iTween.EaseType.easeInQuad, "time", 0.3f, "delay", 0.3f, "islocal", true, "oncomplete", "StopGame", "oncompletetarget", gameObject));
		}
		void StopGame ()
		{
				Time.timeScale = 0.0f;
		}
		void PlayGame ()
		{
				GameManager.Instance.b_disableBtns = false;			
		}

		void Update ()
		{
				// Escape repeats the pause path of PauseBtnUp under the same guard.
				if (Input.GetKey (KeyCode.Escape)) {
						if (GameManager.Instance.b_disableBtns == false && GameObject.Find ("_Main").GetComponent<MainScriptCS> ().gameState != "gameOver") {
								GameManager.Instance.b_disableBtns = true;
								GameObject.Find ("BtnSound").audio.Play ();
								GameObject.Find ("PauseDialog").transform.localPosition = new Vector3 (0.0f, 0.02f, 1.0f);
								Time.timeScale = 0.0f;
						}
				}
		}
}
