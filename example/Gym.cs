// The host's part of the gym game, in place of the Unity player and its editor: it builds the
// scenes "MainMenu 1" and "VirtualGym" in code, with the objects, names, tags and fields that the
// scripts look up, and plays days the way a player does: dotnet run --project example -- N (1 to 10).
using System;
using System.Linq;
using CnControls;
using UnityEngine;
using UnityEngine.UI;

public static class Gym
{
	/// <summary>
	/// Each day's stations after the warm-up, children 1 and 2 of its day object: the station's tag,
	/// who plays its clip, the events the clip fires ("name*times") and the seconds it runs on.
	/// </summary>
	static readonly (string tag, string who, string events, float wait)[][] Plan =
	{
		new[] { ("Treadmil", "PlayerTreadmil", "ChangeTreadmil", 5.1f), ("JumpingJack", "Player2", "Jumping*30", 0f) },
		new[] { ("PushUp", "Player2", "ChangePushUpAnim myscript*20", 0f), ("FrontRaise", "Player2", "ChangeFrontRaise*5", 0f) },
		new[] { ("SitUp", "Player2", "ChangeSitUpAnim SitUpsAnim*20", 0f), ("Squats", "Player2", "ChangeSquats*10", 0f) },
		new[] { ("HighPull", "Player2", "HighPullAnim*20", 0f) },
		new[] { ("BicepsCurl", "Player2", "BicepCurl*10", 0f) },
		new[] { ("BicycleCrunches", "Player2", "ChangeBicycleAnim BicycleAnim*30", 0f) },
		new[] { ("PunchingBag", "PlayerPunchingBag", "ChangePunchingBag", 5.1f) },
		new[] { ("Clean & Jerk", "Player2", "CleanJerkAnim", 0f), ("OverHead Squats", "Player2", "ChangeOverHeadSquats*20", 0f) },
	};

	/// <summary>
	/// Returns 0 when every requested day ends on the complete screen and its Next press is
	/// accepted, and 1 at the first day that doesn't. The menu presses don't check Press's result.
	/// </summary>
	public static int Main(string[] args)
	{
		// With no argument one day is played. Otherwise the number is clamped, so "15" plays 10
		// days and "0" plays 1. A non-numeric argument throws from int.Parse.
		int days = args.Length > 0 ? Math.Clamp(int.Parse(args[0]), 1, 10) : 1;
		Engine.Reset();
		// Registration follows the reset, so both scene builders are in place before LoadLevel
		// asks for "MainMenu 1" by name.
		Register();
		Application.LoadLevel("MainMenu 1");
		// Two frames run before the menu is looked up, the same pair the tests run after a scene
		// change.
		Engine.Frame();
		Engine.Frame();
		var menu = UnityEngine.Object.FindObjectOfType<MainMenuScriptNew>();
		// MainMenuButtons is built inactive, and Press refuses buttons that aren't active in the
		// hierarchy, so the Play press depends on this message having shown the menu.
		menu.gameObject.SendMessage("LogoDisabled");
		Press(menu.MainMenuButtons, "Play", menu.PlayButtonClicked);
		// The Next onClick only activates LevelSelection, the object that holds the Day buttons.
		Press(menu.CharacterSelection, "Next", () => menu.LevelSelection.SetActive(true));
		var levels = menu.LevelSelection.GetComponent<LevelSelectionScript>();
		// Child 0 of LevelParent is "Level1", which holds the "Day1" button, and
		// LevelButtonClicked(0) picks level index 0.
		Press(levels.LevelParent.transform.GetChild(0).gameObject, "Day1", () => levels.LevelButtonClicked(0));
		// Each PlayDay ends by pressing the complete screen's Next, which loads the following day
		// for the next pass. Ten days leave CurrentLevel at 10 and totalLevels at 11.
		for (int day = 1; day <= days; day++)
			if (!PlayDay())
				return 1;
		return 0;
	}

	public static void Register()
	{
		// The names are the ones LoadLevel is called with. Each load runs its builder again, so a
		// restart gets new objects, and a test checks for a different GameplayScript after
		// Restart.
		Engine.AddScene("MainMenu 1", BuildMainMenu);
		Engine.AddScene("VirtualGym", BuildGym);
	}

	/// <summary>A tap on a button: refused while it is hidden or its Button is disabled, as Unity's UI does.</summary>
	public static bool Press(GameObject parent, string button, Action onClick)
	{
		var target = parent.transform.Find(button).gameObject;
		// activeInHierarchy is false when any parent is inactive, so an active OK under a hidden
		// dialog is refused too. The target must carry a Button, as the Button helper gives it.
		if (!target.activeInHierarchy || !target.GetComponent<Button>().enabled)
		{
			Console.WriteLine($"{button} can't be pressed");
			return false;
		}
		onClick();
		// One frame runs after every accepted click, so what the click started gets a frame before
		// the caller goes on.
		Engine.Frame();
		return true;
	}

	/// <summary>Plays the loaded gym's day from its objective to the complete screen, then presses Next.</summary>
	static bool PlayDay()
	{
		// A frame runs first, after the scene load started by the Day1 press or by the previous
		// day's Next.
		Engine.Frame();
		var gameplay = UnityEngine.Object.FindObjectOfType<GameplayScript>();
		var objective = UnityEngine.Object.FindObjectOfType<ObjectiveDialogScript>();
		var player = UnityEngine.Object.FindObjectOfType<PlayerAnimationsHandler>();
		// All three trainers share one CountText, TaskDialog and TaskText (see BuildGym). That
		// lets Player2's animationtest report the count and task for the treadmill and punching
		// bag stations as well.
		var trainer = player.Player2.GetComponent<animationtest>();
		int level = PlayerPrefs.GetInt("CurrentLevel");
		// The day object wraps the same way as Plan, so level 9 uses Days[1] along with Plan[1].
		var day = gameplay.Days[level % Plan.Length].transform;
		Console.WriteLine($"{gameplay.leveltext.text}: {gameplay.objectivetext.text}");
		Press(objective.ObjectiveDialog, "OK", objective.OkButtonClicked);
		// Every day object's child 0 is its WarmUp zone, so prepending the warm-up makes
		// stations[i] match day.GetChild(i). Day 1 gives WarmUp, Treadmil and JumpingJack at
		// children 0, 1 and 2.
		var stations = Plan[level % Plan.Length].Prepend(("WarmUp", "Player2", "ChangeWarmUp", 0f)).ToArray();
		for (int i = 0; i < stations.Length; i++)
		{
			var (tag, who, events, wait) = stations[i];
			var performer = who == "PlayerTreadmil" ? player.PlayerTreadmil : who == "PlayerPunchingBag" ? player.PlayerPunchingBag : player.Player2;
			// Only WarmUp is built active. The tests show that finishing a station activates the
			// next zone, so the earlier stations have shown this one.
			Engine.Touch(player.gameObject, day.GetChild(i).gameObject);
			Engine.Frame();
			string reps = "";
			// For "ChangeSitUpAnim SitUpsAnim*20" the clips are ["ChangeSitUpAnim"] and
			// ["SitUpsAnim", "20"]. The first is sent once and the second twenty times, each send
			// followed by a frame and a read of the shared count.
			foreach (var clip in events.Split(' ').Select(e => e.Split('*')))
				for (int n = 0; n < (clip.Length > 1 ? int.Parse(clip[1]) : 1); n++)
				{
					performer.SendMessage(clip[0]);
					Engine.Frame();
					reps += " " + trainer.CountText.text;
				}
			// Most stations run 0 seconds here. The 5.1 seconds for the treadmill and punching bag
			// outlast their run, which the treadmill test shows ending between 4.5 and 5.5
			// seconds.
			Engine.Run(wait);
			Console.WriteLine($"  {tag}: reps{reps}, time left {gameplay.TimeText.text}");
			// The task dialog opens when a station reaches its target and another station follows.
			// After the day's last station the day completes instead and the dialog stays closed.
			if (trainer.TaskDialog.activeSelf)
			{
				Console.WriteLine($"  Task: {trainer.TaskText.text}");
				Press(trainer.TaskDialog, "OK", trainer.OKbtnClicked);
			}
		}
		// The complete dialog appears about four seconds after the completion starts (see
		// CompleteSequenceShowsTheCompleteScreenAtFourSeconds), so 4.2 seconds leaves a small
		// margin.
		Engine.Run(4.2f);
		var complete = gameplay.GameCompleteDialog;
		if (!complete.activeSelf)
		{
			Console.WriteLine("The day did not end on the complete screen.");
			return false;
		}
		// Stars are counted from the active star objects. The CurrentLevel printed here has
		// already moved on to the next day.
		int stars = complete.GetComponent<GameCompleteScript>().stars.Count(s => s.activeSelf);
		Console.WriteLine($"Complete: reward {gameplay.RewardText.text}, {stars} stars, CurrentLevel {PlayerPrefs.GetInt("CurrentLevel")}, totalLevels {PlayerPrefs.GetInt("totalLevels")}");
		// The day counts as played only if Next is accepted. Next also starts loading the next
		// day, or the menu after the last one.
		return Press(complete, "Next", complete.GetComponent<GameCompleteScript>().NextButtonClicked);
	}

	public static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		// A null parent leaves the object at the root. An inactive object is deactivated only
		// after its tag and parent are set.
		var made = new GameObject(name) { tag = tag };
		made.transform.parent = parent?.transform;
		made.SetActive(active);
		return made;
	}

	public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
		Make(name, parent, active).AddComponent<T>();

	public static Text Label(string name, GameObject parent = null, bool shown = true)
	{
		// shown sets only the Text's enabled flag and the object stays active. Hidden labels such
		// as "LevelEnd" can therefore still be found with GameObject.Find and checked through
		// enabled.
		var label = Add<Text>(name, parent);
		label.enabled = shown;
		return label;
	}

	public static GameObject Button(string name, GameObject parent = null, bool active = true) =>
		Add<Button>(name, parent, active).gameObject;

	/// <summary>Gives each animator controller field of the script its own asset.</summary>
	static void Controllers(object script)
	{
		// Type.GetFields() lists public fields only. Each controller is named after its field,
		// which lets the tests compare runtimeAnimatorController.name with names such as
		// "WarmUpAnim".
		foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(RuntimeAnimatorController)))
			field.SetValue(script, new RuntimeAnimatorController { name = field.Name });
	}

	static void BuildCommon()
	{
		// Both scenes start with these two objects.
		Add<AudioSource>("buttonclick");
		Add<GoogleMobileAdsDemoScript>("GoogleMobileAds");
	}

	static void BuildMainMenu()
	{
		BuildCommon();
		Add<Image>("Loading").enabled = false;
		var menu = Add<MainMenuScriptNew>("MainMenu");
		menu.logo = Make("logo");
		// Built hidden, so Press refuses Play until the menu is shown.
		menu.MainMenuButtons = Make("MainMenuButtons", active: false);
		Button("Play", menu.MainMenuButtons);
		menu.RateUsDialog = Make("RateUsDialog", active: false);
		menu.ExitDialog = Make("ExitDialog", active: false);
		menu.SoundDialog = Make("SoundDialog", active: false);
		menu.CharacterSelection = Make("CharacterSelection", active: false);
		Button("Next", menu.CharacterSelection);
		menu.Girl = Make("Girl");
		menu.Boy = Make("Boy", active: false);
		menu.tick = new[] { Make("OnTick"), Make("OffTick", active: false) };
		menu.mainmenuesound = Add<AudioSource>("MainMenuSound").gameObject;
		var slideshow = Add<MainMenuAnimationScript>("Slideshow");
		slideshow.img1 = Make("img1", slideshow.gameObject);
		slideshow.img2 = Make("img2", slideshow.gameObject, false);
		slideshow.img3 = Make("img3", slideshow.gameObject, false);
		slideshow.img4 = Make("img4", slideshow.gameObject, false);

		menu.LevelSelection = Make("LevelSelection", active: false);
		var levels = menu.LevelSelection.AddComponent<LevelSelectionScript>();
		levels.loadingscreenscript = menu.LevelSelection.AddComponent<LoadingScreen>();
		// Empty, so the level selection has no star objects to set.
		levels.Stars = new GameObject[0];
		levels.buttondisabled = Enumerable.Range(1, 4).Select(i => Make("ButtonDisabled" + i, menu.LevelSelection)).ToArray();
		levels.sound = Add<AudioSource>("LevelSelectionSound", menu.LevelSelection).gameObject;
		levels.Locks = Make("Locks", menu.LevelSelection);
		levels.LevelParent = Make("Levels", menu.LevelSelection);
		// Level i holds i-1 Frame children before its Day button; Level3, for example, holds
		// Frame1, Frame2 and Day3. Press finds the button by name, so its position doesn't matter
		// there.
		for (int i = 1; i <= 10; i++)
		{
			Make("Lock" + i, levels.Locks);
			var entry = Make("Level" + i, levels.LevelParent);
			for (int j = 1; j < i; j++)
				Make("Frame" + j, entry);
			Button("Day" + i, entry);
		}
		levels.logo = menu.logo;
		levels.mainbtn = menu.MainMenuButtons;
		levels.level = Make("Level", menu.LevelSelection);
	}

	static void BuildGym()
	{
		BuildCommon();
		Label("LevelFailed", shown: false);
		Label("LevelEnd", shown: false);
		// The Spinner child is what the complete-sequence test reads as
		// wait.transform.GetChild(0).
		var wait = Add<Image>("please wait");
		wait.enabled = false;
		Make("Spinner", wait.gameObject, false);
		Add<AudioSource>("LevelFailsound");
		Add<AudioSource>("LevelCompleteSound");

		var gameplay = Add<GameplayScript>("Gameplay");
		gameplay.GPsound = Add<AudioSource>("GPSound").gameObject;
		// The single Pause button is GameButtons[0], which the tests read to see whether the
		// game's buttons are shown.
		gameplay.GameButtons = new[] { Button("Pause") };
		gameplay.TimeText = Label("TimeText");
		// Stars follow the time left against 40, 20 and 1 seconds, so 30 seconds left gives two
		// stars. The tests expect LevelTime 60 on days 1 and 2 and 90 after them.
		gameplay.LevelTime = 60;
		gameplay.star1 = 40;
		gameplay.star2 = 20;
		gameplay.star3 = 1;
		// The tests expect the floor material to use this shader from level 4 on.
		gameplay.shad = Shader.Find("Standard");
		gameplay.mat = Add<MeshRenderer>("Floor").material;
		gameplay.Levelballposition = new Vector3[0];

		var objective = Add<ObjectiveDialogScript>("Objective");
		// The objective dialog is built shown and holds the day and objective texts that PlayDay
		// prints before it presses OK.
		objective.ObjectiveDialog = Make("ObjectiveDialog");
		objective.ok = Button("OK", objective.ObjectiveDialog);
		gameplay.leveltext = Label("DayText", objective.ObjectiveDialog);
		gameplay.objectivetext = Label("ObjectiveText", objective.ObjectiveDialog);

		var pause = Add<PauseMenuScript>("PauseMenu");
		// One object serves as both the gameplay's and the pause menu's pause dialog.
		gameplay.pausedialouge = pause.PauseDialog = Make("PauseDialog", active: false);
		pause.buttonsTick = Make("ButtonsTick", pause.PauseDialog);
		pause.steeringTick = Make("SteeringTick", pause.PauseDialog);
		pause.TiltTick = Make("TiltTick", pause.PauseDialog);
		pause.buttonopotionimage = Make("ButtonsOption", pause.PauseDialog);
		pause.steeringoptionimage = Make("SteeringOption", pause.PauseDialog);
		pause.Tiltoptionimage = Make("TiltOption", pause.PauseDialog);
		pause.LeftButton = Make("LeftButton");
		pause.RightButton = Make("RightButton");
		pause.Steering = Make("Steering", active: false);

		gameplay.GameCompleteDialog = Make("GameCompleteDialog", active: false);
		var complete = gameplay.GameCompleteDialog.AddComponent<GameCompleteScript>();
		// Three stars, all hidden until the complete screen shows some of them.
		complete.stars = Enumerable.Range(1, 3).Select(i => Make("Star" + i, gameplay.GameCompleteDialog, false)).ToArray();
		gameplay.RewardText = Label("Reward", gameplay.GameCompleteDialog);
		Button("Next", gameplay.GameCompleteDialog);
		Button("Home", gameplay.GameCompleteDialog);
		gameplay.GameFailDialog = Make("GameFailDialog", active: false);
		gameplay.GameFailDialog.AddComponent<GameFailScript>();
		Button("Restart", gameplay.GameFailDialog);
		Button("Home", gameplay.GameFailDialog);

		// One inactive day object per Plan entry. Its children are the WarmUp zone, built active,
		// then each station zone, built hidden. Each zone is tagged with its own name and given a
		// BoxCollider so it can be touched.
		gameplay.Days = Plan.Select((stations, d) =>
		{
			var day = Make("Day" + (d + 1), active: false);
			foreach (var tag in stations.Select(s => s.tag).Prepend("WarmUp"))
				Make(tag, day, tag == "WarmUp", tag).AddComponent<BoxCollider>();
			return day;
		}).ToArray();

		var joystick = Make("Joystick");
		// The station test expects the stick back at x 120 after each station is touched.
		joystick.AddComponent<RectTransform>().anchoredPosition = new Vector2(120, 120);
		joystick.AddComponent<SimpleJoystick>();
		var treadmill = Make("Treadmill");
		treadmill.AddComponent<MeshRenderer>();
		// Disabled until the treadmill station enables it; the treadmill test checks that the
		// belt's texture offset moves only while it is enabled.
		treadmill.AddComponent<ExampleClass>().enabled = false;

		// Tagged "Player", with a Rigidbody and collider for touching the station zones.
		var player = Make("Player", tag: "Player");
		player.AddComponent<Rigidbody>();
		player.AddComponent<BoxCollider>();
		var handler = player.AddComponent<PlayerAnimationsHandler>();
		Controllers(handler);
		handler.joystick = joystick;
		handler.treadmill = treadmill;
		handler.btns = Make("WorkoutButtons", active: false);
		handler.timeBar = Make("TimeBar", active: false);
		// The hidden score label doubles as every trainer's CountText.
		handler.ScoreText = Label("Score", shown: false);
		handler.dumbul1 = Make("Dumbbell1", active: false);
		handler.dumbul2 = Make("Dumbbell2", active: false);
		handler.Rod = Make("Rod", active: false);
		handler.DumbellRod = Make("DumbbellRod", active: false);
		handler.OverHeadRod = Make("OverHeadRod", active: false);

		var taskDialog = Make("TaskDialog", active: false);
		var taskText = Label("TaskText", taskDialog);
		Button("OK", taskDialog);
		// The three trainers are built hidden and share one task dialog, task text and count
		// label, so Player2's animationtest shows the result whichever of them performs.
		var trainers = new[] { "Player2", "PlayerTreadmil", "PlayerPunchingBag" }.Select(name =>
		{
			var trainer = Make(name, active: false);
			trainer.AddComponent<Animator>();
			var reps = trainer.AddComponent<animationtest>();
			Controllers(reps);
			reps.Player1 = player;
			// Ten day entries: the eight day objects followed by Days[0] and Days[1] again,
			// matching days 9 and 10.
			reps.Days = gameplay.Days.Concat(gameplay.Days.Take(2)).ToArray();
			reps.TaskDialog = taskDialog;
			reps.TaskText = taskText;
			reps.CountText = handler.ScoreText;
			reps.joystick = joystick;
			reps.Rod = handler.Rod;
			reps.DumbellRod = handler.DumbellRod;
			return trainer;
		}).ToArray();
		// The order of the names array decides the fields: index 0 is Player2, 1 is PlayerTreadmil
		// and 2 is PlayerPunchingBag.
		handler.Player2 = trainers[0];
		handler.PlayerTreadmil = trainers[1];
		handler.PlayerPunchingBag = trainers[2];
	}
}
