/*
 * Drives the example scene through Program.Command and checks the scripts' effects by reading
 * fields, transforms, GUI lines and console output. All tests share the engine's static scene,
 * which the constructor rebuilds. xUnit makes a new instance for each test, so each test starts
 * from the same freshly built scene. Helpers look objects up by name, compare vectors within a
 * tolerance and capture what commands print.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test builds the example's scene afresh and drives it with the example's commands.
public class GameTests
{
	public GameTests()
	{
		Program.BuildScene();
	}

	/// <summary>
	/// Finds the component by its type name. A missing object makes Find return null and this line
	/// throw; a missing component gives null.
	/// </summary>
	static T Script<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T).Name);

	static Transform Find(string name) => GameObject.Find(name).transform;

	static void Run(params string[] commands) => Array.ForEach(commands, Program.Command);

	/// <summary>
	/// Console output is captured only while the commands run. A line counts when it equals the
	/// message after trimming, which also drops a trailing carriage return.
	/// </summary>
	static int Logged(string message, params string[] commands)
	{
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		Run(commands);
		Console.SetOut(console);
		return output.ToString().Split('\n').Count(l => l.Trim() == message);
	}

	static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		Vector3 d = expected - actual;
		Assert.True(MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z) <= tolerance, $"expected {expected}, was {actual}");
	}

	[Fact]
	public void SurvivalMetersChangeBySecondAndStayInRange()
	{
		var meters = Script<SurvivalMeters>("Player");
		// Fifty frames of 0.02 s make one second: from the scene's 500, 500 and 0, thirst falls by
		// 1, hunger by 0.5 and stamina rises by 1.
		Run("frames 50");
		Assert.Equal(499f, meters.thirst, 0.01f);
		Assert.Equal(499.5f, meters.hunger, 0.01f);
		Assert.Equal(1f, meters.stamina, 0.01f);
		Assert.Equal(3, GUI.drawn.Count(l => l.StartsWith("HorizontalSlider")));
		Assert.Equal(new[] { "Thirst", "Hunger", "Stamina" }, GUI.drawn.Where(l => l.StartsWith("Label")).Select(l => l.Split(") ")[1]));

		// Out-of-range values come back within one frame: 1200 becomes 1000, -5 becomes 0, and
		// 99.99 plus 0.02 is capped at 100.
		meters.thirst = 1200f;
		meters.hunger = -5f;
		meters.stamina = 99.99f;
		Run("frames 1");
		Assert.Equal((1000f, 0f, 100f), (meters.thirst, meters.hunger, meters.stamina));
	}

	[Fact]
	public void ClickMenuFreezesThePlayerUntilAChoiceRuns()
	{
		Run("click Table");
		Assert.Contains("Box (380, 300, 200, 64) Table", GUI.drawn);
		Assert.Equal(new[] { "Examine", "Sit" }, GUI.drawn.Where(l => l.StartsWith("Button")).Select(l => l.Split(") ")[1]));
		Assert.True(Script<MouseLook>("Player").locked && Script<MouseLook>("Main Camera").locked);
		Assert.False(Script<HeadBobber>("Main Camera").enabled || Script<CharacterMotor>("Player").enabled || Screen.lockCursor);
		Assert.Equal(1, Script<MenuPermission>("Player").menuOpen);
		// With the menu open, walking and both look axes change nothing. The axes are set back to
		// 0 afterwards because Input keeps them between commands.
		Run("axis Vertical 1", "axis Mouse X 1", "axis Mouse Y 1", "frames 1", "axis Vertical 0", "axis Mouse X 0", "axis Mouse Y 0");
		Near(new Vector3(0f, 0f, 0f), Find("Player").position);
		Near(new Vector3(0f, 0f, 0f), Find("Main Camera").eulerAngles);

		Run("click Apple");
		// Clicking another object while a menu is open opens no second menu.
		Assert.False(Script<InteractionChoiceMenu>("Apple").clicked);

		// Exactly one matching line over three frames shows the choice runs once.
		Assert.Equal(1, Logged("You sat on the table", "press Sit", "frames 3"));
		Assert.DoesNotContain(GUI.drawn, l => l.StartsWith("Button"));
		Assert.False(Script<MouseLook>("Player").locked || Script<MouseLook>("Main Camera").locked);
		Assert.True(Script<HeadBobber>("Main Camera").enabled && Script<CharacterMotor>("Player").enabled && Screen.lockCursor);
		Assert.Equal(0, Script<MenuPermission>("Player").menuOpen);

		Assert.Equal(1, Logged("You examined the objec.", "click Table", "press Examine", "frames 3"));

		// The default label "three" names no component on the table: choosing it still closes the menu.
		Script<InteractionChoiceMenu>("Table").numberOfChoices = 5;
		Run("click Table", "press three");
		Assert.False(Script<InteractionChoiceMenu>("Table").clicked);
		Assert.True(Script<CharacterMotor>("Player").enabled && Screen.lockCursor);
	}

	[Fact]
	public void ASecondClickClosesTheMenu()
	{
		Run("click Table", "click Table");
		Assert.False(Script<InteractionChoiceMenu>("Table").clicked);
		Assert.True(Screen.lockCursor);
		Run("frames 1");
		Assert.True(Script<MenuPermission>("Player").permission);
	}

	[Fact]
	public void EatingFillsHungerOnceAndRemovesTheApple()
	{
		var meters = Script<SurvivalMeters>("Player");
		Run("click Apple");
		float hunger = meters.hunger;
		Run("press Eat", "frames 1");
		Assert.Equal(hunger + 200f, meters.hunger, 0.1f);
		Assert.Null(GameObject.Find("Apple"));
		Assert.Null(GameObject.Find("Apple Shadow"));
	}

	[Fact]
	public void WaterQuenchesThirstTwice()
	{
		var meters = Script<SurvivalMeters>("Player");
		// Starting from a thirst of 500, the first two drinks add 200 each and the third adds
		// nothing. Each reading is taken after the click's frame.
		foreach (float gain in new[] { 200f, 200f, 0f })
		{
			Run("click Water");
			float thirst = meters.thirst;
			Run("press Drink", "frames 1");
			Assert.Equal(thirst + gain, meters.thirst, 0.1f);
		}
	}

	[Fact]
	public void RightClickPicksUpWithinReachAndDrops()
	{
		var apple = Script<Carryable>("Apple");
		var meters = Script<SurvivalMeters>("Player");
		Run("rclick Apple");
		Assert.True(apple.carried && apple.rigidbody.isKinematic && !apple.rigidbody.useGravity);
		Assert.Same(Find("Main Camera"), apple.transform.parent);
		// The apple is held one unit ahead of the camera, whose world position is (0, 2, 0).
		Near(new Vector3(0f, 2f, 1f), apple.transform.position);
		Assert.Equal(-1, meters.staminaIncrease);

		Run("rclick Apple");
		Assert.False(apple.carried || apple.rigidbody.isKinematic || !apple.rigidbody.useGravity);
		Assert.Null(apple.transform.parent);
		Assert.Equal(1, meters.staminaIncrease);

		// At 4.1 units in front of the camera the apple is out of reach, so it is not picked up.
		apple.transform.position = new Vector3(0f, 2f, 4.1f);
		Run("rclick Apple");
		Assert.False(apple.carried);
	}

	[Fact]
	public void AxesMoveTurnAndTiltWithHeadBob()
	{
		var camera = Find("Main Camera");
		Run("axis Vertical 1");
		float low = 2f, high = 2f;
		for (int i = 0; i < 50; i++)
		{
			Run("frames 1");
			low = Math.Min(low, camera.localPosition.y);
			high = Math.Max(high, camera.localPosition.y);
		}
		// One second of full forward input moves the player 6 units along z. Meanwhile the head
		// bob keeps the camera between about 1.8 and 2.2.
		Near(new Vector3(0f, 0f, 6f), Find("Player").position);
		Assert.InRange(low, 1.8f, 1.81f);
		Assert.InRange(high, 2.19f, 2.2f);

		Run("axis Vertical 0", "axis Mouse X 1", "frames 1");
		Assert.Equal(2f, camera.localPosition.y);
		// MouseLook turns by the axis value times a sensitivity of 15 each frame, not scaled by
		// frame time, so one frame gives 15 degrees.
		Assert.Equal(15f, Find("Player").eulerAngles.y, 0.01f);

		Run("axis Mouse X 0", "axis Mouse Y 1", "frames 1");
		// Tilting up by 15 degrees reads as 345 because eulerAngles runs from 0 to 360; the 15
		// degrees of yaw come from the player.
		Near(new Vector3(345f, 15f, 0f), camera.eulerAngles);
	}

	[Fact]
	public void ClockSmokeAndShadowKeepTime()
	{
		Run("frames 3");
		Assert.Equal(600, Script<Clock>("Time Control").minutes);
		// After 49 frames (0.98 s) the smoke is still there, and after 51 frames (1.02 s) it is
		// gone. Its ember is detached and keeps its world position.
		Run("frames 46");
		Assert.NotNull(GameObject.Find("Smoke"));
		Run("frames 2");
		Assert.Null(GameObject.Find("Smoke"));
		Assert.Null(Find("Ember").parent);
		Near(new Vector3(0f, 5f, 10f), Find("Ember").position);

		Find("Apple").position = new Vector3(1f, 3f, 4f);
		Run("frames 1");
		// After one frame the shadow sits at the apple's position plus its (0, -2, 0) offset.
		Near(new Vector3(1f, 1f, 4f), Find("Apple Shadow").position);
	}

	[Fact]
	public void FollowersAndSpinnerMoveAndTheCrosshairIsCentred()
	{
		Run("frames 50");
		Vector3 fan = Find("Fan").eulerAngles;
		// After one second the fan has turned 4 degrees about x and 4 degrees about z.
		Assert.Equal((4f, 4f), (MathF.Round(fan.x, 1), MathF.Round(fan.z, 1)));
		Assert.Contains("DrawTexture (400, 300, 16, 16) blank", GUI.drawn);

		Run("frames 300");
		var follow = Find("Follow Camera");
		// After 350 frames, or seven seconds, the follow camera rests 5 up and 10 behind the
		// player at the origin and faces it. The watcher at (5, 1, 0) also faces the player.
		Near(new Vector3(0f, 5f, -10f), follow.position);
		Near(new Vector3(0f, -5f, 10f) * (1f / MathF.Sqrt(125f)), follow.rotation * Vector3.forward);
		Near(new Vector3(-5f, -1f, 0f) * (1f / MathF.Sqrt(26f)), Find("Watcher").rotation * Vector3.forward);
	}
}
