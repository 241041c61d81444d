/*
 * Tests for the menu scripts: they load the main menu scene or build single objects with Gym.Add,
 * call button handlers, advance frames, and then assert on which objects are active, on stored
 * PlayerPrefs, on opened URLs, on ad counters and on the loaded level name. Within one test,
 * PlayerPrefs keep their values across scene reloads, so calling Menu again stands for a later
 * start of the app.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The menus, through the main menu scene as example/ builds it where the script is in it.</summary>
public class MenuTests : EngineTest
{
	/// <summary>
	/// Loads the scene and returns its menu script; each call reloads the scene, so earlier
	/// references point at the previous instance.
	/// </summary>
	static MainMenuScriptNew Menu()
	{
		Load("MainMenu 1");
		return Find<MainMenuScriptNew>();
	}

	/// <summary>
	/// Activates the panel and runs one frame so that its script can react before the caller reads
	/// locks, sounds or buttons.
	/// </summary>
	static LevelSelectionScript OpenLevelSelection()
	{
		var menu = Menu();
		menu.LevelSelection.SetActive(true);
		Engine.Frame();
		return menu.LevelSelection.GetComponent<LevelSelectionScript>();
	}

	[Fact]
	public void FirstStartShowsTheLogoThenTheButtonsAndAReturnOpensOnTheButtons()
	{
		// On the first start the logo is shown, and the LogoDisabled message swaps it for the
		// buttons; once "main" is 1, a reload opens straight on the buttons.
		var menu = Menu();
		Assert.True(menu.logo.activeSelf && Advertisement.IsReady());
		menu.gameObject.SendMessage("LogoDisabled");
		Assert.True(menu.MainMenuButtons.activeSelf);
		Assert.False(menu.logo.activeSelf);
		PlayerPrefs.SetInt("main", 1);
		menu = Menu();
		Assert.True(menu.MainMenuButtons.activeSelf);
		Assert.False(menu.logo.activeSelf);
	}

	[Fact]
	public void RateDialogComesEveryThirdStartUntilLike()
	{
		// Trace: starts 3 and 6 show the dialog; Like at start 6 stops it, so start 9 (the next
		// third) stays false; Like opens the store link exactly once.
		var shown = new bool[9];
		for (int start = 1; start <= 9; start++)
		{
			var menu = Menu();
			shown[start - 1] = menu.RateUsDialog.activeSelf;
			if (start == 3)
			{
				Assert.False(menu.MainMenuButtons.activeSelf);
				// Later must close the dialog and bring back the buttons, which stay hidden while
				// the dialog shows.
				menu.LaterButtonClicked();
				Assert.True(menu.MainMenuButtons.activeSelf);
				Assert.False(menu.RateUsDialog.activeSelf);
			}
			if (start == 6)
				menu.LikeButtonClicked();
		}
		Assert.Equal(new[] { false, false, true, false, false, true, false, false, false }, shown);
		Assert.Equal("market://details?id=com.example.gymtrainer", Engine.Opened.Single());
	}

	[Fact]
	public void PlayAndTheSoundSwitchesWhichTheLevelSelectionAndTheGymRead()
	{
		var menu = Menu();
		menu.PlayButtonClicked();
		Assert.True(menu.CharacterSelection.activeSelf);
		Assert.False(menu.MainMenuButtons.activeSelf);
		menu.SettingButtonClicked();
		Assert.True(menu.SoundDialog.activeSelf);
		// As asserted, OFF pairs isSoundOn true with tick[1], and ON pairs it false with tick[0];
		// both the level selection and a gym day started afterwards follow the switch.
		menu.OFFButtonClicked();
		Assert.True(MainMenuScriptNew.isSoundOn && menu.tick[1].activeSelf);
		Assert.False(menu.mainmenuesound.activeSelf || menu.tick[0].activeSelf || menu.SoundDialog.activeSelf);
		menu.LevelSelection.SetActive(true);
		Engine.Frame();
		Assert.False(menu.LevelSelection.GetComponent<LevelSelectionScript>().sound.activeSelf);
		menu.ONButtonClicked();
		Assert.True(menu.mainmenuesound.activeSelf && menu.tick[0].activeSelf);
		Assert.False(MainMenuScriptNew.isSoundOn || menu.tick[1].activeSelf);
		Assert.True(StartDay(0).GPsound.activeSelf);
	}

	[Fact]
	public void ExitDialogComesWithAnAdAndTheLinksOpen()
	{
		Application.LoadLevel("MainMenu 1");
		Engine.Frame();
		var menu = Find<MainMenuScriptNew>();
		menu.QuitButtonClicked();
		// The tuple reads (Unity ad, Google ad): quitting from the button shows only the Google
		// ad, and Escape then adds the Unity ad.
		Assert.Equal((0, 1), (Advertisement.Shown, GoogleMobileAdsDemoScript.Shown));
		menu.NoButtonClicked();
		Assert.True(menu.MainMenuButtons.activeSelf);
		Assert.False(menu.ExitDialog.activeSelf);
		Engine.Frame();
		Engine.Press(KeyCode.Escape);
		Engine.Frame();
		Assert.True(menu.ExitDialog.activeSelf);
		Assert.False(menu.MainMenuButtons.activeSelf);
		Assert.Equal((1, 1), (Advertisement.Shown, GoogleMobileAdsDemoScript.Shown));
		menu.YesButtonClicked();
		Assert.True(Engine.QuitRequested);
		menu.MoreAppsButtonClicked();
		menu.Icon1ButtonClicked();
		menu.Icon2ButtonClicked();
		menu.Icon3ButtonClicked();
		// Each link handler appends its URL to Engine.Opened, so the order here is the order of
		// the calls above.
		Assert.Equal(new[]
		{
			"market://search?q=pub:Example Game Studio", "https://play.google.com/store/apps/details?id=com.example.racer",
			"https://play.google.com/store/apps/details?id=com.example.quadracing", "https://play.google.com/store/apps/details?id=com.example.bikeracing",
		}, Engine.Opened);
	}

	[Fact]
	public void CharacterShowsTheGirlOrTheBoyAndBackClosesTheLevelSelection()
	{
		var menu = Menu();
		// The Girl and Boy objects are set opposite to the stored character; one frame restores
		// them, with 0 (the default) showing the girl and 1 the boy.
		menu.Girl.SetActive(false);
		menu.Boy.SetActive(true);
		Engine.Frame();
		Assert.True(menu.Girl.activeSelf);
		Assert.False(menu.Boy.activeSelf);
		PlayerPrefs.SetInt("Character", 1);
		Engine.Frame();
		Assert.True(menu.Boy.activeSelf);
		Assert.False(menu.Girl.activeSelf);
		menu.LevelSelection.SetActive(true);
		menu.BackButtonClicked();
		Assert.True(menu.MainMenuButtons.activeSelf);
		Assert.False(menu.LevelSelection.activeSelf);
	}

	[Fact]
	public void SlideshowShowsOneImageAtATimeEverySixSeconds()
	{
		Menu();
		var slideshow = Find<MainMenuAnimationScript>();
		var images = new[] { slideshow.img1, slideshow.img2, slideshow.img3, slideshow.img4 };
		// Four images, six seconds each; the last 0 checks the wrap-around after the fourth image.
		foreach (int shown in new[] { 0, 1, 2, 3, 0 })
		{
			Assert.Equal(images[shown], images.Single(i => i.activeSelf));
			Engine.Run(6);
		}
	}

	[Fact]
	public void LogoLoadsTheMainMenu()
	{
		Gym.Add<logo>("Logo").next();
		Engine.Frame();
		Assert.Equal("MainMenu 1", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionOpensTheDaysUpToTheProgressAndLocksTheRest()
	{
		// A total of 1 comes from the default progress with no pref set. For 3, days 0–2 are open,
		// locks 3–9 are active, and pressing "Day4" fails.
		foreach (int total in new[] { 1, 3 })
		{
			if (total > 1)
				PlayerPrefs.SetInt("totalLevels", total);
			var levels = OpenLevelSelection();
			for (int i = 0; i < 10; i++)
			{
				Assert.Equal(i >= total, levels.Locks.transform.GetChild(i).gameObject.activeSelf);
				// Each day's button is found at child i of child i, so the nested index matches
				// the outer one.
				Assert.Equal(i < total, levels.LevelParent.transform.GetChild(i).GetChild(i).GetComponent<Button>().enabled);
			}
			Assert.False(Gym.Press(levels.LevelParent.transform.GetChild(total).gameObject, "Day" + (total + 1), () => levels.LevelButtonClicked(total)));
		}
	}

	[Fact]
	public void LevelButtonStoresTheDayAndLoadsTheGymAndBackReloadsTheMenu()
	{
		PlayerPrefs.SetInt("totalLevels", 3);
		var levels = OpenLevelSelection();
		// Index 2 is stored unchanged, and after two frames the gym shows it as "Day 3".
		levels.LevelButtonClicked(2);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.DoesNotContain(levels.buttondisabled, b => b.activeSelf);
		Assert.True(GameObject.Find("Loading").GetComponent<Image>().enabled);
		Assert.Equal(1, GoogleMobileAdsDemoScript.Shown);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal("Day 3", Find<GameplayScript>().leveltext.text);
		levels = OpenLevelSelection();
		levels.BackButtonClicked();
		Engine.Frame();
		Assert.Equal("MainMenu 1", Application.loadedLevelName);
		// Back reloads the scene, so the found script is a new instance.
		Assert.NotSame(Find<LevelSelectionScript>(), levels);
	}

	[Fact]
	public void ModesSaveTheirNumberAndOpenTheLevelSelection()
	{
		for (int mode = 1; mode <= 4; mode++)
		{
			Gym.Add<AudioSource>("buttonclick");
			var modes = Gym.Add<ModeSelectionScript>("Modes");
			// Modes 1–3 save their number and open LevelSelection; the back handler opens MainMenu
			// and leaves the 3 saved in the previous pass, hence Math.Min.
			new Action[] { modes.FreeModeClicked, modes.TimeTrialModeClicked, modes.ArcadeModeClicked, modes.backbuttonclicked }[mode - 1]();
			Engine.Frame();
			Assert.Equal(mode < 4 ? "LevelSelection" : "MainMenu", Application.loadedLevelName);
			Assert.Equal(Math.Min(mode, 3), PlayerPrefs.GetInt("SelectedMode"));
		}
	}

	[Fact]
	public void ScrollingLevelButtonSavesTheLevelAfterItsIndexAndBackGoesToTheMenu()
	{
		Gym.Add<AudioSource>("buttonclick");
		Gym.Add<Image>("Loading").enabled = false;
		// The scroll version saves index plus one, so 4 becomes level 5, and it then loads
		// Environment Selection.
		Gym.Add<LevelSelectionScriptScroll>("Levels").LevelButtonClicked(4);
		Assert.Equal(5, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.True(GameObject.Find("Loading").GetComponent<Image>().enabled);
		Engine.Frame();
		Assert.Equal("Environment Selection", Application.loadedLevelName);
		Gym.Add<AudioSource>("buttonclick");
		Gym.Add<LevelSelectionScriptScroll>("Levels").BackButtonClicked();
		Engine.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
