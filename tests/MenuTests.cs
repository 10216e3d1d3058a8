/*
 * Drives the scenes outside the levels and asserts the hand-offs between them, by scene index.
 * These are launch scene 0 to 1, the menu's tap, links and play button on to 17, the character
 * choice on to 2, and the level list's locks and loads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void LaunchHandsTheLoadingSceneOnToTheMenu()
	{
		Play.Scene(0);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, LoadingTimer.iterator);
	}

	[Fact]
	public void MenuTapSlidesTheButtonsInAndPlayReachesCharacterSelection()
	{
		// The console is captured for the whole run, so any script exception printed by Engine.Try
		// fails the DoesNotContain check.
		string log = Play.Output(() =>
		{
			Play.Scene(1);
			Play.Wait(2.2f);
			// The press counts as down during the next frame only, since Input.BeginFrame swaps
			// the sets each frame.
			Input.Press("Mouse0");
			Play.Wait(1.1f);
		});
		Assert.DoesNotContain("Exception", log);
		Assert.False(Play.Find("TapText").activeSelf);
		Assert.Equal(new Vector3(0, -200, 0), Play.Find("Play").transform.localPosition);
		Assert.Equal(new Vector3(0, 250, 0), Play.Find("Logo").transform.localPosition);
		Assert.Equal(0, Play.Get<RawImage>("BlackImage").alpha);
		Assert.True(Play.Get<SWS.splineMove>("MenuCar").enabled);

		string urls = Play.Output(() => { Play.Press("MainMenu", "RateBtnPressed"); Play.Press("MainMenu", "MoreGamesBtnPressed"); });
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.snowplowgame", urls);
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", urls);

		Play.Press("MainMenu", "PlayBtnPressed");
		Assert.True(Play.Find("LoadingImg").activeSelf);
		// Scene 17 must not load before 2.2 s and must have loaded by 2.4 s.
		Play.Wait(2.2f);
		Assert.Equal(1, Application.loadedLevel);
		Play.Wait(0.2f);
		Assert.Equal(17, Application.loadedLevel);
		Assert.Equal(1, LoadingTimer.iterator);
	}

	[Fact]
	public void ChoosingTheManStoresItAndLeavesForTheLevelsAfterTheClips()
	{
		Play.Scene(17);
		Play.Press("CharacterSelect", "LeftClicked");
		Assert.False(Play.Find("BtnLeft").activeSelf);
		Assert.True(Play.Find("BtnRight").activeSelf);
		Play.Press("CharacterSelect", "BtnSelect");
		Assert.Equal(1, PlayerPrefs.GetInt("CharacterSelected"));
		Assert.Equal("victoryMan", Play.Get<Animation>("man").playing);
		// The idle clip must follow by 3.9 s, and scene 2 must come between 3.9 and 4.1 s.
		Play.Wait(3.9f);
		Assert.Equal("victoryIdle", Play.Get<Animation>("man").playing);
		Assert.Equal(17, Application.loadedLevel);
		Play.Wait(0.2f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LevelListOpensTheUnlockedLevelsAndLoadsTheChosenOne()
	{
		Play.Scene(2, () => PlayerPrefs.SetInt("LevelsUnlocked", 3));
		for (int i = 1; i <= 14; i++)
		{
			// With 3 unlocked, buttons 1 to 3 must be interactable, and only 4 to 14 must show
			// their first child.
			Assert.Equal(i <= 3, Play.Get<Button>("Level" + i).interactable);
			Assert.Equal(i > 3, Play.Find("Level" + i).transform.GetChild(0).gameObject.activeSelf);
		}
		// Level 3 must be stored and must open scene 5, two above the level number, as level 2
		// opens scene 4 elsewhere.
		Play.Press("LevelSelection", "LevelSelectBtnPressed", 3);
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
		Play.Wait(0.4f);
		Assert.Equal(5, Application.loadedLevel);

		Play.Scene(2);
		// Without LevelsUnlocked, only Level1 is open.
		Assert.True(Play.Get<Button>("Level1").interactable);
		Assert.False(Play.Get<Button>("Level2").interactable);
		Play.Press("LevelSelection", "BackBtnPressed");
		Play.Wait(0.4f);
		Assert.Equal(1, Application.loadedLevel);
	}
}
