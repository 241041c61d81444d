/*
 * Drives effect scripts through the engine stub's frames and checks what they leave behind on
 * their objects: positions, angles, emission colours, enabled flags, the animator speed and time
 * scale, and screenshot files. Each test builds its objects through Gym, then advances game time
 * with Engine.Frame, one frame of 1/60 s, or Engine.Run, which runs seconds × 60 such frames. The
 * first frame after adding a script runs its Awake and Start, so a test that checks the first
 * Update's effect runs at least one frame beforehand.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The effect scripts and the screenshot key, each on the object it sits on.</summary>
public class EffectTests : EngineTest
{
	[Fact]
	public void CameraShakesWithinItsAmountThenIsBackWhereItWas()
	{
		var shake = Gym.Add<CameraShake>("Camera");
		shake.transform.localPosition = new Vector3(1, 2, 3);
		shake.shakeDuration = 0.5f;
		Engine.Frame();
		var offset = shake.transform.localPosition - new Vector3(1, 2, 3);
		// The squared offset must be above 1e-12, so the camera really moved, and no more than
		// shakeAmount squared, so it stayed inside the sphere of that radius.
		Assert.InRange(offset.x * offset.x + offset.y * offset.y + offset.z * offset.z, 1e-12f, shake.shakeAmount * shake.shakeAmount);
		// Run(0.55f) is 33 more frames, which takes the camera past the 0.5 s shakeDuration.
		Engine.Run(0.55f);
		Assert.Equal(new Vector3(1, 2, 3), shake.transform.localPosition);
	}

	[Fact]
	public void BallGlowsYellowAndTheRoadTurnsToYellowAndMagentaInTurn()
	{
		var ball = Gym.Add<MeshRenderer>("Ball");
		ball.gameObject.AddComponent<EmissionScript>();
		var road = Gym.Add<MeshRenderer>("Road");
		road.gameObject.AddComponent<EmissionScriptRoad>().BallMat = road.material;
		Engine.Frame();
		Assert.Equal(Color.yellow, ball.material.GetColor("_EmissionColor"));
		Engine.Run(1.9f);
		var yellow = road.material.GetColor("_EmissionColor");
		Assert.True(yellow.g > 1 && yellow.b == 0);
		Engine.Run(1);
		var magenta = road.material.GetColor("_EmissionColor");
		Assert.True(magenta.b > 0 && magenta.g < yellow.g);
		Engine.Run(1);
		Assert.True(road.material.GetColor("_EmissionColor").b < magenta.b);
	}

	[Fact]
	public void BlueFlareFlashesTwiceThenTheRedOneTwiceAndAgain()
	{
		var lights = Gym.Add<LensFlayerHandlerScript>("Lights");
		lights.car1BL = Gym.Add<LensFlare>("Blue");
		lights.car1RL = Gym.Add<LensFlare>("Red");
		lights.car1BL.enabled = lights.car1RL.enabled = false;
		string flashes = "", last = "";
		for (int frame = 0; frame < 70; frame++)
		{
			Engine.Frame();
			string now = (lights.car1BL.enabled ? "B" : "") + (lights.car1RL.enabled ? "R" : "");
			// Appending "" changes nothing, so the string grows only when a flare lights. "BBRRB"
			// therefore means blue lit twice, then red twice, then blue again within the 70
			// frames.
			if (now != last)
				flashes += now;
			last = now;
		}
		Assert.Equal("BBRRB", flashes);
	}

	[Fact]
	public void TurningThingsTurnByTheirRateTimesTheTimePassed()
	{
		var fan = Gym.Add<rotate>("Fan");
		fan.speed = 90;
		var button = Gym.Add<buttonRotate>("Button");
		var car = Gym.Add<wheelrotation>("Car");
		Objects(car);
		var panel = Gym.Add<RotatingPanel>("Panel");
		panel.direction = 1;
		panel.angle = 30;
		Engine.Run(0.1f);
		// Run(0.1f) is 6 frames of 1/60 s, or 0.1 s in all, so a speed of 90 gives 9 degrees. The
		// button and each wheel are expected at 100 degrees, which is 1000 degrees per second.
		Assert.Equal(9, fan.transform.eulerAngles.z, 1);
		Assert.Equal(100, button.transform.eulerAngles.z, 1);
		foreach (var wheel in new[] { car.wheelFR, car.wheelFL, car.wheelRR, car.wheelRL })
			Assert.Equal(100, wheel.transform.eulerAngles.x, 1);
		Engine.Run(0.9f);
		Assert.InRange(panel.transform.localEulerAngles.y, 19.5f, 20.5f);
		Engine.Run(1);
		Assert.Equal(-1, panel.direction);
		Assert.InRange(panel.transform.localEulerAngles.y, 0, 1.5f);
	}

	[Fact]
	public void AnimatorPlaysAtFifteenPercentAndTheGameAtHalfSpeed()
	{
		var animator = Gym.Add<Animator>("Model");
		animator.gameObject.AddComponent<testanimator>();
		Gym.Add<slowmotiontest>("SlowMotion");
		Engine.Frame();
		Engine.Frame();
		// The first frame runs Start. The second frame's deltaTime is 1/60 × 0.5 = 1/120, which
		// shows the new timeScale is in effect.
		Assert.Equal((0.15f, 0.5f, 1 / 120f), (animator.speed, Time.timeScale, Time.deltaTime));
	}

	[Fact]
	public void StarColorSetsTheImagesColor()
	{
		var star = Gym.Add<Image>("Star");
		star.gameObject.AddComponent<starcolor>().SetColor();
		Assert.Equal(new Color(255, 255, 255, 255), star.color);
	}

	[Fact]
	public void StateExitFindsTheCube()
	{
		var cube = Gym.Make("cube");
		var state = new test();
		state.OnStateExit(Gym.Add<Animator>("Model"), new AnimatorStateInfo(), 0);
		Assert.Same(cube, state.particles);
	}

	[Fact]
	public void EachFWritesTheNextNumberedScreenshotAndTheNumberCarriesOn()
	{
		Gym.Add<ScreenShotScript>("Camera");
		// A key pressed with Engine.Press counts as down during the next frame only. This frame
		// therefore starts the script before the first F is pressed.
		Engine.Frame();
		Engine.Press(KeyCode.F);
		Engine.Frame();
		Engine.Press(KeyCode.F);
		Engine.Frame();
		// The frame after the last press has no key down, so it must not write a third file.
		Engine.Frame();
		Assert.True(File.Exists("Image1.png") && File.Exists("Image2.png"));
		Assert.False(File.Exists("Image3.png"));
		// The scene change removes the script, so Image3 from a new script shows that the count
		// outlives the script. Engine.Reset deletes every file written this way, so no earlier
		// test leaves one behind.
		Application.LoadLevel("Next");
		Engine.Frame();
		Gym.Add<ScreenShotScript>("Camera");
		Engine.Frame();
		Engine.Press(KeyCode.F);
		Engine.Frame();
		Assert.True(File.Exists("Image3.png"));
	}
}
