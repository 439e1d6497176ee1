/*
 * Orbits a camera around targetObj in response to swipe gestures and can restore the camera's
 * starting pose. Start falls back to the main camera and records its position and rotation, which
 * resetCameraPostion later writes back, so a reset relies on Start having run.
 */
using UnityEngine;

public class modelSwipe : MonoBehaviour
{

	//所有的的reference camera的子物体都有旋转
	public Camera ReferenceCamera;

	//参照的物体(以此物体的中心进行旋转)
	public GameObject targetObj;


	// Use this for initialization
	void Start ()
	{
		// ensure we have a target camera to work on
		if( !ReferenceCamera)
			ReferenceCamera = Camera.main;

		//保存摄像机的初始位置
		cameraOriginVector=ReferenceCamera.transform.position;
		originRotation=ReferenceCamera.transform.rotation;
	}


	//初始位置摄像机位置坐标向量
	private Vector3 cameraOriginVector;
	private Quaternion originRotation;

	public float Sensitivity=1f;

	public void resetCameraPostion ()
	{
		Debug.Log ("reset camera postion");
				
		ReferenceCamera.transform.position=cameraOriginVector;

		ReferenceCamera.transform.rotation = originRotation;
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each swipe turns the camera by Sensitivity degrees about a world axis through targetObj;
	/// velocity is only logged, so fast and slow swipes turn it equally, and any other direction is
	/// ignored.
	/// </summary>
	private void OnSwipe(SwipeGesture gesture) {
		float velocity = gesture.Velocity;
		FingerGestures.SwipeDirection direction=gesture.Direction;
		if(direction==FingerGestures.SwipeDirection.Left){
			Debug.Log("-----Left------velocity = "+velocity);
			ReferenceCamera.transform.RotateAround(targetObj.transform.position, Vector3.down , Sensitivity);
		}else if(direction==FingerGestures.SwipeDirection.Right){
			Debug.Log("-----Right------");
			ReferenceCamera.transform.RotateAround(targetObj.transform.position, Vector3.up, Sensitivity);
		}else if(direction==FingerGestures.SwipeDirection.Up){
			Debug.Log("-----Up------");
			ReferenceCamera.transform.RotateAround(targetObj.transform.position, Vector3.right , Sensitivity);
		}else if(direction==FingerGestures.SwipeDirection.Down){
			Debug.Log("-----Down------");
			ReferenceCamera.transform.RotateAround(targetObj.transform.position, Vector3.left, Sensitivity);
		}

	}
}
