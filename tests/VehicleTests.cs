/*
 * Tests the scripts the gym shares with the vehicle and ball games, each on a few objects the test
 * builds itself with Gym's helpers and the inherited Zone and Objects. Shop and Ball set up the
 * bus shop and the ball player with the objects, sounds and arrays their scripts read, then run
 * one frame before returning. Each test then drives touches, collisions, button handlers and timed
 * runs, and reads PlayerPrefs, static fields and ad counters. The fail, time-trial, stunt and
 * parking tests start a gym day first so that the gameplay's end screens exist.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The sibling vehicle games' scripts; each test builds the few objects that its script looks up.</summary>
public class VehicleTests : EngineTest
{
	static BusSelectionScriptNew Shop()
	{
		// The same button sound, ads object and disabled Loading image that the gym scenes have.
		Gym.Add<AudioSource>("buttonclick");
		Gym.Add<GoogleMobileAdsDemoScript>("Ads");
		Gym.Add<Image>("Loading").enabled = false;
		var shop = Gym.Add<BusSelectionScriptNew>("Shop");
		// Objects(shop) fills the shop's object fields, and the two dialogs among them are hidden
		// afterwards.
		Objects(shop);
		shop.BuyDialog.SetActive(false);
		shop.NotEnoughCashDialog.SetActive(false);
		shop.cashText = Gym.Label("Cash");
		shop.BusPriceText = Gym.Label("Price");
		// The prices are for buses 2 to 5, since bus 1 can be selected without buying. camvalx
		// holds one camera x for each of the five buses.
		shop.busPrices = new[] { 500, 2000, 3000, 4000 };
		shop.camvalx = new float[] { 0, 10, 20, 30, 40 };
		shop.camvalz = new float[5];
		Engine.Frame();
		return shop;
	}

	[Fact]
	public void ShopStepsThroughTheBusesAndSellsTheLockedOnes()
	{
		PlayerPrefs.SetInt("UserCash", 1000);
		var shop = Shop();
		// The first cash text has a leading space; after a purchase it reads "500" without one.
		Assert.Equal(" 1000", shop.cashText.text);
		Assert.False(shop.leftButton.activeSelf);
		shop.RightButtonClicked();
		Assert.True(shop.Locked.activeSelf && shop.BuyButton.activeSelf);
		Assert.Equal("500 $", shop.BusPriceText.text);
		Engine.Frame();
		// One frame after stepping right, the camera has moved from 0 to 0.5 on its way to x 10.
		Assert.Equal(0.5f, shop.mycamera.transform.localPosition.x, 3);
		Assert.True(shop.leftButton.activeSelf && shop.rightButton.activeSelf);
		shop.BuyButtonClicked();
		Assert.True(shop.BuyDialog.activeSelf);
		Assert.False(shop.BuyButton.activeSelf || shop.Locked.activeSelf || shop.leftButton.activeSelf);
		shop.NoButtonClickedBuyDialog();
		Assert.True(shop.BuyButton.activeSelf);
		Assert.False(shop.BuyDialog.activeSelf);
		shop.BuyButtonClicked();
		// Buying bus 2 for 500 out of 1000 sets Bus2Status to 1 and leaves 500.
		shop.YesButtonClickedBuyDialog();
		Assert.Equal((1, 500, "500"), (PlayerPrefs.GetInt("Bus2Status"), PlayerPrefs.GetInt("UserCash"), shop.cashText.text));
		shop.RightButtonClicked();
		// Bus 3 costs 2000, more than the 500 left.
		shop.BuyButtonClicked();
		Assert.True(shop.NotEnoughCashDialog.activeSelf);
		shop.OkButtonNotEnoughCash();
		Assert.True(shop.Locked.activeSelf);
		Assert.False(shop.NotEnoughCashDialog.activeSelf);
		shop.RightButtonClicked();
		shop.RightButtonClicked();
		Engine.Frame();
		// At bus 5 the right button hides. One more right press clears the price, and left brings
		// back bus 5's "4000 $".
		Assert.False(shop.rightButton.activeSelf);
		shop.RightButtonClicked();
		Assert.Equal("", shop.BusPriceText.text);
		shop.LeftButtonClicked();
		Assert.Equal("4000 $", shop.BusPriceText.text);
	}

	[Fact]
	public void SelectLoadsTheLevelWithAnOwnedBusAndOpensTheBuyFlowForALockedOne()
	{
		PlayerPrefs.SetInt("CurrentLevel", 3);
		var shop = Shop();
		shop.RightButtonClicked();
		// With no cash, selecting the locked bus 2 opens the not-enough-cash dialog instead of
		// loading.
		shop.SelectButtonClicked();
		Assert.True(shop.NotEnoughCashDialog.activeSelf);
		shop.LeftButtonClicked();
		shop.SelectButtonClicked();
		// Owned bus 1 is saved and Loading shows. The ad comes between 1.15 and 1.25 seconds, and
		// "Level3", from CurrentLevel 3, loads between 1.95 and 2.05.
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedBus"));
		Assert.True(GameObject.Find("Loading").GetComponent<Image>().enabled);
		Engine.Run(1.15f);
		Assert.Equal(0, GoogleMobileAdsDemoScript.Shown);
		Engine.Run(0.1f);
		Assert.Equal(1, GoogleMobileAdsDemoScript.Shown);
		Engine.Run(0.7f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void VideoAddsCashOnlyWhenReadyAndUnlockingEverythingOwnsAllFiveBuses()
	{
		var shop = Shop();
		// Before Advertisement.Initialize the video adds nothing; after it, one ad shows and 500
		// cash is added.
		shop.VideoButtonClicked();
		Assert.Equal(0, PlayerPrefs.GetInt("UserCash"));
		Advertisement.Initialize("shop", false);
		shop.VideoButtonClicked();
		Assert.Equal((500, "500", 1), (PlayerPrefs.GetInt("UserCash"), shop.cashText.text, Advertisement.Shown));
		// Unlocking everything hides the unlock button and sets Bus2Status to Bus5Status to 1, so
		// no bus shows Locked or a price.
		shop.UnLockEveryThing();
		Assert.False(shop.unlockAll.activeSelf);
		for (int bus = 2; bus <= 5; bus++)
		{
			shop.RightButtonClicked();
			Assert.Equal(1, PlayerPrefs.GetInt("Bus" + bus + "Status"));
			Assert.False(shop.Locked.activeSelf);
			Assert.Equal("", shop.BusPriceText.text);
		}
		// Back loads the scene named LevelSelection.
		shop.BackButtonClicked();
		Engine.Frame();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void SavedBusIsTheActiveCarAndTheZonePicksACarByItsTag()
	{
		// SelectedBus 2 makes Cars[1] the active car and leaves Cars[0] hidden.
		PlayerPrefs.SetInt("SelectedBus", 2);
		var manager = Gym.Add<VehicleManagerScript>("Vehicles");
		manager.Cars = new[] { Gym.Make("Car1", active: false), Gym.Make("Car2", active: false) };
		var zone = Zone("Zone", "Untagged").AddComponent<CarSelect>();
		zone.play = Gym.Make("Play", active: false);
		Engine.Frame();
		Assert.Same(manager.Cars[1], VehicleManagerScript.SelectedCar);
		Assert.True(manager.Cars[1].activeSelf);
		Assert.False(manager.Cars[0].activeSelf);
		// Tags "1" to "6" store Car as the tag minus one and show Play. The untagged car leaves
		// Play hidden and Car at 5, the value the "6" car stored. Leaving the zone always hides
		// Play.
		foreach (var tag in new[] { "1", "2", "3", "4", "5", "6", "Untagged" })
		{
			var car = Zone("Car", tag);
			Engine.Touch(car, zone.gameObject);
			Assert.Equal(tag != "Untagged", zone.play.activeSelf);
			Assert.Equal(tag == "Untagged" ? 5 : int.Parse(tag) - 1, PlayerPrefs.GetInt("Car"));
			Engine.Leave(car, zone.gameObject);
			Assert.False(zone.play.activeSelf);
		}
	}

	static playercontroller Ball()
	{
		// One AudioSource for each named sound; later tests check some of them, such as
		// BoxHitSound and checkpointsound, for playing.
		foreach (var sound in new[] { "PortalSound", "coinspick", "buttonclick", "LazerSound", "BallChangeSound", "BoxHitSound", "checkpointsound" })
			Gym.Add<AudioSource>(sound);
		var ball = Zone("Ball", "Player");
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<MeshRenderer>();
		Gym.Make("pivot", ball);
		var player = ball.AddComponent<playercontroller>();
		player.speed = 60;
		player.coinstext = Gym.Label("Coins");
		player.CoinsPopUpText = Gym.Add<Animator>("CoinsPopUp").gameObject;
		player.CheckPointPopUpText = Gym.Add<Animator>("CheckPointPopUp").gameObject;
		player.BallCameraAnim = Gym.Make("BallCamera", active: false);
		player.changeBallParticle = Gym.Make("Sparks");
		// Two spawn points; the portal test moves spawnpos[1] and expects the ball to land there.
		player.spawnpos = new[] { Gym.Make("Spawn1"), Gym.Make("Spawn2") };
		player.levelscrate = new[] { Gym.Add<Rigidbody>("Crate").gameObject };
		// The crate starts kinematic, and changing the ball releases it.
		player.levelscrate[0].GetComponent<Rigidbody>().isKinematic = true;
		player.materials = new[] { Gym.Add<MeshRenderer>("Plain").material, Gym.Add<MeshRenderer>("Gold").material };
		Engine.Frame();
		return player;
	}

	[Fact]
	public void AxesPushTheBallAndItsButtonsFollowThePivotsQuarterTurns()
	{
		var ball = Ball();
		var body = ball.GetComponent<Rigidbody>();
		Engine.SetAxis("Vertical", 1);
		Engine.Frame();
		// The Vertical axis alone gives a velocity of x 0 and z 1 after a frame, with z rounded to
		// three places.
		Assert.Equal((0f, 1f), (body.velocity.x, (float)System.Math.Round(body.velocity.z, 3)));
		// At the pivot's yaw 0, 90, 180 and 270: UP(1) and Right(1) give (moveHorizontal, moveVertical).
		foreach (var move in new[] { (1, 1), (1, -1), (-1, -1), (-1, 1) })
		{
			ball.UP(1);
			ball.Right(1);
			Engine.Frame();
			Assert.Equal(move, ((int)playercontroller.moveHorizontal, (int)playercontroller.moveVertical));
			// After the four cameraleft calls, one cameraright leaves the pivot at yaw 270.
			ball.cameraleft();
		}
		ball.cameraright();
		Assert.Equal(270, ball.transform.Find("pivot").localEulerAngles.y);
	}

	[Fact]
	public void PortalCoinAndButtonActOnTheBall()
	{
		var ball = Ball();
		var body = ball.GetComponent<Rigidbody>();
		// With countteleport at 1, a portal tagged spawn1 sends the ball to spawnpos[1] and holds
		// it kinematic for about half a second.
		GameplayScript.countteleport = 1;
		ball.spawnpos[1].transform.position = new Vector3(5, 1, 2);
		Engine.Touch(ball.gameObject, Zone("Portal", "spawn1"));
		Assert.Equal(new Vector3(5, 1, 2), ball.transform.position);
		Assert.True(body.isKinematic);
		Engine.Run(0.55f);
		Assert.False(body.isKinematic);

		var coin = Zone("Coin", "Coins");
		var sparkle = Gym.Make("Sparkle", coin, false);
		Gym.Add<MeshRenderer>("CoinMesh", coin);
		Engine.Touch(ball.gameObject, coin);
		// The second touch adds nothing, so the text stays "500". The sparkle shows, and the
		// coin's mesh, child 1 after Sparkle, is hidden. The pop-up flag clears within 2.1
		// seconds.
		Engine.Touch(ball.gameObject, coin);
		Assert.Equal("500", ball.coinstext.text);
		Assert.True(sparkle.activeSelf && ball.CoinsPopUpText.GetComponent<Animator>().GetBool("isCoin"));
		Assert.False(coin.transform.GetChild(1).GetComponent<MeshRenderer>().enabled);
		Engine.Run(2.1f);
		Assert.False(ball.CoinsPopUpText.GetComponent<Animator>().GetBool("isCoin"));

		var button = Zone("Button", "button");
		var camera = Gym.Add<Camera>("LaserCamera", button);
		camera.enabled = false;
		var lasers = Gym.Add<Animator>("Lasers", button);
		var glow = Gym.Add<MeshRenderer>("Glow", button).gameObject.AddComponent<EmissionScript>();
		glow.enabled = false;
		// The button locks the ball and turns on the laser camera, the glow and the laser flag.
		// After 2.1 seconds it hides the lasers and camera and frees the ball. A second touch
		// leaves the ball free.
		Engine.Touch(ball.gameObject, button);
		Assert.True(body.isKinematic && camera.enabled && glow.enabled && lasers.GetBool("islazer"));
		Engine.Run(2.1f);
		Assert.False(body.isKinematic || lasers.gameObject.activeSelf || camera.gameObject.activeSelf);
		Engine.Touch(ball.gameObject, button);
		Engine.Run(2.1f);
		Assert.False(body.isKinematic || camera.gameObject.activeSelf);
	}

	[Fact]
	public void ChangeBallHurdlesJetPathsCratesAndCoinScript()
	{
		var ball = Ball();
		var body = ball.GetComponent<Rigidbody>();
		// Changing the ball starts the camera animation at once. Sparks and sound come by 1.55 s,
		// the gold material and the freed ball and crate by 1.65 s, and the camera animation is
		// off by 3.15 s.
		Engine.Touch(ball.gameObject, Zone("ChangeBall", "changeball"));
		Assert.True(body.isKinematic && ball.BallCameraAnim.activeSelf);
		Engine.Run(1.55f);
		Assert.True(GameObject.Find("Sparks(Clone)") && GameObject.Find("BallChangeSound").GetComponent<AudioSource>().isPlaying);
		Engine.Run(0.1f);
		Assert.Same(ball.materials[1], ball.GetComponent<MeshRenderer>().material);
		Assert.False(body.isKinematic || ball.levelscrate[0].GetComponent<Rigidbody>().isKinematic);
		Engine.Run(1.5f);
		Assert.False(ball.BallCameraAnim.activeSelf);

		var hurdle = Zone("Hurdle", "hurdles");
		var drop = Gym.Add<Rigidbody>("Bar", hurdle);
		drop.useGravity = false;
		// The hurdle drops its bar by turning on gravity, and both jet path tags enable their
		// animator.
		Engine.Touch(ball.gameObject, hurdle);
		Assert.True(drop.useGravity);
		foreach (var tag in new[] { "jetpathanim", "jetpathdangeranim" })
		{
			var path = Zone("Path", tag);
			var jet = Gym.Add<Animator>("Jet", path);
			jet.enabled = false;
			Engine.Touch(ball.gameObject, path);
			Assert.True(jet.enabled);
		}
		Engine.Collide(ball.gameObject, Zone("Crate", "crate"));
		Assert.True(GameObject.Find("BoxHitSound").GetComponent<AudioSource>().isPlaying);

		// CoinScript adds 500 to its own text and hides the coin.
		var coin = Zone("Coin", "Untagged").AddComponent<CoinScript>();
		coin.coinstext = Gym.Label("CoinText");
		Engine.Touch(ball.gameObject, coin.gameObject);
		Assert.Equal("500", coin.coinstext.text);
		Assert.False(coin.gameObject.activeSelf);
	}

	[Fact]
	public void CheckpointStoresTheRespawnPointWithPopupAndSoundButForStart()
	{
		var ball = Ball();
		foreach (var name in new[] { "Start", "Checkpoint" })
		{
			var point = Zone(name, "Untagged");
			// The x position is the name's length, 5 or 10, so the two stored points can be told
			// apart; both face 90 degrees.
			point.transform.position = new Vector3(name.Length, 0, 0);
			point.transform.localEulerAngles = new Vector3(0, 90, 0);
			var script = point.AddComponent<ChkPointScript>();
			script.chkp = Gym.Make("Marker");
			Engine.Frame();
			Engine.Touch(ball.gameObject, point);
			Assert.Equal((new Vector3(name.Length, 0, 0), 90f), (RsetScript.chkPointP, RsetScript.chkPointR.eulerAngles.y));
			Assert.False(script.chkp.activeSelf);
			// Only a Checkpoint plays the sound and pop-up; Start stores its point silently.
			Assert.Equal(name != "Start", GameObject.Find("checkpointsound").GetComponent<AudioSource>().isPlaying);
			Assert.Equal(name != "Start", ball.CheckPointPopUpText.GetComponent<Animator>().GetBool("isCoin"));
		}
	}

	[Fact]
	public void FailZoneOffersTheVideoWhenOneIsReadyElseFails()
	{
		StartDay(0);
		var failed = GameObject.Find("LevelFailed").GetComponent<Text>();
		var player = Zone("Bike", "Player");
		var body = player.AddComponent<Rigidbody>();
		var reset = player.AddComponent<RsetScript>();
		reset.ResetDialog = Gym.Make("ResetDialog", active: false);
		var dialog = reset.ResetDialog.AddComponent<ResetDialogScript>();
		dialog.resetdialog = reset.ResetDialog;
		dialog.player = player;
		dialog.resetScript = reset;
		var zone = Zone("FailZone", "Untagged");
		zone.AddComponent<GameOver>();
		zone.GetComponent<BoxCollider>().enabled = false;
		Engine.Frame();
		// Without a ready ad, the fail zone fails the level at once.
		Engine.Touch(player, zone);
		Assert.True(failed.enabled);
		failed.enabled = false;
		Advertisement.Initialize("stunts", false);
		RsetScript.chkPointP = new Vector3(3, 0, 0);
		// With ads ready, the reset dialog opens and holds the player. Watching the video respawns
		// the player at chkPointP (3, 0, 0) and frees them within 0.15 seconds. Declining after
		// the next fall fails the level.
		Engine.Touch(player, zone);
		Assert.True(reset.ResetDialog.activeSelf && body.isKinematic);
		Assert.Equal(0, Advertisement.Shown);
		dialog.watchvideobtn();
		Assert.Equal((1, new Vector3(3, 0, 0)), (Advertisement.Shown, player.transform.position));
		Assert.False(reset.ResetDialog.activeSelf);
		Engine.Run(0.15f);
		Assert.False(body.isKinematic);
		Engine.Touch(player, zone);
		Assert.Equal(2, Advertisement.Shown);
		dialog.NoBtnClicked();
		Assert.False(body.isKinematic || reset.ResetDialog.activeSelf || ResetDialogScript.watchvideo);
		Assert.True(failed.enabled);
	}

	[Fact]
	public void TimeTrialCountsDownAndEachCheckpointAddsTimeAndShowsTheNext()
	{
		var gameplay = StartDay(0);
		var clock = Gym.Add<TextMesh>("Clock").gameObject.AddComponent<TimeTrialScript>();
		clock.leveltime = 70;
		var car = Zone("Car", "sitcar");
		var timeLord = Gym.Add<TimeLord>("TimeLord");
		timeLord.target = car.transform;
		var checkpoints = Gym.Make("checkpoints");
		var points = Enumerable.Range(1, 3).Select(i => Gym.Make("Checkpoint" + i, checkpoints, i == 1)).ToArray();
		foreach (var point in points)
			Zone("Gate", "Untagged", point).AddComponent<CheckPointScript>();
		Engine.Frame();
		// A leveltime of 70 shows "1 : 09" after one frame, and only the first checkpoint is
		// shown.
		Assert.Equal("1 : 09", clock.GetComponent<TextMesh>().text);
		Assert.False(points[1].activeSelf || points[2].activeSelf);
		Assert.NotEmpty(timeLord.targetMovements);
		for (int i = 0; i < 3; i++)
		{
			// Each gate clears TimeLord's recorded movements, detaches and hides its checkpoint,
			// and shows the next one. The three gates together bring the time to between 114 and
			// 115.
			Engine.Touch(car, points[i].transform.GetChild(0).gameObject);
			Assert.Empty(timeLord.targetMovements);
			Assert.False(points[i].activeSelf || points[i].transform.parent);
			Assert.Equal(i < 2, i < 2 && points[i + 1].activeSelf);
			Engine.Frame();
		}
		Assert.InRange(TimeTrialScript.currenttime, 114, 115);
		// Letting the trial run out opens the fail screen, and the ad follows a second later.
		TimeTrialScript.currenttime = 0.5f;
		Engine.Run(1);
		Assert.True(gameplay.GameFailDialog.activeSelf);
		Engine.Run(1);
		Assert.Equal(1, GoogleMobileAdsDemoScript.Shown);
	}

	[Fact]
	public void StuntFailZoneFailsAndTheFinalPositionCompletesSixSecondsLater()
	{
		var gameplay = StartDay(0);
		var player = Zone("Bike", "Player");
		var rider = Zone("Rider", "Player");
		var fail = Zone("Fail", "Untagged");
		fail.AddComponent<StuntFailScript>();
		var final = Zone("Final", "Untagged");
		final.AddComponent<StuntFinalPosition>();
		var levelEnd = GameObject.Find("LevelEnd").GetComponent<Text>();
		Engine.Frame();
		// The game buttons are shown before each touch so that their hiding can be seen.
		gameplay.ShowGameButtons();
		Engine.Touch(player, fail);
		Assert.True(GameObject.Find("LevelFailed").GetComponent<Text>().enabled);
		Assert.False(gameplay.GameButtons[0].activeSelf);
		gameplay.ShowGameButtons();
		// The final position needs the bike and, a second later, the rider. LevelEnd shows and
		// isOver is set 5 seconds after the rider arrives, and 6 more seconds complete the level.
		Engine.Touch(player, final);
		Assert.False(gameplay.GameButtons[0].activeSelf);
		Engine.Run(1);
		Engine.Touch(rider, final);
		Engine.Run(4.9f);
		Assert.False(levelEnd.enabled);
		Engine.Run(0.2f);
		Assert.True(levelEnd.enabled && StuntFinalPosition.isOver);
		Engine.Run(6);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
	}

	[Fact]
	public void ParkingFillsWhileTheCarStaysThenTurnsTheCarAndCompletesOnce()
	{
		var gameplay = StartDay(0);
		PlayerPrefs.SetInt("SelectedBus", 2);
		var spot = Zone("Spot", "Untagged");
		var parking = spot.AddComponent<Hotelfinallparking>();
		Objects(parking);
		parking.car2.AddComponent<Rigidbody>();
		parking.parkingimage = Gym.Add<Image>("Fill");
		parking.parkingimage.fillAmount = 0;
		var path = Gym.Make("parking path", spot);
		var car = Zone("Car", "sitcar");
		Engine.Frame();
		Engine.Touch(car, spot);
		Assert.True(parking.parkingimage.enabled);
		// The fill grows by about one per second while the car stays, so it is about half after
		// 0.5 seconds. It resets to 0 and hides when the car leaves.
		Engine.Run(0.5f);
		Assert.InRange(parking.parkingimage.fillAmount, 0.45f, 0.55f);
		Engine.Leave(car, spot);
		Assert.Equal(0, parking.parkingimage.fillAmount);
		Assert.False(parking.parkingimage.enabled);
		Engine.Touch(car, spot);
		// Staying a full second parks the car: car2 turns kinematic, and the fill, the parking
		// path and the game buttons hide. The complete dialog opens between 6.9 and 7.1 seconds
		// after the touch.
		Engine.Run(1.1f);
		Assert.True(parking.car2.GetComponent<Rigidbody>().isKinematic);
		Assert.False(parking.parkingimage.enabled || path.activeSelf || gameplay.GameButtons[0].activeSelf);
		Engine.Run(5.8f);
		Assert.False(gameplay.GameCompleteDialog.activeSelf);
		Engine.Run(0.2f);
		Assert.True(gameplay.GameCompleteDialog.activeSelf);
		// car2com keeps turning after the dialog opens, while the level counts only once:
		// CurrentLevel is 1.
		float turned = parking.car2com.transform.eulerAngles.y;
		Engine.Run(3);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.NotEqual(turned, parking.car2com.transform.eulerAngles.y);
	}
}
