using UnityEngine;

/// <summary>
/// The state that the scripts share across level loads, made on first use.
/// </summary>
public class GameManager
{
	static GameManager instance;

	public static GameManager Instance {
		get {
			if (instance == null) {
				instance = new GameManager ();
			}
			return instance;
		}
	}

	public GameObject go_EndDialog;
	public GameObject go_TextPlayer1;
	public GameObject go_TextPlayer2;
	public GameObject go_TextYouWin;
	public GameObject go_TextYouLose;
	public GameObject go_Table1;
	public GameObject go_Table2;
	public GameObject go_Puck1;
	public GameObject go_Puck2;
	public GameObject go_CamBtn;
	public bool b_disableBtns;
	public bool b_ExitDialogEnable;
	// Nothing in the game picks a table, so the first one is used.
	public int i_SelectedTable = 1;
	// The first of the four views that CamBtn steps through.
	public int i_CamViewValue = 1;
	public int i_DifLevel;
	public string s_gameMode;
}
