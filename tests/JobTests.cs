using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// One test for each thing the game does, then the rules they rest on, through the start's levels and
// commands. The engine's state is static, so the tests run one at a time.
public class JobTests
{
	// Loads the level afresh, with the GameManager fields that the tests rely on.
	static void Load (int level, string s_gameMode = "1P", int i_SelectedTable = 1, Action<int> loader = null)
	{
		// GameManager and AdsHandler are singletons and Time.timeScale is static, so one test's
		// values would carry into the next; a timeScale left at 0 by a pause test would make every
		// frame's deltaTime 0 and stall all tweens and waits.
		GameManager.Instance.b_ExitDialogEnable = false;
		GameManager.Instance.s_gameMode = s_gameMode;
		GameManager.Instance.i_SelectedTable = i_SelectedTable;
		GameManager.Instance.i_CamViewValue = 1;
		AdsHandler.Instance.b_bannerVisible = true;
		Time.timeScale = 1.0f;
		// Engine.Load calls the loader and then runs each script's Start, so a custom loader can
		// change the objects MakeLevel made before any Start sees them.
		Engine.loader = loader ?? Player.MakeLevel;
		Engine.Load (level);
	}
	// Runs the commands as the start does and returns what they print, a line each.
	static string Run (params string[] s_commands)
	{
		StringWriter output = new StringWriter ();
		// Each printed line ends in a newline, which becomes "|", so "sound MenuClick" then "level
		// 1 loaded" come back as "sound MenuClick|level 1 loaded|", with a trailing "|".
		Console.SetOut (output);
		foreach (string s_command in s_commands) {
			Player.Run (s_command);
		}
		return output.ToString ().Replace (Environment.NewLine, "|");
	}
	// The positions of the active objects of these names.
	static string Positions (params string[] s_names)
	{
		// An empty string therefore means none of the named objects is active.
		return string.Join (" ", s_names.Select (s => GameObject.Find (s)).Where (go => go != null).Select (go => go.transform.localPosition));
	}

	[Fact]
	public void OnePlayerSlidesTheDifficultyButtonsIn ()
	{
		// s_gameMode starts as null here, so the "1P" check below shows that the handler set it.
		Load (0, null);
		// "wait 1.5" runs Math.Round(1.5 × 50) = 75 frames, on top of the one frame that the
		// handler command runs.
		Assert.Equal ("sound MenuClick|", Run ("SinglePlayerUp", "wait 1.5"));
		Assert.Equal ("1P", GameManager.Instance.s_gameMode);
		Assert.Equal ("(2.30, -3.15, 0.00) (2.30, -3.72, 0.00) (2.30, -4.82, 0.00) (2.30, -4.82, 0.00)", Positions ("1PlayerBtn", "2PlayerBtn", "RateUsBtn", "MoreFunBtn"));
		Assert.Equal ("(-2.65, 0.18, 0.00) (-2.65, -0.38, 0.00) (-2.65, -0.95, 0.00) (-2.65, -1.50, 0.00)", Positions ("Easy", "Normal", "Hard", "Insane"));
	}

	[Theory]
	[InlineData ("EasyBtnUp", 0)]
	[InlineData ("MediumBtnUp", 2)]
	[InlineData ("HardBtnUp", 3)]
	[InlineData ("InsaneBtnUp", 5)]
	public void DifficultyLoadsTheMatchOneSecondLater (string s_handler, int i_DifLevel)
	{
		Load (0);
		// The handler's own frame plus 45 frames comes to 0.92 s, which is before the load; the 10
		// more frames below reach 1.12 s, which is past it. The new level's Start calls print the
		// banner line right after the load line.
		Assert.Equal ("sound MenuClick1|", Run (s_handler, "wait 0.9"));
		Assert.Equal (i_DifLevel, GameManager.Instance.i_DifLevel);
		Assert.Equal ("level 1 loaded|ad banner hidden|", Run ("wait 0.2"));
	}

	[Fact]
	public void TwoPlayersLoadTheMatchAtOnce ()
	{
		Load (0);
		Assert.Equal ("sound MenuClick|level 1 loaded|ad banner hidden|", Run ("MultiplayerUp"));
		Assert.Equal ("2P", GameManager.Instance.s_gameMode);
	}

	[Fact]
	public void MenuRateUsOpensTheStore ()
	{
		Load (0);
		Assert.StartsWith ("sound MenuClick|open market://details?id=", Run ("RateUsUp"));
	}

	[Fact]
	public void MoreGamesAsksTheAdService ()
	{
		Load (0);
		Assert.Equal ("more games page opened|sound MenuClick|", Run ("MoreFunUp"));
	}

	[Fact]
	public void BackBringsTheMainButtons ()
	{
		Load (0);
		Run ("SinglePlayerUp", "wait 1.5", "OutBtns", "wait 1.5");
		Assert.Equal ("(5.12, -1.82, 0.00) (5.12, -1.25, 0.00) (5.12, -0.71, 0.00) (5.12, -0.15, 0.00)", Positions ("Easy", "Normal", "Hard", "Insane"));
		Assert.Equal ("(2.30, 0.30, 0.00) (2.30, -0.26, 0.00) (2.30, -0.83, 0.00) (2.30, -1.38, 0.00)", Positions ("1PlayerBtn", "2PlayerBtn", "RateUsBtn", "MoreFunBtn"));
	}

	[Fact]
	public void ExitDialogStopsTheMenuButtonsAndQuits ()
	{
		Load (0);
		Run ("esc", "wait 0.4");
		Assert.Equal ("(0.00, 0.00, 0.00)", Positions ("ExitDialog"));
		// While the exit dialog is up, every menu handler prints nothing and moves nothing.
		Assert.Equal ("", Run ("SinglePlayerUp", "MultiplayerUp", "RateUsUp", "MoreFunUp", "EasyBtnUp", "MediumBtnUp", "HardBtnUp", "InsaneBtnUp", "wait 1.5"));
		Assert.Equal ("1P", GameManager.Instance.s_gameMode);
		Assert.Equal ("(2.30, 0.30, 0.00)", Positions ("1PlayerBtn"));
		Run ("BtnNo", "wait 0.4");
		Assert.Equal ("(10.00, 0.00, 0.00)", Positions ("ExitDialog"));
		Assert.False (GameManager.Instance.b_ExitDialogEnable);
		Assert.Equal ("quit|", Run ("BtnYes"));
	}

	[Fact]
	public void SetUpForTheFirstTableAndOnePlayer ()
	{
		Load (1);
		Assert.Equal ("", Positions ("Player1Win", "Player2Win", "YouWin", "YouLose", "AirHockeyTable1", "GamePlaySound"));
		Assert.Equal ("Blue", GameObject.Find ("Puck").renderer.material.name);
		Assert.True (GameManager.Instance.go_CamBtn.activeSelf);
		Assert.False (AdsHandler.Instance.b_bannerVisible);
		Assert.Same (GameObject.Find ("DBg"), GameManager.Instance.go_EndDialog);
	}

	[Theory]
	[InlineData ("PauseBtnUp")]
	[InlineData ("esc")]
	public void PauseFreezesTimeOnce (string s_command)
	{
		Load (1);
		// Only the first pause plays a sound. At timeScale 0 every frame's deltaTime is 0, so
		// "wait 1" moves nothing that runs on scaled time.
		Assert.Equal ("sound BtnSound|", Run (s_command, "PauseBtnUp", "esc", "CamBtn", "wait 1"));
		Assert.Equal ("(0.00, 0.02, 1.00)", Positions ("PauseDialog"));
		Assert.Equal (0.0f, Time.timeScale);
		Assert.Equal (1, GameManager.Instance.i_CamViewValue);
	}

	[Fact]
	public void ResumeSlidesThePauseDialogOut ()
	{
		Load (1);
		Run ("PauseBtnUp", "ResumeBtnUp");
		Assert.Equal (1.0f, Time.timeScale);
		Assert.True (GameManager.Instance.b_disableBtns);
		// 25 frames at 0.02 s cover the 0.5 s slide.
		Run ("wait 0.5");
		Assert.Equal ("(10.00, 0.02, 1.00)", Positions ("PauseDialog"));
		Assert.False (GameManager.Instance.b_disableBtns);
	}

	[Fact]
	public void CameraStepsThroughTheFourViews ()
	{
		Load (1);
		string s_views = "";
		// Four presses step through views 1→2→3→4 and wrap back to 1. Each 0.5 s wait lets the
		// animated move in SetCameraView finish.
		for (int i = 0; i < 4; i++) {
			Run ("CamBtn", "wait 0.5");
			s_views += GameManager.Instance.i_CamViewValue + " " + Positions ("Main Camera") + " ";
		}
		Assert.Equal ("2 (0.00, 8.00, -5.00) 3 (0.00, 6.00, -7.50) 4 (-6.00, 7.00, 0.00) 1 (0.00, 10.00, 0.00) ", s_views);
	}

	[Theory]
	[InlineData ("p1", "Player1Win")]
	[InlineData ("p2", "Player2Win")]
	[InlineData ("win", "YouWin")]
	[InlineData ("lose", "YouLose")]
	[InlineData ("draw", "")]
	public void GameOverShowsTheWinnerThenFreezesTime (string s_winner, string s_text)
	{
		Load (1);
		// Run sends the second word as the handler's argument; "draw" shows no winner text.
		Run ("GameOverDialog " + s_winner, "wait 0.5");
		Assert.Equal (s_text, string.Join (" ", new string[] { "Player1Win", "Player2Win", "YouWin", "YouLose" }.Where (s => GameObject.Find (s) != null)));
		Assert.Equal (1.0f, Time.timeScale);
		Run ("wait 0.1");
		Assert.Equal ("(0.00, 0.00, 1.00)", Positions ("DBg"));
		Assert.Equal (0.0f, Time.timeScale);
	}

	[Fact]
	public void HomeShowsTheBannerAndLoadsTheMenu ()
	{
		Load (1);
		Assert.Equal ("sound BtnSound|sound BtnSound|ad banner shown|level 0 loaded|", Run ("PauseBtnUp", "HomeBtn"));
		Assert.Equal (1.0f, Time.timeScale);
	}

	[Fact]
	public void ReplayLoadsTheMatchAfresh ()
	{
		Load (1);
		Assert.Equal ("sound BtnSound|sound BtnSound|level 1 loaded|ad banner hidden|", Run ("PauseBtnUp", "ReplayBtn"));
		Assert.Equal (1.0f, Time.timeScale);
	}

	[Fact]
	public void MatchRateUsOpensTheStore ()
	{
		Load (1);
		Assert.Equal ("sound BtnSound|open https://store.example/app/id000000000|", Run ("RateUsBtn"));
	}

	[Fact]
	public void GameOverStopsPauseEscapeAndTheCamera ()
	{
		Load (1);
		// gameState is set directly so that no match has to be played to reach game over.
		GameObject.Find ("_Main").GetComponent<MainScriptCS> ().gameState = "gameOver";
		Assert.Equal ("", Run ("PauseBtnUp", "esc", "CamBtn"));
		Assert.Equal (1.0f, Time.timeScale);
		Assert.Equal (1, GameManager.Instance.i_CamViewValue);
	}

	[Fact]
	public void SetUpForTheSecondTableTwoPlayersAndNoPlayingSound ()
	{
		// The sound is stopped before Start runs, so setup sees it as not playing.
		Load (1, "2P", 2, level => {
			Player.MakeLevel (level);
			GameObject.Find ("GamePlaySound").audio.isPlaying = false;
		});
		Assert.Equal ("", Positions ("AirHockeyTable", "CamBtn"));
		Assert.NotNull (GameObject.Find ("AirHockeyTable1"));
		Assert.Equal ("Yellow", GameObject.Find ("Puck").renderer.material.name);
		Assert.NotNull (GameObject.Find ("GamePlaySound"));
		Assert.True (AdsHandler.Instance.b_bannerVisible);
	}
}
