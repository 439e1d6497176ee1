// Small replacement for the FingerGestures plug-in, written from its callers in src/: the gestures
// that the example recognizes and sends to the scripts' OnSwipe, OnPinch and OnTap.
using System;
using UnityEngine;

public static class FingerGestures
{
	public enum SwipeDirection { Left, Right, Up, Down }
}

public enum ContinuousGesturePhase { None, Started, Updated, Ended }

public class SwipeGesture
{
	public readonly Vector2 Move;
	// Pixels per second.
	public readonly float Velocity;

	public SwipeGesture (Vector2 start, Vector2 end, float duration)
	{
		Move = new Vector2 (end.x - start.x, end.y - start.y);
		Velocity = Vector2.Distance (start, end) / duration;
	}

	// By the larger axis of Move; screen y points up.
	public FingerGestures.SwipeDirection Direction {
		get {
			if (Math.Abs (Move.x) >= Math.Abs (Move.y))
				return Move.x < 0 ? FingerGestures.SwipeDirection.Left : FingerGestures.SwipeDirection.Right;
			return Move.y < 0 ? FingerGestures.SwipeDirection.Down : FingerGestures.SwipeDirection.Up;
		}
	}
}

public class PinchGesture
{
	public ContinuousGesturePhase Phase;
	// The change of the two fingers' distance, in pixels.
	public float Delta;
}

public class TapRecognizer : MonoBehaviour
{
}

public class TapGesture
{
	public Vector2 Position;
	public TapRecognizer Recognizer;
}

public static class GestureUnits
{
	public static float Centimeters (this float pixels)
	{
		return pixels / Screen.dpi * 2.54f;
	}
}
