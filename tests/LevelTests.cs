/*
 * Plays the level scenes through Play and asserts what the game's scripts are expected to do: the
 * character's walk to the bus and the handover, the driving buttons and camera views, pause and
 * resume, restart and next-level counting, the rate dialogue, success and failure, the ad request,
 * the countdown and the lap timer. Each test starts with Play.Scene or Play.Level, which reset
 * objects, PlayerPrefs, time and the game's static counters. Time then moves only through
 * Play.Wait or Engine.Frame, in frames of 0.02 s.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	[Fact]
	public void TheChosenCharacterWalksToTheBusThenTheBusTakesOver()
	{
		// CharacterSelected is set inside the callback because Play.Scene writes 1 to it just
		// before calling it; a value set earlier would be overwritten.
		Play.Scene(4, () => PlayerPrefs.SetInt("CharacterSelected", 2));
		Transform woman = Play.Find("woman").transform, bus = Play.Find("Bus1").transform;
		Assert.True(woman.gameObject.activeSelf);
		Assert.False(Play.Find("man").activeSelf);
		Assert.False(Play.Find("GameplayUI").activeSelf);
		Assert.Same(woman, Play.Get<VehicleCamera>("Main Camera").target);
		float distance = Vector3.Distance(woman.position, bus.position);
		// Play.Wait(3) runs Math.Round(3 / 0.02) = 150 frames, and the woman must be nearer the
		// bus by then.
		Play.Wait(3);
		Assert.True(Vector3.Distance(woman.position, bus.position) < distance);
		Play.Wait(4.1f);
		// The next 4.1 s bring the total to 7.1 s, the span Play.Level waits. Null from
		// GameObject.Find only shows that she is inactive or destroyed, since Find skips inactive
		// objects.
		Assert.Null(GameObject.Find("woman"));
		Assert.Same(bus, Play.Get<VehicleCamera>("Main Camera").target);
		Assert.True(Play.Find("GameplayUI").activeSelf);
		Assert.True(Play.Get<AudioSource>("LevelStartSound").isPlaying);
	}

	[Fact]
	public void TheButtonsDriveSteerAndHoldTheBusAndFlipTheView()
	{
		Play.Level(4);
		Transform bus = Play.Find("Bus1").transform, camera = Play.Find("Main Camera").transform;
		Play.Press("UIManager", "Accelerate");
		Play.Wait(1);
		Assert.True(bus.position.z > 2);
		Play.Press("UIManager", "Idle");
		// Idle gets 1.5 s to bring the bus to rest. The next 0.5 s (25 frames) must then leave z
		// exactly unchanged, with no tolerance.
		Play.Wait(1.5f);
		float stopped = bus.position.z;
		Play.Wait(0.5f);
		Assert.Equal(stopped, bus.position.z);

		// The button's GameObject is passed as SendMessage's one argument; Engine.Call converts
		// only IConvertible values, so it reaches SteerRight unchanged.
		Play.Press("UIController", "SteerRight", GameObject.Find("BtnRight"));
		Play.Press("UIManager", "Accelerate");
		Play.Wait(0.5f);
		Assert.InRange(bus.eulerAngles.y, 1, 90);

		// The bool true is IConvertible, so Engine.Call runs it through Convert.ChangeType to the
		// parameter's type. The brake then gets 0.1 s to act before the position must hold exactly
		// for 0.5 s.
		Play.Press("UIController", "isBrake", true);
		Play.Wait(0.1f);
		Vector3 held = bus.position;
		Play.Wait(0.5f);
		Assert.Equal(held, bus.position);

		// The camera must sit about 12 units from the bus on the ground plane, checked to one
		// decimal place, and about 6 after ChangeCamera switches to view 1 and hides the HUD.
		Assert.Equal(12, Flat(camera.position - bus.position), 1);
		Play.Press("UIController", "ChangeCamera");
		Play.Wait(0.1f);
		Assert.Equal(1, Play.Get<UIController>("UIController").CamPos);
		Assert.False(Play.Find("HUD").activeSelf);
		Assert.Equal(6, Flat(camera.position - bus.position), 1);
	}

	/// <summary>
	/// Horizontal length with y set to 0, so (3, 5, 4) gives 5.
	/// </summary>
	static float Flat(Vector3 v) { return new Vector3(v.x, 0, v.z).magnitude; }

	[Fact]
	public void PauseStopsTimeAndResumeBringsTheSoundBackAndHomeLoadsTheMenu()
	{
		Play.Level(4);
		AudioSource engine = Play.Get<AudioSource>("Bus1");
		Play.Press("UIManager", "PauseButtonPressed");
		// Pause must set timeScale to 0 at once. Frames still run, but Time.time stops and
		// FixedUpdate and physics are skipped.
		Assert.Equal(0, Time.timeScale);
		Assert.False(Play.Find("GameplayUI").activeSelf);
		Assert.False(engine.isPlaying);
		// These 55 frames have deltaTime 0 and unscaledDeltaTime 0.02.
		Play.Wait(1.1f);
		Assert.Equal(Vector3.one, Play.Find("PausePanel").transform.localScale);
		Play.Press("UIManager", "ResumeButtonPressed");
		Assert.Equal(1, Time.timeScale);
		Assert.True(engine.isPlaying);

		Play.Press("UIManager", "PauseButtonPressed");
		Play.Press("UIManager", "HomeButtonPressed");
		Play.Wait(0.4f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, LoadingTimer.iterator);
	}

	[Fact]
	public void RestartReloadsTheLevelAndNextLevelCountsOn()
	{
		// With CurrentLevel 2, Restart must reload scene 4, and NextLevel must then load 5 and
		// store 3. Two loads through LoadingTimer are expected by the end.
		Play.Scene(4, () => PlayerPrefs.SetInt("CurrentLevel", 2));
		Play.Press("UIManager", "RestartButtonPressed");
		Play.Wait(0.4f);
		Assert.Equal(4, Application.loadedLevel);
		Play.Press("UIManager", "NextLevel");
		Play.Wait(0.2f);
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(2, LoadingTimer.iterator);
	}

	/// <summary>
	/// Each row gives the scene, CurrentLevel and CurrentScene before NextLevel, then the scene
	/// loaded and the two values after. From scene 4 at level 2, the game goes to scene 5 and level
	/// 3. At level 6, the level stays 6 and CurrentScene counts on instead: 2 becomes 3, while 5
	/// stays 5. From scene 16, scene 1 loads and CurrentScene goes from 0 to 1.
	/// </summary>
	[Theory]
	[InlineData(4, 2, 0, 5, 3, 0)]
	[InlineData(9, 6, 2, 10, 6, 3)]
	[InlineData(9, 6, 5, 10, 6, 5)]
	[InlineData(16, 6, 0, 1, 6, 1)]
	public void NextLevelCountsLevelsToSixThenScenesAndLeavesTheLastForTheMenu(int scene, int level, int sceneCount, int loads, int levelAfter, int sceneCountAfter)
	{
		Play.Scene(scene, () => { PlayerPrefs.SetInt("CurrentLevel", level); PlayerPrefs.SetInt("CurrentScene", sceneCount); });
		Play.Press("UIManager", "NextLevel");
		Play.Wait(0.4f);
		Assert.Equal(loads, Application.loadedLevel);
		Assert.Equal(levelAfter, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(sceneCountAfter, PlayerPrefs.GetInt("CurrentScene"));
	}

	/// <summary>
	/// The dialogue must show in scene 10 at level 3, but not there at level 2, nor in scene 9 at
	/// level 5.
	/// </summary>
	[Theory]
	[InlineData(10, 3, true)]
	[InlineData(10, 2, false)]
	[InlineData(9, 5, false)]
	public void TheRateDialogueShowsOnlyInScene10FromLevel3(int scene, int level, bool shown)
	{
		Play.Scene(scene, () => PlayerPrefs.SetInt("CurrentLevel", level));
		Assert.Equal(shown, Play.Find("RateDialogue").activeSelf);
	}

	/// <summary>
	/// LevelsUnlocked 2 must become 3, while 5 stays 5.
	/// </summary>
	[Theory]
	[InlineData(2, 3)]
	[InlineData(5, 5)]
	public void SuccessUnlocksTheNextLevelOrbitsTheCameraAndShowsThePassPanelLater(int unlocked, int unlockedAfter)
	{
		Play.Level(4, () => PlayerPrefs.SetInt("LevelsUnlocked", unlocked));
		Play.Press("GameManager", "CheckEnd");
		Assert.True(Play.Get<AudioSource>("SuccessSound").isPlaying);
		Assert.True(Play.Get<AudioSource>("LevelComp").isPlaying);
		Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.True(Play.Get<UIController>("UIController").isBraking);
		Assert.True(Play.Get<rotateAroundCamera>("Main Camera").enabled);
		Assert.False(Play.Find("GameplayUI").activeSelf);
		// Time must still run 6.9 s after CheckEnd and be stopped by 7.1 s, with the pass panel's
		// tween on. The panel therefore comes between those two moments.
		Play.Wait(6.9f);
		Assert.Equal(1, Time.timeScale);
		Play.Wait(0.2f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Get<TweenScale>("LevelPassPanel").enabled);
	}

	[Fact]
	public void TheVideoAdIsAskedForOnceALevel()
	{
		Play.Level(4);
		string log = Play.Output(() =>
		{
			Play.Press("GameManager", "CheckEnd");
			Play.Press("GameManager", "LevelFailed");
			Play.Wait(2.1f);
		});
		// Play.Count splits the log on the text, so a second request after LevelFailed would make
		// this 2.
		Assert.Equal(1, Play.Count(log, "Advertisement.Show"));
	}

	[Fact]
	public void FailureStopsTheCameraAndShowsTheFailPanel()
	{
		Play.Level(4);
		Play.Press("GameManager", "LevelFailed");
		Assert.False(Play.Get<VehicleCamera>("Main Camera").enabled);
		// Within 2.1 s the fail panel's tween must be on and time stopped.
		Play.Wait(2.1f);
		Assert.True(Play.Get<TweenScale>("LevelFailPanel").enabled);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TheCountdownStartsTheLapTimer()
	{
		Play.Level(4);
		GameManager game = Play.Get<GameManager>("GameManager");
		// The countdown must read 3 at once and 2 after 1.1 s, with the lap timer still off. The
		// timer must be on by 3.1 s and read 00:01 at 4.3 s.
		Play.Press("GameManager", "Three2OneStart");
		Assert.Equal("3", Play.Get<Text>("Three2One").text);
		Play.Wait(1.1f);
		Assert.Equal("2", Play.Get<Text>("Three2One").text);
		Assert.False(game.LapTimeCheck);
		Play.Wait(2);
		Assert.True(game.LapTimeCheck && game.TimerStart);
		Play.Wait(1.2f);
		Assert.Equal("00:01", Play.Get<Text>("Timer").text);
	}

	[Fact]
	public void TheLapTimerShowsRoundedSecondsWith60As00UntilCheckLapEnd()
	{
		Play.Scene(3);
		GameManager game = Play.Get<GameManager>("GameManager");
		game.LapTimeCheck = true;
		// Engine.Reset in the next test's Play.Scene puts timeScale back to 1.
		Time.timeScale = 10;
		// The 298 frames have a deltaTime of 0.2 s each, so about 59.6 s pass. Those round to 60,
		// which must read 00:00.
		Play.Wait(5.96f);
		Assert.Equal("00:00", Play.Get<Text>("Timer").text);
		// The 330 frames more add 66 s, about 125.6 s in all; that rounds to 126, which must read
		// 02:06.
		Play.Wait(6.6f);
		Assert.Equal("02:06", Play.Get<Text>("Timer").text);
		// After CheckLapEnd, the timer must stop and keep its text.
		game.CheckLapEnd();
		Play.Wait(1);
		Assert.False(game.LapTimeCheck);
		Assert.Equal("02:06", Play.Get<Text>("Timer").text);
	}
}
