/*
 * Checks the menu, level-selection and in-game HUD scripts and the two clocks by building each
 * scene, passing named buttons to the button handlers and reading PlayerPrefs, Application fields,
 * Time.timeScale and the shared Constants flags. GamePlayLevels, LevelSelection, Hud and Countdown
 * build the setups, and Hud and Countdown load GamePlay first so that each call starts fresh.
 * Frames and EngineLoop.Run advance the scripts, so timed behaviour is checked just before and
 * just after its due time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Make;

/// <summary>Jobs M1 to M7: the menus, the flow between scenes, the HUD and the clocks.</summary>
public class MenuTests : Scenes
{
	[Fact]
	public void MainMenuStartsWithSoundOnAndPlayLoadsTruckSelection ()
	{
		var menu = Script<MainMenuScript> ();
		Frames ();
		// After the first frame SoundValue is 1 and the menu music and listener are on.
		Assert.Equal (1, PlayerPrefs.GetInt ("SoundValue"));
		Assert.True (menu.MainMenuSound.isPlaying);
		Assert.True (menu.listner.activeSelf);
		menu.MenuButtonHandler (Button ("Play"));
		Assert.Equal ("TruckSelection", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuStoreButtonsAndExitDialog ()
	{
		var menu = Script<MainMenuScript> ();
		Hide (menu.exitLayer);
		Frames ();
		menu.MenuButtonHandler (Button ("MoreApps"));
		// The store buttons record their address in Application.openedURL.
		Assert.Contains ("store/apps/dev", Application.openedURL);
		menu.MenuButtonHandler (Button ("RateUs"));
		Assert.Contains ("downhill.truck.driver", Application.openedURL);
		// Escape opens the exit dialog and hides Play; No undoes that, and only Yes sets
		// Application.quit.
		Input.PressKey (KeyCode.Escape);
		Frames ();
		Assert.True (menu.exitLayer.activeSelf);
		Assert.False (menu.Play.activeSelf);
		menu.MenuButtonHandler (Button ("No"));
		Assert.False (menu.exitLayer.activeSelf);
		Assert.True (menu.Play.activeSelf);
		Assert.False (Application.quit);
		menu.MenuButtonHandler (Button ("Yes"));
		Assert.True (Application.quit);
	}

	[Fact]
	public void SoundSwitchIsStoredAndLaterScenesFollowIt ()
	{
		var menu = Script<MainMenuScript> ();
		Frames ();
		// The Sound button turns the sound off, storing 0, and SoundOff turns it back on, storing
		// 1.
		menu.MenuButtonHandler (Button ("Sound"));
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundValue"));
		Assert.False (menu.listner.activeSelf);
		Assert.False (menu.MainMenuSoundObj.activeSelf);
		menu.MenuButtonHandler (Button ("SoundOff"));
		Assert.Equal (1, PlayerPrefs.GetInt ("SoundValue"));
		Assert.True (menu.listner.activeSelf && menu.MainMenuSoundObj.activeSelf && menu.MainMenuSound.isPlaying);

		// Each later scene reads the stored value on its first frame, turning its listener and
		// music on only for 1.
		foreach (int stored in new [] { 0, 1 }) {
			PlayerPrefs.SetInt ("SoundValue", stored);
			Application.LoadLevel ("LevelSelection");
			var selection = Script<LevelSelectCanvasInput> ();
			var game = GamePlayLevels (3);
			Frames ();
			Assert.Equal (stored == 1, selection.listner.activeSelf);
			Assert.Equal (stored == 1, selection.levelSelectionBgSound.isPlaying);
			Assert.Equal (stored == 1, game.listner.activeSelf);
		}
	}

	/// <summary>
	/// Makes count inactive levels, each with a StartPosition child at x 10, 20 and so on, and a
	/// firetruck at x -5, away from all of them.
	/// </summary>
	static GameAndLevelController GamePlayLevels (int count)
	{
		var game = Script<GameAndLevelController> ();
		game.Levels = new GameObject [count];
		for (int i = 0; i < count; i++) {
			game.Levels [i] = Obj ("Level" + (i + 1));
			game.Levels [i].SetActive (false);
			Obj ("StartPosition", game.Levels [i], x: 10 * (i + 1));
		}
		Obj ("firetruck", x: -5);
		return game;
	}

	/// <summary>
	/// With 0 no unlock is stored, leaving the default; it makes ten level objects, each with a
	/// Lock child, for LevelController.
	/// </summary>
	LevelSelectCanvasInput LevelSelection (int unlocked, out GameObject levels)
	{
		if (unlocked > 0)
			PlayerPrefs.SetInt (Constants.Player_Last_Unlock, unlocked);
		levels = Obj ("Levels");
		for (int i = 1; i <= 10; i++)
			Obj ("Lock", Obj ("Level" + i, levels));
		Script<LevelController> ().Level = levels;
		var selection = Script<LevelSelectCanvasInput> ();
		Frames ();
		return selection;
	}

	[Fact]
	public void LevelSelectionUnlocksLevelOneFirstAndAChosenLevelSetsItsObjectiveAndTimer ()
	{
		var selection = LevelSelection (0, out GameObject levels);
		// With nothing stored only level 1 is open: its lock is hidden and it gets a BoxCollider,
		// while level 2 keeps its lock and gets no collider.
		Assert.False (levels.transform.GetChild (0).GetChild (0).gameObject.activeSelf);
		Assert.NotNull (levels.transform.GetChild (0).GetComponent<BoxCollider> ());
		Assert.True (levels.transform.GetChild (1).GetChild (0).gameObject.activeSelf);
		Assert.Null (levels.transform.GetChild (1).GetComponent<BoxCollider> ());
		selection.LevelsSelectionHandler (Button ("1"));
		Assert.True (selection.Objective1.activeSelf);
		Assert.Equal (1, Constants.LevelNumber);
		// Choosing level 1 sets the timer to 118, and level 3 in the next test gives 114.
		Assert.Equal (118, Constants.Timer);
		// Button 12 starts the chosen level by loading GamePlay.
		selection.LevelsSelectionHandler (Button ("12"));
		Assert.Equal ("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionLockedLevelsBackAndTimer ()
	{
		var selection = LevelSelection (3, out GameObject levels);
		Hide (selection.LockedMessage);
		Assert.False (levels.transform.GetChild (2).GetChild (0).gameObject.activeSelf);
		Assert.True (levels.transform.GetChild (3).GetChild (0).gameObject.activeSelf);
		selection.LevelsSelectionHandler (Button ("3"));
		Assert.True (selection.Objective3.activeSelf);
		Assert.False (selection.Objective1.activeSelf);
		Assert.Equal (114, Constants.Timer);
		selection.LevelsSelectionHandler (Button ("4"));
		// Locked level 4 leaves the chosen level at 3 and shows the locked message in place of
		// back; button 13 dismisses it, and 11 returns to TruckSelection.
		Assert.Equal (3, Constants.LevelNumber);
		Assert.True (selection.LockedMessage.activeSelf);
		Assert.False (selection.back.activeSelf);
		selection.LevelsSelectionHandler (Button ("13"));
		Assert.False (selection.LockedMessage.activeSelf);
		Assert.True (selection.back.activeSelf);
		selection.LevelsSelectionHandler (Button ("11"));
		Assert.Equal ("TruckSelection", Application.loadedLevelName);

		Application.LoadLevel ("LevelSelection");
		LevelSelection (3, out levels);
		Input.PressKey (KeyCode.Escape);
		// Escape also returns to TruckSelection.
		Frames ();
		Assert.Equal ("TruckSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelStartActivatesTheChosenLevelAndPutsTheTruckAtItsStart ()
	{
		Constants.LevelNumber = 3;
		var game = GamePlayLevels (4);
		game.truck = GameObject.Find ("firetruck");
		Frames ();
		Assert.True (game.Levels [2].activeSelf);
		Assert.False (game.Levels [1].activeSelf);
		// Level 3 activates Levels[2] and moves the truck to its start at x 10 × 3 = 30.
		Assert.Equal (30, game.truck.transform.position.x);
	}

	/// <summary>
	/// Loads GamePlay and hides the three HUD layers, so each later activeSelf reflects only what
	/// the script turned on.
	/// </summary>
	static GamePlayController Hud ()
	{
		Application.LoadLevel ("GamePlay");
		var hud = Script<GamePlayController> ();
		Hide (hud.levelCompleteLayer, hud.gameOverLayer, hud.pauseLayer);
		Frames ();
		return hud;
	}

	[Fact]
	public void HudResetsTheLevelStateAndShowsTheCompleteScreenTwoSecondsLater ()
	{
		PlayerPrefs.SetInt (Constants.Player_Last_Unlock, 3);
		Constants.LevelNumber = 3;
		Constants.isGameOver = Constants.Objective1 = true;
		Constants.SeedCounter = 14;
		Time.timeScale = 0;
		var hud = Hud ();
		Assert.Equal (1, Time.timeScale);
		// The HUD's first frame resets the speed to 1 and clears the flags and counters left from
		// before.
		Assert.False (Constants.isGameOver || Constants.Objective1);
		Assert.Equal (0, Constants.SeedCounter);
		Constants.isLevelComplete = true;
		EngineLoop.Run (1.9f);
		Assert.False (hud.levelCompleteLayer.activeSelf);
		// The unlock rises from 3 to 4 before 1.9 seconds, while the complete screen waits until 2
		// seconds have passed.
		Assert.Equal (4, PlayerPrefs.GetInt (Constants.Player_Last_Unlock));
		EngineLoop.Run (0.2f);
		Assert.True (hud.levelCompleteLayer.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (4, PlayerPrefs.GetInt (Constants.Player_Last_Unlock));

		Constants.LevelNumber = 2;
		Hud ();
		Constants.isLevelComplete = true;
		Frames (3);
		// Completing level 2 leaves the stored unlock at 4.
		Assert.Equal (4, PlayerPrefs.GetInt (Constants.Player_Last_Unlock));
	}

	[Fact]
	public void HudGameOverPauseResumeRetryHomeNextAndEscape ()
	{
		var hud = Hud ();
		Constants.isGameOver = true;
		Frames ();
		Assert.True (hud.gameOverLayer.activeSelf);
		// Game over shows its layer and freezes time.
		Assert.Equal (0, Time.timeScale);

		hud = Hud ();
		hud.ButtonController (Button ("Pause"));
		Assert.True (hud.pauseLayer.activeSelf);
		Assert.Equal (0, Time.timeScale);
		hud.ButtonController (Button ("Resume"));
		Assert.False (hud.pauseLayer.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Input.PressKey (KeyCode.Escape);
		Frames ();
		Assert.True (hud.pauseLayer.activeSelf);
		Assert.Equal (0, Time.timeScale);
		hud.ButtonController (Button ("Retry"));
		Assert.Equal (("GamePlay", 1f), (Application.loadedLevelName, Time.timeScale));
		// Retry reloads GamePlay at speed 1, and the old pauseLayer can no longer be found.
		Assert.Null (GameObject.Find ("pauseLayer"));
		Hud ().ButtonController (Button ("Home"));
		Assert.Equal ("NewMainMenu", Application.loadedLevelName);
		Hud ().ButtonController (Button ("Next"));
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void OnLevelEightTheJeepAndHudGoOnceTheFirstObjectiveIsMet ()
	{
		Constants.LevelNumber = 8;
		var hud = Hud ();
		Assert.True (hud.jeep.activeSelf);
		Constants.Objective1 = true;
		Frames ();
		Assert.False (hud.jeep.activeSelf || hud.Hud.activeSelf);
	}

	/// <summary>
	/// Sets the level and Timing before the clock's first frame and returns the Text it writes.
	/// </summary>
	static Text Countdown (int level, float timing = 0)
	{
		Application.LoadLevel ("GamePlay");
		Constants.LevelNumber = level;
		Constants.Timing = timing;
		GameObject clock = Obj ("Clock");
		Text text = clock.AddComponent<Text> ();
		clock.AddComponent<TimeCounter> ();
		Frames ();
		return text;
	}

	[Fact]
	public void CountdownGivesEachLevelItsTimeAsMinutesAndSeconds ()
	{
		// After one frame, level 4 shows 04:59, while levels 5 and 10 both show 06:59.
		Assert.Equal ("04:59", Countdown (4).text);
		Assert.Equal ("06:59", Countdown (5).text);
		Assert.Equal ("06:59", Countdown (10).text);
		// Level 0 keeps the given Timing: 425.7 + 1/60, less one frame, is 425.7 seconds, and 425
		// = 7 × 60 + 5 gives 07:05.
		Assert.Equal ("07:05", Countdown (0, 425.7f + 1 / 60f).text);
	}

	[Fact]
	public void CountdownRaisesGameOverAtZero ()
	{
		Countdown (1, 0.45f);
		// Timing is set back to 0.45 after the helper's frame, so the count starts again from
		// there.
		Constants.Timing = 0.45f;
		Frames ();
		Assert.False (Constants.isGameOver);
		Frames (5);
		// One frame leaves the game running, and five more raise game over.
		Assert.True (Constants.isGameOver);
	}

	[Fact]
	public void TimeBarEmptiesInTotalTime1SecondsThenRaisesGameOver ()
	{
		var bar = Script<TimeHandler> ();
		bar.totalTime = 1;
		bar.totalTime1 = 2;
		EngineLoop.Run (1);
		// After 1 of totalTime1's 2 seconds the bar is at half scale, and game over comes by 2.1
		// seconds.
		Assert.InRange (bar.timeBar.transform.localScale.x, 0.49f, 0.51f);
		Assert.False (Constants.isGameOver);
		EngineLoop.Run (1.1f);
		Assert.True (Constants.isGameOver);
	}
}
