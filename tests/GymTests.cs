/*
 * Drives the gym scenes that Gym builds and checks what the game scripts do to those objects. Each
 * test starts a day with StartDay, then calls button handlers, sends animation-event messages or
 * touches zones, and moves time on with Engine.Frame and Engine.Run. It then asserts on active
 * flags, texts, PlayerPrefs, static flags and ad counters. Walk and WarmUp are the shared steps:
 * one touches a station zone, the other also ends the warm-up and closes its task so that later
 * stations can be reached. Timing checks put one run just before a delayed step and one just after
 * it.
 */
using System.Linq;
using ChartboostSDK;
using CnControls;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The gym day, through the scenes as example/ builds them.</summary>
public class GymTests : EngineTest
{
	/// <summary>
	/// A frame follows the touch, as in Gym.PlayDay, before the caller asserts anything.
	/// </summary>
	static void Walk(PlayerAnimationsHandler player, GameObject station)
	{
		Engine.Touch(player.gameObject, station);
		Engine.Frame();
	}

	/// <summary>Walks through the warm-up and closes its task dialog.</summary>
	static PlayerAnimationsHandler WarmUp(GameplayScript gameplay, int day)
	{
		// Child 0 of every day object is its WarmUp zone. ChangeWarmUp ends the warm-up and opens
		// the day's first task, and OKbtnClicked closes it so the joystick is shown again (see
		// WarmUpEndOpensTheDaysTask).
		var player = Find<PlayerAnimationsHandler>();
		Walk(player, gameplay.Days[day].transform.GetChild(0).gameObject);
		player.Player2.SendMessage("ChangeWarmUp");
		player.Player2.GetComponent<animationtest>().OKbtnClicked();
		return player;
	}

	[Fact]
	public void ExamplePlaysAllTenDaysAndNextAfterTheLastGoesToTheMenu()
	{
		// Ten days played through Main end with CurrentLevel 10 and totalLevels 11, and the last
		// Next goes back to the menu instead of an eleventh day.
		Assert.Equal(0, Gym.Main(new[] { "10" }));
		Assert.Equal((10, 11), (PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetInt("totalLevels")));
		Assert.Equal("MainMenu 1", Application.loadedLevelName);
	}

	[Fact]
	public void EachLevelSetsItsDayObjectiveAndTime()
	{
		// Levels 8 and 9 repeat the first two goals because they reuse day objects 0 and 1, as the
		// level % 8 check below shows.
		string[] goals = { "calories", "Iron", "SitUps", "Shoulders", "Arm Day", "Abs", "Boxing", "Weight Lifting", "calories", "Iron" };
		for (int level = 0; level < 10; level++)
		{
			var gameplay = StartDay(level);
			Assert.Equal("Day " + (level + 1), gameplay.leveltext.text);
			Assert.Contains(goals[level], gameplay.objectivetext.text);
			Assert.Equal(level < 2 ? 60 : 90, gameplay.LevelTime);
			Assert.Equal(gameplay.LevelTime, gameplay.currentTime);
			Assert.True(gameplay.Days[level % 8].activeSelf);
			// Only levels from 4 on switch the floor material to the Standard shader.
			Assert.Equal(level >= 4, gameplay.mat.shader == gameplay.shad);
		}
	}

	[Fact]
	public void OkStartsTheDayAndTheClockRunsOnlyDuringAWorkoutDownToTheFailScreen()
	{
		var gameplay = StartDay(1);
		// Before OK, neither the pause button nor the started flag is set.
		Assert.False(gameplay.GameButtons[0].activeSelf || GameplayScript.isGameStarted);
		Find<ObjectiveDialogScript>().OkButtonClicked();
		Assert.True(gameplay.GameButtons[0].activeSelf && GameplayScript.isGameStarted);
		Assert.False(Find<ObjectiveDialogScript>().ObjectiveDialog.activeSelf);
		var player = WarmUp(gameplay, 1);
		// With no workout running, two seconds leave currentTime at 60.
		Engine.Run(2);
		Assert.Equal(60, gameplay.currentTime);
		// Child 1 of day index 1 is PushUp, a timed station. After 5.5 seconds, 60 has become 54.5
		// and shows as "0 : 54", so the seconds are cut rather than rounded.
		Walk(player, gameplay.Days[1].transform.GetChild(1).gameObject);
		Engine.Run(5.5f);
		Assert.Equal("0 : 54", gameplay.TimeText.text);
		// 65.5 seconds shows as "1 : 05": the minutes, then the seconds padded to two digits.
		gameplay.currentTime = 65.5f;
		Engine.Frame();
		Assert.Equal("1 : 05", gameplay.TimeText.text);
		// Running out within the next second opens the fail screen, and the ad follows a second
		// later.
		gameplay.currentTime = 0.01f;
		Engine.Run(1);
		Assert.True(gameplay.GameFailDialog.activeSelf && GameplayScript.isGameComplete);
		Engine.Run(1);
		Assert.Equal(1, GoogleMobileAdsDemoScript.Shown);
	}

	[Fact]
	public void EachStationHandsThePlayerToItsWorkout()
	{
		var gameplay = StartDay(0);
		var player = Find<PlayerAnimationsHandler>();
		// Each row holds the station tag, the handler field of its performer, the controller name
		// it should get (blank to skip that check) and "timed" when the clock, workout buttons and
		// time bar should start.
		string[] stations =
		{
			"WarmUp,Player2,WarmUpAnim,", "PushUp,Player2,IdleToPushUpAnim,timed", "FrontRaise,Player2,FrontRaiseAnim,timed",
			"SitUp,Player2,IdleToSitupsAnim,timed", "HighPull,Player2,HighPullAnim,timed", "BicepsCurl,Player2,BicepCurlAnim,timed",
			"Squats,Player2,SquatsAnim,timed", "Treadmil,PlayerTreadmil,,", "PunchingBag,PlayerPunchingBag,,",
			"JumpingJack,Player2,JumpingJackAnim,timed", "BicycleCrunches,Player2,IdleToBicycleAnim,timed",
			"Clean & Jerk,Player2,CleanJerkAnim,", "OverHead Squats,Player2,OverHeadSquatsAnim,timed",
		};
		foreach (var row in stations.Select(s => s.Split(',')))
		{
			var performer = (GameObject)typeof(PlayerAnimationsHandler).GetField(row[1]).GetValue(player);
			// State is reset before every row so that one station's effects can't carry into the
			// next. The performer is hidden, the player and joystick are shown, the rigidbody is
			// free, the axes and stick are moved off zero and the clock is at 10.
			foreach (var shown in new[] { performer, player.btns, player.timeBar })
				shown.SetActive(false);
			player.gameObject.SetActive(true);
			player.joystick.SetActive(true);
			player.GetComponent<Rigidbody>().isKinematic = PlayerAnimationsHandler.IsTimeStarted = false;
			SimpleJoystick.HorizintalAxis.Value = SimpleJoystick.VerticalAxis.Value = 1;
			SimpleJoystick._stickTransform.anchoredPosition = new Vector2(0, 0);
			gameplay.currentTime = 10;
			// A fresh zone tagged with the station's name is touched, so the handler must choose
			// the workout by tag alone.
			var station = Zone(row[0], row[0]);

			Engine.Touch(player.gameObject, station);

			Assert.False(station.activeSelf || player.gameObject.activeSelf || player.joystick.activeSelf);
			Assert.True(performer.activeSelf);
			Assert.True(row[2] == "" || performer.GetComponent<Animator>().runtimeAnimatorController.name == row[2]);
			// Touching a station zeroes both joystick axes and puts the stick back at its built
			// anchor x of 120.
			Assert.Equal(0, SimpleJoystick.HorizintalAxis.Value + SimpleJoystick.VerticalAxis.Value);
			Assert.Equal(120, SimpleJoystick._stickTransform.anchoredPosition.x);
			Assert.Equal(row[3] == "timed", PlayerAnimationsHandler.IsTimeStarted && player.btns.activeSelf && player.timeBar.activeSelf);
			// Only JumpingJack resets the clock, to 60, and only WarmUp makes the player's
			// rigidbody kinematic.
			Assert.Equal(row[0] == "JumpingJack" ? 60 : 10, gameplay.currentTime);
			Assert.Equal(row[0] == "WarmUp", player.GetComponent<Rigidbody>().isKinematic);
		}
	}

	[Fact]
	public void WarmUpEndOpensTheDaysTask()
	{
		// Level 8 wraps to Days[0], so the warm-up opens day 1's treadmill task and shows that
		// day's child 1.
		var gameplay = StartDay(8);
		var player = Find<PlayerAnimationsHandler>();
		var trainer = player.Player2.GetComponent<animationtest>();
		Walk(player, gameplay.Days[0].transform.GetChild(0).gameObject);
		player.Player2.SendMessage("ChangeWarmUp");
		Assert.True(player.gameObject.activeSelf && trainer.TaskDialog.activeSelf && gameplay.Days[0].transform.GetChild(1).gameObject.activeSelf);
		Assert.False(player.Player2.activeSelf || player.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal("Burn Some Calories By Running On Treadmill.", trainer.TaskText.text);
		trainer.OKbtnClicked();
		Assert.True(player.joystick.activeSelf);
		Assert.False(trainer.TaskDialog.activeSelf);
	}

	[Fact]
	public void RepsCountToTheirTargetThenOpenTheFollowUpOrCompleteTheDay()
	{
		var gameplay = StartDay(2);
		var player = WarmUp(gameplay, 2);
		var trainer = player.Player2.GetComponent<animationtest>();
		var day = gameplay.Days[2].transform;
		Walk(player, day.GetChild(1).gameObject);
		// Nineteen sit-ups leave the count at "19" with no dialog, and the twentieth reaches the
		// target.
		for (int i = 0; i < 19; i++)
			player.Player2.SendMessage("SitUpsAnim");
		Assert.Equal("19", trainer.CountText.text);
		Assert.False(trainer.TaskDialog.activeSelf);
		player.Player2.SendMessage("SitUpsAnim");
		Assert.Equal("Perform 10 Squats In 60 Seconds.", trainer.TaskText.text);
		Assert.True(trainer.TaskDialog.activeSelf && day.GetChild(2).gameObject.activeSelf && player.gameObject.activeSelf);
		Assert.False(PlayerAnimationsHandler.IsTimeStarted || trainer.CountText.enabled || player.Player2.activeSelf);
		// The follow-up task resets the count to "0" and the clock to 90, the LevelTime of this
		// day.
		Assert.Equal(("0", 90f), (trainer.CountText.text, gameplay.currentTime));
		trainer.OKbtnClicked();
		Walk(player, day.GetChild(2).gameObject);
		// Ten squats finish the day's last station. That starts the completion: LevelEnd shows and
		// the workout and pause buttons hide.
		for (int i = 0; i < 10; i++)
			player.Player2.SendMessage("ChangeSquats");
		Assert.True(GameObject.Find("LevelEnd").GetComponent<Text>().enabled);
		Assert.False(player.btns.activeSelf || player.timeBar.activeSelf || gameplay.GameButtons[0].activeSelf);
	}

	[Fact]
	public void TreadmillRunsWhileThePlayerIsOnIt()
	{
		var gameplay = StartDay(0);
		var player = WarmUp(gameplay, 0);
		var belt = player.treadmill.GetComponent<ExampleClass>();
		var material = player.treadmill.GetComponent<Renderer>().material;
		Assert.Equal(0, material.mainTextureOffset.y);
		Walk(player, gameplay.Days[0].transform.GetChild(1).gameObject);
		Assert.True(belt.enabled && player.PlayerTreadmil.activeSelf);
		player.PlayerTreadmil.SendMessage("ChangeTreadmil");
		// After 4.5 seconds the belt offset is about speed times 4.5 and the runner is still on.
		// By 5.5 seconds the belt has stopped, the offset stays put, and the JumpingJack task and
		// zone are shown.
		Engine.Run(4.5f);
		Assert.InRange(material.mainTextureOffset.y, belt.speed * 4.45f, belt.speed * 4.6f);
		Assert.True(player.PlayerTreadmil.activeSelf);
		Engine.Run(1);
		Assert.False(belt.enabled || player.PlayerTreadmil.activeSelf);
		float stopped = material.mainTextureOffset.y;
		Engine.Run(1);
		Assert.Equal(stopped, material.mainTextureOffset.y);
		Assert.Equal("Burn Some Calories By Jumping 30 times in 60 Seconds.", player.Player2.GetComponent<animationtest>().TaskText.text);
		Assert.True(gameplay.Days[0].transform.GetChild(2).gameObject.activeSelf);
	}

	[Fact]
	public void CompleteSequenceShowsTheCompleteScreenAtFourSeconds()
	{
		var gameplay = StartDay(0);
		var levelEnd = GameObject.Find("LevelEnd").GetComponent<Text>();
		var wait = GameObject.Find("please wait");
		gameplay.GPsound.GetComponent<AudioSource>().Play();
		// 30 seconds left against thresholds of 40, 20 and 1 gives two stars, and a coinscore of
		// 1500 becomes the reward text.
		gameplay.currentTime = 30;
		playercontroller.coinscore = 1500;
		gameplay.GameCompleteForAdsCalling();
		Assert.True(levelEnd.enabled);
		// Timeline: LevelEnd shows at once and the ad between 1.9 and 2.1 seconds. The please-wait
		// image and spinner show by 3.1 seconds. By 4.1 seconds the complete dialog and its sound
		// are on and the game sound has stopped.
		Engine.Run(1.9f);
		Assert.Equal(0, GoogleMobileAdsDemoScript.Shown);
		Engine.Run(0.2f);
		Assert.Equal(1, GoogleMobileAdsDemoScript.Shown);
		Assert.False(levelEnd.enabled || wait.GetComponent<Image>().enabled);
		Engine.Run(1);
		Assert.True(wait.GetComponent<Image>().enabled && wait.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(gameplay.GameCompleteDialog.activeSelf);
		Engine.Run(1);
		Assert.True(gameplay.GameCompleteDialog.activeSelf && GameObject.Find("LevelCompleteSound").GetComponent<AudioSource>().isPlaying);
		Assert.False(wait.GetComponent<Image>().enabled || gameplay.GPsound.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("1500", gameplay.RewardText.text);
		// Completing level 0 moves CurrentLevel to 1 and unlocks a second day.
		Assert.Equal((1, 2), (PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetInt("totalLevels")));
		Assert.Equal(2, gameplay.GameCompleteDialog.GetComponent<GameCompleteScript>().stars.Count(s => s.activeSelf));
	}

	[Fact]
	public void StarsFollowTheTimeLeftAndNeverDrop()
	{
		// Thresholds 40, 20 and 1: the stars stored before, the time left, the stars stored after.
		foreach (var (before, left, after) in new[] { (0, 50f, 3), (0, 30f, 2), (0, 10f, 1), (0, 0.5f, 0), (3, 30f, 3), (2, 10f, 2), (1, 30f, 2) })
		{
			// (1, 30, 2) shows stars rising above the stored value, while (3, 30, 3) and (2, 10,
			// 2) show that a worse run never lowers them.
			PlayerPrefs.SetInt("level4stars", before);
			StarClass.SetStars(4, left, 40, 20, 1);
			Assert.Equal(after, PlayerPrefs.GetInt("level4stars"));
		}
	}

	[Fact]
	public void OnlyFinishingTheHighestDayUnlocksAnother()
	{
		// With three days unlocked, finishing day 1 changes only CurrentLevel. Finishing day 3,
		// the highest, raises totalLevels to 4.
		PlayerPrefs.SetInt("totalLevels", 3);
		StartDay(0).ShowGameComplete();
		Assert.Equal((1, 3), (PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetInt("totalLevels")));
		StartDay(2).ShowGameComplete();
		Assert.Equal((3, 4), (PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetInt("totalLevels")));
	}

	[Fact]
	public void NextGoesOnUntilTheLastDayAndHomeGoesToTheMenu()
	{
		var gameplay = StartDay(8);
		gameplay.ShowGameComplete();
		// From level 8, Next loads day 10 after two frames. From level 9, Next goes to the main
		// menu.
		gameplay.GameCompleteDialog.GetComponent<GameCompleteScript>().NextButtonClicked();
		Engine.Frame();
		Engine.Frame();
		gameplay = Find<GameplayScript>();
		Assert.Equal("Day 10", gameplay.leveltext.text);
		gameplay.ShowGameComplete();
		gameplay.GameCompleteDialog.GetComponent<GameCompleteScript>().NextButtonClicked();
		Engine.Frame();
		Assert.Equal("MainMenu 1", Application.loadedLevelName);
		gameplay = StartDay(3);
		// Home puts timeScale back to 1 even when it was 0, and sets the "main" pref to 1.
		Time.timeScale = 0;
		gameplay.GameCompleteDialog.GetComponent<GameCompleteScript>().HomeButtonClicked();
		Engine.Frame();
		Assert.Equal((1, 1f, "MainMenu 1"), (PlayerPrefs.GetInt("main"), Time.timeScale, Application.loadedLevelName));
	}

	[Fact]
	public void TheDayEndsTheSameWithTheSoundOff()
	{
		// With isSoundOn true the gameplay sound object stays inactive, and both end screens still
		// open.
		MainMenuScriptNew.isSoundOn = true;
		var gameplay = StartDay(0);
		Assert.False(gameplay.GPsound.activeSelf);
		gameplay.ShowGameOver();
		Assert.True(gameplay.GameFailDialog.activeSelf);
		gameplay.ShowGameComplete();
		Assert.True(gameplay.GameCompleteDialog.activeSelf);
	}

	[Fact]
	public void FailSequenceShowsTheFailScreenThenRestartsOrGoesHome()
	{
		var gameplay = StartDay(0);
		var failed = GameObject.Find("LevelFailed").GetComponent<Text>();
		// Fail timeline: LevelFailed shows at once. The ad has shown and the label is hidden by
		// 2.1 seconds. The fail dialog and its sound appear between 3.9 and 4.1 seconds.
		gameplay.GameFailForAdsCalling();
		Assert.True(failed.enabled);
		Engine.Run(2.1f);
		Assert.Equal(1, GoogleMobileAdsDemoScript.Shown);
		Assert.False(failed.enabled);
		Engine.Run(1.8f);
		Assert.False(gameplay.GameFailDialog.activeSelf);
		Engine.Run(0.2f);
		Assert.True(gameplay.GameFailDialog.activeSelf && GameObject.Find("LevelFailsound").GetComponent<AudioSource>().isPlaying);
		// Restart reloads VirtualGym, so two frames later a different GameplayScript is found.
		gameplay.GameFailDialog.GetComponent<GameFailScript>().RestartButtonClicked();
		Engine.Frame();
		Engine.Frame();
		Assert.Equal("VirtualGym", Application.loadedLevelName);
		Assert.NotSame(gameplay, Find<GameplayScript>());
		Find<GameplayScript>().GameFailDialog.GetComponent<GameFailScript>().HomeButtonClicked();
		Engine.Frame();
		Assert.Equal((1, "MainMenu 1"), (PlayerPrefs.GetInt("main"), Application.loadedLevelName));
	}

	[Fact]
	public void PauseFreezesTheClockAndTheAdsAlternate()
	{
		var gameplay = StartDay(1);
		var pause = Find<PauseMenuScript>();
		Find<ObjectiveDialogScript>().OkButtonClicked();
		// IsTimeStarted is set directly so that the clock would run; the pause has to stop it.
		PlayerAnimationsHandler.IsTimeStarted = true;
		gameplay.pausebuttonclicked();
		pause.PauseButtonClicked();
		Assert.True(pause.PauseDialog.activeSelf && PauseMenuScript.isGamePaused);
		// A paused second leaves currentTime at 60 and shows the first ad.
		Engine.Run(1);
		Assert.Equal(60, gameplay.currentTime);
		Assert.Equal(1, GoogleMobileAdsDemoScript.Shown);
		pause.ResumeButtonClicked();
		Assert.False(pause.PauseDialog.activeSelf);
		Engine.Run(0.5f);
		Assert.True(gameplay.currentTime < 60);
		// The second pause's ad, from Chartboost, shows after about a second. Once Unity Ads is
		// initialized the third goes there, and AdCallNo has reached 3.
		gameplay.pausebuttonclicked();
		Engine.Run(1.1f);
		Assert.Equal(1, Chartboost.Shown);
		pause.ResumeButtonClicked();
		Advertisement.Initialize("gym", false);
		gameplay.pausebuttonclicked();
		Assert.Equal((1, 1, 3), (Advertisement.Shown, GoogleMobileAdsDemoScript.Shown, PlayerPrefs.GetInt("AdCallNo")));
	}

	[Fact]
	public void PauseMenuRestartsGoesHomeAndKeepsTheControls()
	{
		StartDay(0);
		var pause = Find<PauseMenuScript>();
		Assert.True(pause.buttonsTick.activeSelf);
		Assert.False(pause.steeringTick.activeSelf || pause.TiltTick.activeSelf);
		// Tilt hides the buttons and steering. Buttons stores Controls 2 and shows both side
		// buttons. Steering shows the wheel and hides the buttons.
		pause.TiltOptionClicked();
		Assert.True(pause.TiltTick.activeSelf);
		Assert.False(pause.buttonsTick.activeSelf || pause.Steering.activeSelf || pause.LeftButton.activeSelf);
		pause.ButtonsOptionClicked();
		Assert.True(pause.buttonsTick.activeSelf && pause.LeftButton.activeSelf && pause.RightButton.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("Controls"));
		pause.SteeringOptionClicked();
		Assert.True(pause.steeringTick.activeSelf && pause.Steering.activeSelf);
		Assert.False(pause.buttonsTick.activeSelf || pause.LeftButton.activeSelf || pause.RightButton.activeSelf);
		// Restarting from pause clears isGamePaused and restores timeScale, and the rebuilt scene
		// still ticks the steering choice.
		pause.PauseButtonClicked();
		pause.RestartButtonClicked();
		Engine.Frame();
		Engine.Frame();
		Assert.Equal((false, 1f), (PauseMenuScript.isGamePaused, Time.timeScale));
		pause = Find<PauseMenuScript>();
		Assert.True(pause.steeringTick.activeSelf);
		Assert.False(pause.buttonsTick.activeSelf);
		pause.HomeButtonClicked();
		Engine.Frame();
		Assert.Equal((1, "MainMenu 1"), (PlayerPrefs.GetInt("main"), Application.loadedLevelName));
	}
}
