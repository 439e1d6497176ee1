/*
 * Orbits the reference camera around targetObj by Sensitivity degrees per swipe, falling back to
 * the main camera when none is set.
 */
using UnityEngine;

public class testSwipe : MonoBehaviour
{
	//轴向旋转
	public enum RotationAxis
	{
		WorldX,
		WorldY,
		WorldZ,
		ObjectX,
		ObjectY,
		ObjectZ,
		CameraX,
		CameraY,
		CameraZ
	}

	//所有的的reference camera的子物体都有旋转
	public Camera ReferenceCamera;

	//参照的物体(以此物体的中心进行旋转)
	public GameObject targetObj;

	/// <summary>
	/// Degrees turned per swipe, whatever its speed or length.
	/// </summary>
	public float Sensitivity=1f;

	//旋转的轴
	public RotationAxis Axis=RotationAxis.WorldY;



	// Use this for initialization
	void Start ()
	{
		// ensure we have a target camera to work on
		if( !ReferenceCamera)
			ReferenceCamera = Camera.main;
	}


	// Update is called once per frame
	void Update () {
	
	}

	private void OnSwipe(SwipeGesture gesture) {

		Debug.Log ("swipe model ----");

		//平均速度
		float velocity = gesture.Velocity;
		//方向
		FingerGestures.SwipeDirection direction=gesture.Direction;
		// The axis pairs are the reverse of modelSwipe's: here left turns about world up and up
		// about world left, so the same swipe orbits the opposite way; velocity is only logged and
		// any other direction is ignored.
		if(direction==FingerGestures.SwipeDirection.Left){
			Debug.Log("-----Left------velocity = "+velocity);
			ReferenceCamera.transform.RotateAround(targetObj.transform.position, Vector3.up , Sensitivity);
		}else if(direction==FingerGestures.SwipeDirection.Right){
			Debug.Log("-----Right------");
			ReferenceCamera.transform.RotateAround(targetObj.transform.position, Vector3.down, Sensitivity);
		}else if(direction==FingerGestures.SwipeDirection.Up){
			Debug.Log("-----Up------");
			ReferenceCamera.transform.RotateAround(targetObj.transform.position, Vector3.left , Sensitivity);
		}else if(direction==FingerGestures.SwipeDirection.Down){
			Debug.Log("-----Down------");
			ReferenceCamera.transform.RotateAround(targetObj.transform.position, Vector3.right, Sensitivity);
		}
	}
}
