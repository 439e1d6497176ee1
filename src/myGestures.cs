/*
 * Turns cubeT with left swipes and scales it with pinches.
 */
using UnityEngine;

public class myGestures : MonoBehaviour {

		//拖拽的方块的Transform
		public Transform cubeT;
		
		
		// Use this for initialization
		void Start () {
				
		}
		
		// Update is called once per frame
		void Update () {
				
		}
		
		void OnSwipe(SwipeGesture gesture){
				
				Debug.Log ("swipe ckckc");
				
				Vector2 dis = gesture.Move;
				FingerGestures.SwipeDirection dir = gesture.Direction;
				
				if(dir==FingerGestures.SwipeDirection.Left){
						
						Debug.Log ("swipe left ----> " + dis.x);
						
						// Rotation follows the swipe's x move: a move of -200 turns it by +20
						// degrees about Y.
						cubeT.Rotate(new Vector3(0,-dis.x/10,0));
						
				}
				
				
		}
		
		void OnPinch(PinchGesture gesture){
				
				float deltaV=gesture.Delta;
				Debug.Log ("delta = " + deltaV);
				// Only the sign of the delta counts: each pinch event steps the scale by 0.07, so
				// 1 becomes 1.07 or 0.93, and a zero delta shrinks it.
				if(deltaV>0){
						deltaV=(float)(cubeT.localScale.x+0.07);
				}else{
						deltaV=(float)(cubeT.localScale.x-0.07);
				}
				
				cubeT.localScale=new Vector3(deltaV,deltaV,deltaV);
				
				
		}
}
