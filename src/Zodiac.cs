/*
 * Lets the user rotate and scale this object by touch on Android and iOS only: a touch that begins
 * on a collider whose object shares this object's name arms the gesture, after which one finger
 * turns it about Y and two fingers scale it uniformly. Both gestures compare against the previous
 * frame's touch data kept in fields, so each frame's step is fixed in size and only its sign
 * follows the finger.
 */
using UnityEngine;

[System.Serializable]
public class Zodiac : MonoBehaviour
{

	private bool isTouched = false;
	private Vector2 firstTouchedPoint;//首次触摸点
	private float fingerDistance;//两手指距离
	
	[Tooltip("缩放比例")]
	public float scaleAxis=0.03f;
	
	//第一次旋转后播放效果
	public bool touchedPlay=true;
	


	void Update ()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (Input.touchCount > 0) {
				if (Input.GetTouch(0).phase == TouchPhase.Began) {
					isTouched = false;
					Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
					RaycastHit hit;
					if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
						// Matches by name, not by reference, so a hit on any object with the same
						// name also arms this one.
						if (hit.collider.gameObject.name == name) {
							isTouched = true;
							firstTouchedPoint=Input.GetTouch(0).position;
						}
					}
				} else if (Input.GetTouch(0).phase == TouchPhase.Canceled) {
					isTouched = false;
					firstTouchedPoint=Vector2.zero;
				}
			}
			
			if (isTouched) {
				OneFingerTouchedRotate(3);			
				TwoFingerTouchedScale(scaleAxis);
			}
		}
	}
	
	
	public string[] getNearYears(){
		
		string[] result=new string[2];
		
		return result;
	}
	
	//双指缩放
	private void TwoFingerTouchedScale (float axis)
	{
		if (Input.touchCount > 1) {
			Vector2 firstTouch = Input.GetTouch(0).position;
			Vector2 secondTouch=Input.GetTouch(1).position;
			if(Input.GetTouch(1).phase==TouchPhase.Began){
				//计算两手指之间的距离
				fingerDistance =Vector2.Distance(firstTouch,secondTouch);
			}else if(Input.GetTouch(1).phase==TouchPhase.Canceled){
				fingerDistance=0;
			}
			
			float currentDistance=Vector2.Distance(firstTouch,secondTouch);
			//如果当前位置距离大于首次触摸的距离则放大
			float scale=transform.localScale.x;
			if(currentDistance>fingerDistance){
				// Grows or shrinks by the fraction axis of the current X scale: with 1 and 0.03,
				// it becomes 1.03 or 0.97; Y and Z are set to the same value.
				scale=transform.localScale.x+transform.localScale.x*axis;
			}else if(currentDistance<fingerDistance){
				scale=transform.localScale.x-transform.localScale.x*axis;
			}
			transform.localScale=new Vector3(scale,scale,scale);
			fingerDistance=currentDistance;
		}
	}
	
	//单指旋转
	private void OneFingerTouchedRotate (int axis)
	{
		if (Input.touchCount == 1) {	
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				Vector2 currentTouchPoint = Input.GetTouch(0).position;
				Vector3 rotateAxis = Vector3.zero;
				if (currentTouchPoint.x > firstTouchedPoint.x) {
					// With axis 3 each step is 9 degrees: a rightward move turns -9 about Y and a
					// leftward one +9, whatever the distance.
					rotateAxis = new Vector3 (0, -1 * axis * 3, 0);
				} else if (currentTouchPoint.x < firstTouchedPoint.x) {
					rotateAxis = new Vector3 (0, 1 * axis * 3, 0);
				}
				transform.rotation = Quaternion.Euler (transform.eulerAngles + rotateAxis);
				firstTouchedPoint = Input.GetTouch(0).position;
			}
		}
	}

}
