using UnityEngine;

public class testTap : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{		
	}

	private void OnTap(TapGesture gesture) {
		
		// Logs the tap position and recognizer name; nothing else here reacts to taps.
		Debug.Log("Tap gesture detected at " + gesture.Position + ". It was sent by " + gesture.Recognizer.name);
	}
}
