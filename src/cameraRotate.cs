/*
 * While the right mouse button is held, orbits this object about world up around the object named
 * keji, looked up at Start.
 */
using UnityEngine;

public class cameraRotate : MonoBehaviour {
		
		public GameObject cube;
		
		private Vector2 p1;
		private Vector2 p2;
		
		// Use this for initialization
		void Start () {
				
				cube = GameObject.Find ("keji");  
		}
		
		// Update is called once per frame
		void Update () {
				
				if(Input.GetMouseButtonDown(1)){
						Debug.Log ("clicked");
						p1 = new Vector2 (Input.mousePosition.x,Input.mousePosition.y);
				}
				//鼠标按右键 
				if(Input.GetMouseButton(1)){
						
						Debug.Log ("clicked2");
						p2 = new Vector2 (Input.mousePosition.x,Input.mousePosition.y);
						
						// d is measured from the press point, so holding 100 px to the right turns
						// about 100 degrees per second.
						float d = p2.x - p1.x;
						
						
						transform.RotateAround(cube.transform.position,Vector3.up,d*Time.deltaTime);
						
						
				}
				
		}
}
