// Plays Unity's part for the scripts in src/: builds each scene's objects in code, runs the frames,
// and plays the tracker, the touches, the mouse and FingerGestures from commands on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Application = UnityEngine.Application;
using Object = UnityEngine.Object;

/// <summary>
/// Holds the open scene's name and the objects that have had Start. Main feeds it one command per
/// line from standard input.
/// </summary>
public class Player
{
	public string scene;

	/// <summary>
	/// Objects that have received Start. Open empties it, so each new scene's objects get Start in
	/// their first frame.
	/// </summary>
	private readonly HashSet<GameObject> started = new HashSet<GameObject> ();

	public static void Main ()
	{
		var player = new Player ();
		string line;
		// Runs until end of input. A failing command prints its message and sets exit code 1, but
		// the lines after it still run.
		while ((line = Console.ReadLine ()) != null) {
			try {
				player.Run (line);
			} catch (Exception e) {
				// SendMessage calls scripts through MethodInfo.Invoke, which wraps their
				// exceptions in TargetInvocationException, so the inner message is the script's
				// own.
				Console.WriteLine ("cannot run \"" + line + "\": " + (e.InnerException ?? e).Message);
				Environment.ExitCode = 1;
			}
		}
	}

	// Runs as a phone at 50 frames a second and opens main.
	public Player ()
	{
		Application.platform = RuntimePlatform.Android;
		Screen.width = 1080;
		Screen.height = 1920;
		// At 254 dpi, 100 pixels are 1 cm, because 100 / 254 * 2.54 = 1.
		Screen.dpi = 254;
		// 0.02 s a frame is 50 frames a second. The wait command converts seconds to frames with
		// this value.
		Time.deltaTime = 0.02f;
		Open ("main");
	}

	// Destroys the old scene's objects and builds the new scene's.
	public void Open (string name)
	{
		// Clears the request that led here, so Frame does not open the same scene again.
		Application.levelToLoad = null;
		// Copies the list first, because Destroy removes each object from GameObject.live.
		foreach (var g in GameObject.live.ToList ())
			Object.Destroy (g);
		started.Clear ();
		scene = name;
		if (name == "main") {
			Camera ("ARCamera").AddComponent<AudioSource> ();
			var effect = new GameObject ("trackEffect");
			effect.AddComponent<ParticleInActive> ().sound = new AudioClip { name = "trackSound" };
			// The inactive template gets no Start or Update, and Find and FindObjectsOfType skip
			// it.
			effect.SetActive (false);
			// Makes one image target per model, each the parent of its hidden model, and both
			// targets share the one effect template.
			foreach (var modelName in new[] { "keji_02", "keji" }) {
				var target = new GameObject ("ImageTarget_" + modelName);
				var track = target.AddComponent<TrackCallBack> ();
				track.trackObject = Model (modelName);
				track.trackObject.transform.SetParent (target.transform);
				track.trackObject.SetActive (false);
				track.trackEffect = effect;
			}
		} else if (name == "loadingScene") {
			new GameObject ("loading").AddComponent<loading> ();
		} else if (name == "show3DModelScene") {
			var model = Model ("keji_02");
			Camera ("MainCamera").AddComponent<modelSwipe> ().targetObj = model;
			model.AddComponent<Zodiac> ();
			model.AddComponent<modelPinch> ().target = model.transform;
			new GameObject ("exitBtn").AddComponent<exitBtnClicked> ();
		} else if (name == "showJingguanta") {
			var model = Model ("keji");
			var camera = Camera ("MainCamera");
			camera.AddComponent<cameraRotate> ();
			camera.AddComponent<testSwipe> ().targetObj = model;
			model.AddComponent<myGestures> ().cubeT = model.transform;
			var tap = new GameObject ("tapRecognizer");
			tap.AddComponent<TapRecognizer> ();
			tap.AddComponent<testTap> ();
			new GameObject ("exitBtn").AddComponent<exitBtnClicked> ();
		}
	}

	static GameObject Camera (string name)
	{
		var camera = new GameObject (name);
		camera.AddComponent<Camera> ();
		// The camera keeps the identity rotation, so its rays point along +z. A model at the
		// origin is therefore 10 units ahead, and the screen centre (540, 960) hits its sphere.
		camera.transform.position = new Vector3 (0, 0, -10);
		return camera;
	}

	static GameObject Model (string name)
	{
		var model = new GameObject (name);
		model.AddComponent<SphereCollider> ();
		return model;
	}

	// Start once, then the event of the command, then Update, then the scene that was asked for.
	void Frame (Action act)
	{
		// The active list is taken once per frame. Objects made during the frame wait for the next
		// frame, and objects destroyed or hidden meanwhile are skipped by the check before Update.
		var active = Active ();
		foreach (var g in active)
			if (started.Add (g))
				g.SendMessage ("Start");
		// The command's event lands after Start and before Update.
		act?.Invoke ();
		foreach (var g in active)
			if (g && g.activeSelf)
				g.SendMessage ("Update");
		// The scene change waits until every Update of this frame has run.
		if (Application.levelToLoad != null)
			Open (Application.levelToLoad);
	}

	static void Send (string message, object gesture)
	{
		foreach (var g in Active ())
			g.SendMessage (message, gesture);
	}

	// A copy, so that the scripts may make or destroy objects while it is walked.
	static List<GameObject> Active ()
	{
		return GameObject.live.Where (g => g.activeSelf).ToList ();
	}

	static float Number (string[] words, int i)
	{
		// Reads word i, counting from zero, in the invariant culture. A missing or bad number
		// throws, and the message counts words from one.
		if (i < words.Length && float.TryParse (words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float n))
			return n;
		throw new FormatException ("a number is missing at word " + (i + 1));
	}

	// Runs one command: wait runs frames, every other command one frame.
	public void Run (string line)
	{
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		Action act = null;
		int frames = 1;
		switch (w[0]) {
		case "wait":
			// Rounds seconds to frames. For example, 0.78 / 0.02 gives 39 frames. A wait that
			// rounds to 0 runs no frame but still prints the state.
			frames = (int)Math.Round (Number (w, 1) / Time.deltaTime);
			break;
		case "found":
		case "lost":
			// First throws when no active target holds a model of that name.
			var track = Object.FindObjectsOfType<TrackCallBack> ().First (t => t.trackObject.name == w[1]);
			act = w[0] == "found" ? track.Found : track.Lost;
			break;
		case "touch":
			// Each touch takes three words: phase, x and y. For example, "touch stationary 540 960
			// moved 740 960" has 7 words, and (7 + 1) / 3 gives 2 touches.
			Input.touches = Enumerable.Range (0, (w.Length + 1) / 3).Select (i => new Touch {
				phase = Enum.Parse<TouchPhase> (w[3 * i + 1], true),
				position = new Vector2 (Number (w, 3 * i + 2), Number (w, 3 * i + 3))
			}).ToArray ();
			break;
		case "mouse":
			// "down" presses and holds the button. Any word but "up" keeps it held.
			Input.rightButtonDown = w[1] == "down";
			Input.rightButton = w[1] != "up";
			Input.mousePosition = new Vector2 (Number (w, 2), Number (w, 3));
			break;
		case "swipe":
			var swipe = new SwipeGesture (new Vector2 (Number (w, 1), Number (w, 2)), new Vector2 (Number (w, 3), Number (w, 4)), Number (w, 5));
			act = () => Send ("OnSwipe", swipe);
			break;
		case "pinch":
			var pinch = new PinchGesture { Phase = Enum.Parse<ContinuousGesturePhase> (w[1], true), Delta = Number (w, 2) };
			act = () => Send ("OnPinch", pinch);
			break;
		case "tap":
			// The gesture carries the first active TapRecognizer, or null when there is none.
			var tap = new TapGesture { Position = new Vector2 (Number (w, 1), Number (w, 2)), Recognizer = Object.FindObjectsOfType<TapRecognizer> ().FirstOrDefault () };
			act = () => Send ("OnTap", tap);
			break;
		case "click":
			// The object is looked up now, before the frame runs, and the second word names the
			// method to call on it.
			var button = GameObject.Find (w[1]);
			act = () => button.SendMessage (w[2]);
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			return;
		}
		// The event runs only in the first frame. The later frames of a wait only run Update.
		for (; frames > 0; frames--, act = null)
			Frame (act);
		// Input lasts for one command. Clearing it here keeps it from leaking into the next
		// command.
		Input.touches = new Touch[0];
		Input.rightButtonDown = Input.rightButton = false;
		Console.WriteLine ("scene " + scene);
		foreach (var g in Active ())
			Console.WriteLine ("  " + g.name + " position " + g.transform.position + " euler " + g.transform.eulerAngles + " scale " + g.transform.localScale);
	}
}
