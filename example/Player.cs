using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: plays the engine player's part. It makes the two levels' objects, loads the menu and
/// turns each typed command into a button message, a key press or frames.
/// </summary>
public static class Player
{
	public static void Main ()
	{
		Engine.loader = MakeLevel;
		Engine.Load (0);
		string s_line;
		while (!Engine.b_quit && (s_line = Console.ReadLine ()) != null) {
			Run (s_line);
		}
	}
	/// <summary>
	/// "esc", "wait S", "show", or a handler's name with an optional argument.
	/// </summary>
	public static void Run (string s_command)
	{
		string[] s_words = s_command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (s_words.Length == 0) {
			return;
		}
		if (s_words [0] == "esc") {
			Engine.Frame (KeyCode.Escape);
		} else if (s_words [0] == "wait") {
			for (int i = (int)Math.Round (float.Parse (s_words [1], CultureInfo.InvariantCulture) * 50); i > 0; i--) {
				Engine.Frame ();
			}
		} else if (s_words [0] == "show") {
			Console.WriteLine ("level " + Application.loadedLevel + ", time scale " + Time.timeScale);
			foreach (GameObject go in Engine.objects) {
				Console.WriteLine ("  " + go.name + (go.activeSelf ? " active " : " inactive ") + go.transform.localPosition + (go.renderer != null ? " " + go.renderer.material.name : ""));
			}
		} else {
			// Sent to every object of the level, as the engine's buttons do when they are released.
			foreach (GameObject go in Engine.objects.ToArray ()) {
				go.SendMessage (s_words [0], s_words.Length > 1 ? s_words [1] : null);
			}
			Engine.Frame ();
		}
	}
	/// <summary>
	/// Makes the level's objects as its scene would hold them.
	/// </summary>
	public static void MakeLevel (int level)
	{
		if (level == 0) {
			new GameObject ("Menu").AddComponent<MainMenu> ();
			Make ("ExitDialog", 10.0f, 0.0f, 0.0f).AddComponent<ExitDialog> ();
			Make ("1PlayerBtn", 2.3f, 0.3f, 0.0f);
			Make ("2PlayerBtn", 2.3f, -0.26f, 0.0f);
			Make ("RateUsBtn", 2.3f, -0.83f, 0.0f);
			Make ("MoreFunBtn", 2.3f, -1.38f, 0.0f);
			Make ("Easy", 5.12f, -1.82f, 0.0f);
			Make ("Normal", 5.12f, -1.25f, 0.0f);
			Make ("Hard", 5.12f, -0.71f, 0.0f);
			Make ("Insane", 5.12f, -0.15f, 0.0f);
			new GameObject ("MenuClick").AddComponent<AudioSource> ();
			new GameObject ("MenuClick1").AddComponent<AudioSource> ();
			return;
		}
		new GameObject ("_Main").AddComponent<MainScriptCS> ();
		GameObject go_Puck = new GameObject ("Puck");
		go_Puck.AddComponent<Renderer> ().material = new Material ("Default-Material");
		DialogControl dialog = new GameObject ("Dialogs").AddComponent<DialogControl> ();
		dialog.Puck = go_Puck;
		dialog.Blue = new Material ("Blue");
		dialog.Yellow = new Material ("Yellow");
		Make ("DBg", 10.0f, 0.0f, 1.0f);
		Make ("Main Camera", 0.0f, 10.0f, 0.0f);
		foreach (string s_name in new string[] { "Player1Win", "Player2Win", "YouWin", "YouLose", "Puck1", "CamBtn" }) {
			new GameObject (s_name);
		}
		new GameObject ("AirHockeyTable").AddComponent<Table> ();
		new GameObject ("AirHockeyTable1").AddComponent<Table> ();
		Make ("PauseDialog", 10.0f, 0.02f, 1.0f);
		new GameObject ("BtnSound").AddComponent<AudioSource> ();
		new GameObject ("GamePlaySound").AddComponent<AudioSource> ().isPlaying = true;
	}
	static GameObject Make (string s_name, float x, float y, float z)
	{
		GameObject go = new GameObject (s_name);
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}
}
