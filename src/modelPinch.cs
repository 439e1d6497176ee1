using UnityEngine;

public class modelPinch : MonoBehaviour {
	public Transform target;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	//缩放手势标志位
	private bool pinching;
	
	//缩放是否激活
	private bool Pinching {
		
		get {
			return pinching;
		}
		set {
			if (pinching != value) {
				pinching = value;
			}
		}
	}

	/// <summary>
	/// Called by FingerGestures pinch events. Scale changes only between Started and the end phase.
	/// </summary>
	private void OnPinch(PinchGesture gesture)
	{
		if (gesture.Phase == ContinuousGesturePhase.Started)
		{
			// transition from standby to pinch mode
			Pinching = true;
			}
		else if(gesture.Phase == ContinuousGesturePhase.Updated) {
			// Adds Delta in centimetres times pinchScaleFactor to every axis, so 1 cm gives +0.02.
			if (Pinching) {
					//scale model
						target.localScale += gesture.Delta.Centimeters() * pinchScaleFactor * Vector3.one;
			}


			}
		else
		{
			if (Pinching)
			{
				// transition from pinch to standby mode
				Pinching = false;
						}
				}

		}	

	public float pinchScaleFactor = 0.02f;
}
