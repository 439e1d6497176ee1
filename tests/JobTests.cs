/*
 * Drives a Player through commands and asserts on the scene name, the active flags, the
 * transforms' printed values and the captured console output. xUnit makes a new instance for each
 * test, so each test starts from a fresh Player in main. The constructor also resets the state the
 * scripts share between runs, and the Player resets the platform, the screen and the scene.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Application = UnityEngine.Application;

// Drives the example's own scenes and commands and reads what the scripts leave behind.
public class JobTests
{
	private readonly StringWriter log = new StringWriter ();
	private readonly Player player;

	public JobTests ()
	{
		// Captures every console write, including Debug.Log, the audio lines and the Player's
		// state dump, for the assertions to search.
		System.Console.SetOut (log);
		// A new run of the app: no image target has been tracked yet.
		TrackCallBack.hasTracked = false;
		// The constructor restores Android and opens main, which undoes changes such as a test
		// switching to WindowsEditor.
		player = new Player ();
	}

	static GameObject Obj (string name)
	{
		// Searches inactive objects too, unlike GameObject.Find, because the models start hidden.
		return GameObject.live.First (g => g.name == name);
	}

	static Transform T (string name)
	{
		return Obj (name).transform;
	}

	[Fact]
	public void FoundSpawnsTheEffectPlaysTheSoundAndShowsTheFigureAt08Seconds ()
	{
		player.Run ("found keji_02");
		// The effect appears as a clone under the found target.
		var effect = T ("ImageTarget_keji_02").Cast<Transform> ().Single (c => c.name == "trackEffect(Clone)").gameObject;
		Assert.True (effect.activeSelf);
		Assert.Contains ("plays trackSound", log.ToString ());

		// The found frame plus 39 frames still leaves the figure hidden. Two more frames show it,
		// so it appears between 0.78 and 0.82 s.
		player.Run ("wait 0.78");
		Assert.False (Obj ("keji_02").activeSelf);
		player.Run ("wait 0.04");
		Assert.True (Obj ("keji_02").activeSelf);
		Assert.True (effect.activeSelf);
		player.Run ("wait 0.2");
		Assert.False (effect.activeSelf);
		Assert.True (Obj ("keji_02").activeSelf);
	}

	[Theory]
	[InlineData ("keji_02", "show3DModelScene")]
	[InlineData ("keji", "showJingguanta")]
	public void LostAfterFoundHidesTheChildrenAndLoadsTheModelsScene (string model, string next)
	{
		// The reference is taken from main, so it can still be read after Open has destroyed that
		// scene.
		var figure = Obj (model);
		player.Run ("found " + model);
		player.Run ("wait 1");
		player.Run ("lost " + model);
		Assert.False (figure.activeSelf);
		// Lost opens loadingScene at the end of its frame. One more frame there opens the scene
		// named by loadName.
		Assert.Equal ("loadingScene", player.scene);
		Assert.Equal (next, Global.GetInstance ().loadName);
		player.Run ("wait 0.02");
		Assert.Equal (next, player.scene);
	}

	[Fact]
	public void LostWithoutFoundAndASecondLostOpenNoScene ()
	{
		// A lost event with no found event before it keeps main. So does a second lost after main
		// is reopened.
		player.Run ("lost keji");
		Assert.Equal ("main", player.scene);
		player.Run ("found keji");
		player.Run ("lost keji");
		Assert.Equal ("loadingScene", player.scene);
		player.Open ("main");
		player.Run ("lost keji");
		Assert.Equal ("main", player.scene);
	}

	[Fact]
	public void ExitButtonLeadsBackToMain ()
	{
		player.Open ("show3DModelScene");
		player.Run ("click exitBtn exitCurrenScene");
		Assert.Equal ("loadingScene", player.scene);
		player.Run ("wait 0.02");
		Assert.Equal ("main", player.scene);
	}

	[Fact]
	public void ZodiacTurnsOnADragAndScalesOnSpreadingFingers ()
	{
		player.Open ("show3DModelScene");
		// The touch at the centre hits the model. Dragging 60 px to the right turns it to 351°,
		// which is -9°.
		player.Run ("touch began 540 960");
		player.Run ("touch moved 600 960");
		Assert.Equal ("(0.00, 351.00, 0.00)", T ("keji_02").eulerAngles.ToString ());

		player.Run ("touch began 540 960");
		// The second finger starts 100 px away and then moves to 200 px, so the scale grows.
		player.Run ("touch stationary 540 960 began 640 960");
		player.Run ("touch stationary 540 960 moved 740 960");
		Assert.Equal ("(1.03, 1.03, 1.03)", T ("keji_02").localScale.ToString ());
		// Closing in while the other finger holds still shrinks, whichever finger holds.
		player.Run ("touch moved 600 960 stationary 740 960");
		player.Run ("touch stationary 600 960 moved 700 960");
		Assert.Equal ("(0.97, 0.97, 0.97)", T ("keji_02").localScale.ToString ());
	}

	[Fact]
	public void ZodiacIgnoresATouchOffTheModelAndARunOffAPhone ()
	{
		player.Open ("show3DModelScene");
		// The touch at (10, 10) misses the sphere. After the switch to WindowsEditor, even a hit
		// turns nothing.
		player.Run ("touch began 10 10");
		player.Run ("touch moved 100 10");
		Application.platform = RuntimePlatform.WindowsEditor;
		player.Run ("touch began 540 960");
		player.Run ("touch moved 600 960");
		Assert.Equal ("(0.00, 0.00, 0.00)", T ("keji_02").eulerAngles.ToString ());
	}

	[Fact]
	public void CameraRotateOrbitsKejiByTheMouseDistancePerSecond ()
	{
		player.Open ("showJingguanta");
		player.Run ("mouse down 100 500");
		player.Run ("mouse hold 200 500");
		// 100 px for one frame of 0.02 s turns 2°.
		Assert.Equal ("(0.00, 2.00, 0.00)", T ("MainCamera").eulerAngles.ToString ());
		// The camera orbits keji at the origin with a radius of 10: x = -10·sin 2° = -0.35 and z =
		// -10·cos 2° = -9.99.
		Assert.Equal ("(-0.35, 0.00, -9.99)", T ("MainCamera").position.ToString ());
	}

	[Fact]
	public void ModelPinchScalesOnlyBetweenStartedAndEnded ()
	{
		player.Open ("show3DModelScene");
		// An update that comes before started changes nothing, and so does one that comes after
		// ended.
		player.Run ("pinch updated 100");
		Assert.Equal ("(1.00, 1.00, 1.00)", T ("keji_02").localScale.ToString ());
		player.Run ("pinch started 0");
		// 100 px is 1 cm at the example's 254 dpi.
		player.Run ("pinch updated 100");
		Assert.Equal ("(1.02, 1.02, 1.02)", T ("keji_02").localScale.ToString ());
		player.Run ("pinch ended 0");
		player.Run ("pinch updated 100");
		Assert.Equal ("(1.02, 1.02, 1.02)", T ("keji_02").localScale.ToString ());
	}

	[Fact]
	public void ModelSwipeOrbitsTheCameraAndResetPutsItBack ()
	{
		player.Open ("show3DModelScene");
		// The swipe moves 200 px to the left in 0.2 s, which is 1000 px/s, and leaves the camera
		// at 359°.
		player.Run ("swipe 600 960 400 960 0.2");
		Assert.Equal ("(0.00, 359.00, 0.00)", T ("MainCamera").eulerAngles.ToString ());
		// The click calls resetCameraPostion on the camera's own object.
		player.Run ("click MainCamera resetCameraPostion");
		Assert.Equal ("(0.00, 0.00, -10.00)", T ("MainCamera").position.ToString ());
		Assert.Equal ("(0.00, 0.00, 0.00)", T ("MainCamera").eulerAngles.ToString ());
	}

	[Fact]
	public void TestSwipeOrbitsTheCameraTheOtherWay ()
	{
		player.Open ("showJingguanta");
		// The same left swipe in this scene turns the camera to +1° instead.
		player.Run ("swipe 600 960 400 960 0.2");
		Assert.Equal ("(0.00, 1.00, 0.00)", T ("MainCamera").eulerAngles.ToString ());
	}

	[Fact]
	public void MyGesturesTurnsOnALeftSwipeAndStepsOnAPinch ()
	{
		player.Open ("showJingguanta");
		player.Run ("swipe 600 960 400 960 0.2");
		// A left swipe turns keji by 20°, and a pinch of 5 px scales it up by one step.
		Assert.Equal ("(0.00, 20.00, 0.00)", T ("keji").eulerAngles.ToString ());
		player.Run ("pinch updated 5");
		Assert.Equal ("(1.07, 1.07, 1.07)", T ("keji").localScale.ToString ());
	}

	[Fact]
	public void MyGesturesShrinksOnAZeroPinchAndIgnoresARightSwipe ()
	{
		player.Open ("showJingguanta");
		// A pinch of 0 shrinks keji one step, and a right swipe leaves its rotation alone.
		player.Run ("pinch updated 0");
		Assert.Equal ("(0.93, 0.93, 0.93)", T ("keji").localScale.ToString ());
		player.Run ("swipe 400 960 600 960 0.2");
		Assert.Equal ("(0.00, 0.00, 0.00)", T ("keji").eulerAngles.ToString ());
	}

	[Fact]
	public void TestTapLogsThePositionAndTheRecognizer ()
	{
		player.Open ("showJingguanta");
		player.Run ("tap 100 200");
		// The log names the recognizer by its object's name.
		Assert.Contains ("Tap gesture detected at (100.00, 200.00). It was sent by tapRecognizer", log.ToString ());
	}
}
